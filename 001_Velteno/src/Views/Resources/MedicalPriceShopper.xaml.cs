/*
 * Xamarin.Forms page without a navigation bar that shares a view model from the SimpleIoc
 * container, passes itself to that view model, binds to it, and forwards appearing, disappearing
 * and back-button events to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class MedicalPriceShopper : ContentPage
    {
        private readonly MedicalPriceShopperViewModel _model = SimpleIoc.Default.GetInstance<MedicalPriceShopperViewModel>();

        public MedicalPriceShopper()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            // Gives the view model a reference back to this page after the XAML has been loaded.
            _model.medicalPriceShopper = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.MedicalPriceShopping);
            _model.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _model.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true consumes the back press, so the page is not popped automatically.
            return true;
        }

        /// <summary>
        /// Clearing the selection removes the highlight and lets the same row be tapped again.
        /// </summary>
        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

    }
}
