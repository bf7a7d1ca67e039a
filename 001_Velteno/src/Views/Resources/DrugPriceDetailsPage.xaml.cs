/*
 * Shows drug price details whose state and behaviour live in a view model taken from the SimpleIoc
 * container. The constructor binds the page and its action bar to that model and hands the model
 * this page. Picker selection handlers are attached while the page is visible and detached when it
 * leaves. Lifecycle and back-button events are passed on to the model.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;

namespace Velteno.Views.Resources
{
    public partial class DrugPriceDetailsPage : ContentPage
    {
        public DrugPriceDetailsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            // The model keeps this page so it can reach the pickers through the getters below.
            _model.drugPriceDetailsPage = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.DrugPriceShoppingResults);
            // These are removed again in OnDisappearing, so each handler stays attached only once
            // per visit instead of stacking on every return.
            brandPicker.OnSelected += _model.OnBrandSelected;
            strengthPicker.OnSelected += _model.OnStrengthSelected;
            quantityPicker.OnSelected += _model.OnQuantitySelected;
            formPicker.OnSelected += _model.OnFormSelected;
            _model.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            strengthPicker.OnSelected -= _model.OnStrengthSelected;
            brandPicker.OnSelected -= _model.OnBrandSelected;
            quantityPicker.OnSelected -= _model.OnQuantitySelected;
            formPicker.OnSelected -= _model.OnFormSelected;
            _model.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true stops the platform's default back navigation, leaving it to the
            // model.
            return true;
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e) { }


        public DropDownPicker GetStrengthPicker()
        {
            return strengthPicker;
        }

        public DropDownPicker GetFormsPicker()
        {
            return formPicker;
        }

        public DropDownPicker GetBrandPicker()
        {
            return brandPicker;
        }

        public DropDownPicker GetQuantityPicker()
        {
            return quantityPicker;
        }


        /// <summary>
        /// Field initializers run before the constructor body, so the model is ready when the
        /// constructor uses it.
        /// </summary>
        readonly DrugPriceDetailsViewModel _model = SimpleIoc.Default.GetInstance<DrugPriceDetailsViewModel>();
    }
}
