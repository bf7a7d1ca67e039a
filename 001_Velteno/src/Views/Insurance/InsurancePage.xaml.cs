/*
 * Shows the insurance dashboard as a slide-menu page. It builds its XAML, attaches a swipe
 * listener for the second slide-menu page, and binds the page and its action bar to an
 * InsuranceViewModel taken from the SimpleIoc container. Each time the page appears, it logs a
 * screen visit and then passes the event on to that model.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Services;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InsurancePage : BaseContentMenuPage
    {
        private readonly InsuranceViewModel _model = SimpleIoc.Default.GetInstance<InsuranceViewModel>();

        public InsurancePage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();

            // Runs after InitializeComponent, because Content is only filled in once the XAML has
            // loaded.
            new SwipeListener(Content, _model, SwipeListener.SlideMenuPage.Second);

            BindingContext = _model;

            actionBar.BindingContext = _model;

            SlideMenu = new Views.SlideMenu.SlideMenuPage(this);
        }

        public InsurancePage(InsuranceViewModel viewModel) : this()
        {
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.InsuranceDashboard);
            // Called on every appearance, not just the first, so the model can refresh its state
            // each time the page comes back.
            _model.OnAppearing();
        }
    }
}
