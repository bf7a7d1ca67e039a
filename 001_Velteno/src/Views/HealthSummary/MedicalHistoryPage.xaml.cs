/*
 * Shows the medical history screen, taking its view model from the SimpleIoc container and binding
 * both the page and the action bar to it. Each time the page appears, it logs the visit, lets the
 * model refresh, and routes status picker choices to the model until it disappears.
 */
using Xamarin.Forms;

using GalaSoft.MvvmLight.Ioc;


using Velteno.ViewModels;

using Velteno.Utils;
using Velteno.UI;

namespace Velteno.Views.HealthSummary
{
    public partial class HealthMedicalHistoryPage : ContentPage
    {
        private readonly HealthMedicalHistoryViewModel _model = SimpleIoc.Default.GetInstance<HealthMedicalHistoryViewModel>();
        public HealthMedicalHistoryPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
            _model.Page = this;
        }

        public void OnResourceClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.MedicalHistory);
            _model.OnAppearing();
            // Subscribing here and unsubscribing in OnDisappearing keeps one handler attached
            // across repeated appearances.
            statusPicker.OnSelected += _model.OnStatusSelected;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            statusPicker.OnSelected -= _model.OnStatusSelected;
        }

        public DropDownPicker GetStatusPicker()
        {
            return statusPicker;
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the back press as handled, so the default pop is skipped.
            return true;
        }
    }
}
