/*
 * Displays claim details bound to the InsuranceClaimsViewModel from the SimpleIoc container, hides
 * the navigation bar, and on each appearance logs the screen visit before notifying the view
 * model.
 */
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClaimDetailPage : ContentPage
    {
        private readonly InsuranceClaimsViewModel _model = SimpleIoc.Default.GetInstance<InsuranceClaimsViewModel>();

        public ClaimDetailPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.ClaimDetails);
            _model.OnAppearing();
        }

        /// <summary>
        /// Clearing the selection after each tap leaves no row highlighted, so the same row can be
        /// tapped again.
        /// </summary>
        private void OnProfileItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }
    }
}
