using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// Inherits all Entry behaviour unchanged; a separate type lets renderers style it.
    /// </summary>
    public class EntryProvider : Entry
    {
        public EntryProvider() : base()
        {
        }
    }
}
