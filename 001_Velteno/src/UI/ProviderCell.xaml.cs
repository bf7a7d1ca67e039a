/*
 * Code-behind for a list cell whose views come from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProviderCell : ViewCell
    {
        #region - Constructors -

        public ProviderCell()
        {
            // Builds the views defined in XAML; they do not exist before this call.
            InitializeComponent();
        }

        #endregion
    }
}
