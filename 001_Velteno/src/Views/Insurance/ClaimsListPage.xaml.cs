/*
 * Shows the insurance claims list page, bound to a claims view model taken from the IoC container,
 * and on each appearance logs the screen visit and then hands control to the model.
 */
using Acr.UserDialogs;
using Velteno.UI;
using MonkeyCache.FileStore;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.Views.Insurance
{
	public partial class ClaimsListPage : BaseContentMenuPage
	{

		/// <summary>
		/// SimpleIoc's default container returns one shared instance, so every page of this type
		/// binds to the same model.
		/// </summary>
		readonly ViewModels.InsuranceClaimsViewModel _model = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ViewModels.InsuranceClaimsViewModel>();
		public ClaimsListPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent();
			BindingContext = _model;
            actionBar.BindingContext = _model;
            SlideMenu = new Views.SlideMenu.SlideMenuPage(this);
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();
			Utils.AmazeLogger.LogScreenVisit(Utils.ScreenName.ClaimsList);
            _model.OnAppearing();
        }

		/// <summary>
		/// Clearing the selection after a tap keeps the tapped row from staying highlighted.
		/// </summary>
		void OnProfileItemTapped(object sender, ItemTappedEventArgs e)
		{
			((ListView)sender).SelectedItem = null;
		}
	}
}
