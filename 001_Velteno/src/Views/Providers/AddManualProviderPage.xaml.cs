/*
 * Page that binds a view model from the container, gives that model a reference back to this page,
 * logs a screen visit on appearing, and exposes its states picker.
 */
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Providers {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddManualProviderPage : ContentPage {

        private readonly AddManualProviderViewModel _model = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<AddManualProviderViewModel>();
        
        public AddManualProviderPage() {
            NavigationPage.SetHasNavigationBar(this, false);
            
            InitializeComponent();

            // Back-reference lets the view model reach this page, for example through
            // GetStatesPicker.
            _model.addProviderPage = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.AddProviderManually);
            _model.OnAppearing();
        }

        public DropDownPicker GetStatesPicker() {
            return statesPicker;
        }
    }

}
