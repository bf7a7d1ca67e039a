/*
 * Shows appointments in a Xamarin.Forms page whose own and action bar bindings both point to a
 * view model from SimpleIoc, adding swipe handling and a slide menu. On appearing it logs the
 * visit and notifies the view model; tapped rows are passed on.
 */
using Velteno.Models.Appointments;
using Velteno.UI;
using Velteno.Utils;
using Velteno.Views.SlideMenu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Appointments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentsPage : BaseContentMenuPage
    {
        private readonly AppointmentsViewModel _model = SimpleIoc.Default.GetInstance<AppointmentsViewModel>();

        public AppointmentsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            // Content and actionBar are built by InitializeComponent, so it must run before they
            // are used.
            InitializeComponent();

            new SwipeListener(Content, _model, 3);

            BindingContext = _model;
            actionBar.BindingContext = _model;

            SlideMenu =
                new SlideMenuPage(
                    this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Appointments);
            _model.OnAppearing();
        }
        
        public void OnItemClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // A tapped item that is not an AppointmentModel arrives as null.
            _model.OnItemClicked(e.Item as AppointmentModel);
        }
    }
}
