using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// Inherits all Editor behaviour unchanged; a separate type lets renderers style it.
    /// </summary>
    public class EditorBorderless : Editor
    {
        public EditorBorderless() : base()
        {
        }
    }
}
