using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;

namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClaimDetailPage : ContentPage
    {
        /// <summary>
        /// No BindingContext is set here, so the page's bindings stay empty until one is assigned.
        /// </summary>
        public ClaimDetailPage()
        {
            InitializeComponent();
        }
    }
}
