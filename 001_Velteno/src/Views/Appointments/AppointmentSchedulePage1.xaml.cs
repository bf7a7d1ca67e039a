/*
 * Shows the first appointment-scheduling page, using a view model fetched from the SimpleIoc
 * container. Each time the page appears, it routes provider picker selections to that model and
 * tells the model step 1 is showing. On leaving, it removes that handler.
 */
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;

namespace Velteno.Views.Appointments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentSchedulePage1 : ContentPage
    {
        #region Variables
        AppointmentScheduleViewModel _model = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
        #endregion

        #region Constructors
        public AppointmentSchedulePage1()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            // Gives the view model a reference back to this page.
            _model.Page1 = this;

            BindingContext = _model;            

            actionBar.BindingContext = _model;
        }        
        #endregion

        #region Overrides

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
            providerPicker.OnSelected += _model.OnProviderSelected;
            _model.OnAppearing(1);
            _model.LogScreenEvent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Detaches from the instance stored when the page appeared, so repeated appearances do
            // not stack handlers.
            providerPicker.OnSelected -= _model.OnProviderSelected;
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true consumes the back press, so the platform does not pop the page
            // itself; the model handles it.
            return true;
        }
        #endregion

        #region Methods

        void OnDateSelected(object sender, DateChangedEventArgs args)
        {
             
        }

        public DropDownPicker GetProvidersPicker()
        {
            return providerPicker;
        }
        #endregion
    }
}
