using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// Inherits all Button behaviour (BorderWidth, BorderColor, BorderRadius) unchanged; a
    /// separate type lets renderers style it.
    /// </summary>
    public class ExtendedButton : Button
    {
        public ExtendedButton() : base()
        {
        }
    }
}
