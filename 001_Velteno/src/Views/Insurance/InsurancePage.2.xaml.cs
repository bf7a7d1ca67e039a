using Velteno.ViewModel.Insurance;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InsurancePage : UI.BaseContentMenuPage
    {
        public InsurancePage()
        {
            // Builds the XAML content, including actionBar, which stays null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML layout is always loaded.
        /// </summary>
        public InsurancePage(InsuranceViewModel viewModel) : this()
        {
        }
    }
}
