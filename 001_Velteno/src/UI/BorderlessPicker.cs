/*
 * A Picker subclass that adds no behaviour beyond the base Picker.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public class BorderlessPicker : Picker
    {
        public BorderlessPicker() : base()
        {
        }
    }
}
