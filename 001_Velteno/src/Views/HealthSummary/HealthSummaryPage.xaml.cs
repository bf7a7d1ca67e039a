/*
 * Shows the health summary screen, bound to a view model taken from the SimpleIoc container. The
 * constructor wires bindings, swipe handling and the slide menu, item taps are forwarded to the
 * view model, and each appearance logs a screen visit before the view model refreshes.
 */
using Velteno.Models;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.HealthSummary
{
    public partial class HealthSummaryPage : BaseContentMenuPage
    {
        private readonly HealthSummaryViewModel _model = SimpleIoc.Default.GetInstance<HealthSummaryViewModel>();
        public HealthSummaryPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Bindings are set after InitializeComponent so that named elements such as actionBar
            // already exist.
            InitializeComponent();

            BindingContext = _model;
            actionBar.BindingContext = _model;
            new SwipeListener(Content, _model, 1);
            SlideMenu = new SlideMenuPage(this);
        }

        public void OnResourceClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            _model.OnItemClicked(e.Item as HealthSummaryCellModel);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.HealthSummary);
            _model.OnAppearing();
        }
    }
}
