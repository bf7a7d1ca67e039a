/*
 * Shows step 3 of a flow driven by a view model from the SimpleIoc container. The page binds
 * itself and its action bar to that model, reports step 3 on each appearance and hands the back
 * button to the model.
 */
using Xamarin.Forms;
using SlideOverKit;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Appointments
{
    public partial class AppointmentSchedulePage3 : ContentPage
    {
        AppointmentScheduleViewModel _model = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();

        public AppointmentSchedulePage3()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Re-resolving does not rebind the page, so bindings set in the constructor keep the
            // earlier instance.
            _model = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
            _model.OnAppearing(3);
            _model.LogScreenEvent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true stops the platform from popping the page itself.
            return true;
        }

        void OnDateSelected(object sender, DateChangedEventArgs args)
        {
        }

        public void OnHelpClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
