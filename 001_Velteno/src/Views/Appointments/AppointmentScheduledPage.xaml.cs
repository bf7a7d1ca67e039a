/*
 * Code-behind for a page that takes its view model from the SimpleIoc container, gives the model a
 * reference to itself, and binds both the page and actionBar to it. Showing the page logs a screen
 * visit. Back presses and checklist taps are passed to the model, while taps on the reason and
 * help lists only clear the selection.
 */
using GalaSoft.MvvmLight.Messaging;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Appointments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentScheduledPage : ContentPage
    {
        readonly AppointmentScheduledViewModel _model = SimpleIoc.Default.GetInstance<AppointmentScheduledViewModel>();

        public AppointmentScheduledPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            // The model keeps this back-reference, for example to reach GetReasonListView.
            _model.ScheduledPage = this;

            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.AppointmentScheduledScreen);
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            
            // Returning true stops the platform's default back navigation, so the model's handler
            // decides what happens.
            return true;
        }

        void OnChecklistItemClicked(object sender, ItemTappedEventArgs e)
        {
            // The as cast passes null, not an exception, when the tapped item is not a string.
            _model.OnChecklistItemClicked(e.Item as string);
        }

        void OnAmazeChecklistItemClicked(object sender, ItemTappedEventArgs e)
        {
            _model.OnAmazeChecklistItemClicked(e.Item as string);
        }

        /// <summary>
        /// Clearing SelectedItem removes the row highlight, so the same row can be tapped again.
        /// </summary>
        public void OnReasonlistItemClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        public void OnHelplistItemClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Gives outside code, such as the view model holding this page, access to the list named
        /// in the XAML.
        /// </summary>
        public ListView GetReasonListView()
        {
            return ReasonListView;
        }
    }
}
