/*
 * Hosts the providers screen: it takes its view model from the SimpleIoc container, gives it a
 * reference back to this page, and binds the page and action bar to it. Lifecycle and back events
 * go to the view model, and the states picker's selection handler is attached only while the page
 * is visible.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models.Providers;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Providers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyProvidersPage : BaseContentMenuPage
    {
        private readonly MyProvidersViewModel _model = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
        public MyProvidersPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            _model.myProvidersPage = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;
            SlideMenu = new SlideMenuPage(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Providers);
            _model.OnAppearing();
            // Paired with the removal in OnDisappearing so repeated appearances don't stack
            // duplicate handlers.
            statesPicker.OnSelected += _model.OnSearchStateSelected;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            statesPicker.OnSelected -= _model.OnSearchStateSelected;
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true cancels the default back navigation, leaving it to the view model.
            return true;
        }

        public DropDownPicker GetStatesPicker()
        {
            return statesPicker;
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            _model.OnItemClicked(e.Item as GetProvidersModel);
        }
    }
}
