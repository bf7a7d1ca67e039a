/*
 * Shows a page whose list and action bar bind to a view model taken from the IoC container, and
 * hands its appearing, disappearing, back-button and list-tap events to that view model, which
 * also holds a reference back to the page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrugPriceShopper : ContentPage
    {
        readonly DrugPriceShopperViewModel _model = SimpleIoc.Default.GetInstance<DrugPriceShopperViewModel>();

        public DrugPriceShopper()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();
            _model.drugPriceShopper = this;
            BindingContext = _model;

            // actionBar is created by InitializeComponent, so this binding must come after it.
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.DrugPriceShopping);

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

            // Returning true cancels the default back navigation, leaving it to the view model.
            return true;
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Uses the list's SelectedItem, which must be a string or the cast throws.
            var item = (string)((ListView)sender).SelectedItem;

            _model.OnDrugSelected(item);
        }
    }
}
