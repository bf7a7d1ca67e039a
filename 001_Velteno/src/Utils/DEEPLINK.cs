/*
 * Deep link targets, of which the video library is the only member.
 */
namespace Velteno.Utils
{
    public enum DEEPLINK
    {
        VIDEO_LIBRARY
    }
}
