/*
 * Connects a XAML page to the AppointmentScheduleViewModel held by the SimpleIoc container, making
 * it the binding context of the page and its action bar, then forwards appearance events (with the
 * value 2) and back-button presses to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Appointments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentSchedulePage2 : ContentPage
    {
        /// <summary>
        /// Model for the corresponding (XAML definition) view
        /// </summary>
        private AppointmentScheduleViewModel _model = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();

        public AppointmentSchedulePage2()
        {
            NavigationPage.SetHasNavigationBar(this, false); // Disabling default nagivation bar
            InitializeComponent();
            BindingContext = _model;

            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The instance is read from the container again on each appearance; the bindings still
            // point at the one set in the constructor.
            _model = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
            _model.OnAppearing(2);
            _model.LogScreenEvent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the press as handled, so Xamarin.Forms does not pop the page
            // itself.
            return true;
        }

        private void OnDateSelected(object sender, DateChangedEventArgs args)
        {
        }

        /// <summary>
        /// Clearing the selection removes the row highlight after each tap.
        /// </summary>
        public void OnReasonClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
