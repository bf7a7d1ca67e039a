/*
 * Defines a Xamarin.Forms list cell whose layout comes from compiled XAML, with no behavior of its
 * own.
 */
using Velteno.Models;
using Velteno.Resx;
using Velteno.Utils;
using Velteno.ViewModels;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProviderSearchCell : ViewCell
    {
        public ProviderSearchCell()
        {
            // Builds the cell's view from its XAML.
            InitializeComponent();
        }
    }
}
