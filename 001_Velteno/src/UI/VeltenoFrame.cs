/*
 * A Frame subclass that adds no members or settings.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public class VeltenoFrame : Frame
    {
        public VeltenoFrame()
        {
        }
    }
}
