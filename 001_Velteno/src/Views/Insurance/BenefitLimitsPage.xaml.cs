/*
 * Shows the benefit limits screen without a navigation bar, binding the page and its action bar to
 * a view model taken from the default IoC container, and adding a slide menu. Each appearance logs
 * a screen visit, then passes the event to the view model.
 */
using Xamarin.Forms;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Services;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using Velteno.Utils;
using Xamarin.Forms.Xaml;


namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BenefitLimitsPage : UI.BaseContentMenuPage
    {

        private readonly BenefitLimitsViewModel _model = SimpleIoc.Default.GetInstance<BenefitLimitsViewModel>();

        public BenefitLimitsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            this.BindingContext = _model;
            actionBar.BindingContext = _model;
            this.SlideMenu = new SlideMenuPage(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.BenefitLimits);
            _model.OnAppearing();
        }

        /// <summary>
        /// Setting the selection back to null after each tap keeps the tapped row from staying
        /// highlighted.
        /// </summary>
        public void OnItemClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
