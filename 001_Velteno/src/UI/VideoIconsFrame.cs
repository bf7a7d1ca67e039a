/*
 * Frame subclass that adds no members, so it behaves exactly like Frame.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public class VideoIconsFrame : Frame
    {
        public VideoIconsFrame()
        {
        }
    }
}
