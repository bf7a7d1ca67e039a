/*
 * Code-behind page that binds itself and its action bar to a view model taken from the IoC
 * container, hides the navigation bar and attaches a slide menu. The states picker feeds
 * selections to the view model only while the page is visible.
 */
using SlideOverKit;
using Xamarin.Forms;
using Velteno.Resx;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;

namespace Velteno.Views
{
    public partial class SubscriptionPage : BaseContentMenuPage
    {
        private readonly SubscriptionViewModel _model = SimpleIoc.Default.GetInstance<SubscriptionViewModel>();

        public SubscriptionPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
			 InitializeComponent();
			BindingContext = _model;
            actionBar.BindingContext = _model;
            SlideMenu = new SlideMenuPage(this);
        }

		protected override void OnAppearing()
    	{
    	    base.OnAppearing();
    	    AmazeLogger.LogScreenVisit(ScreenName.ManageSubscription);

            _model.OnAppearing();
            statesPicker.OnSelected += _model.OnStateSelected;
    	}

		protected override void OnDisappearing()
		{
		    base.OnDisappearing();

            // Pairs with the subscription in OnAppearing, so repeated appearances do not stack
            // duplicate handlers.
            statesPicker.OnSelected -= _model.OnStateSelected;
		}

        public DropDownPicker GetStatesPicker()
        {
            return statesPicker;
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
