/*
 * Hides the navigation bar, binds the page and its action bar to a view model taken from the
 * container, and hands appearing, back-press and list-tap events to that model, logging each
 * screen visit.
 */
using Xamarin.Forms;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using MonkeyCache.FileStore;
using Velteno.Utils;

namespace Velteno.Views.Resources
{
    public partial class CustomButtonDetail : ContentPage
	{
		readonly CustomButtonDetailViewModel _model = SimpleIoc.Default.GetInstance<CustomButtonDetailViewModel>();

		public CustomButtonDetail ()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent ();
			BindingContext = _model;

			actionBar.BindingContext = _model;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
            _model.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.CustomButtonDetail);
		}

		protected override bool OnBackButtonPressed()
		{
			_model.OnBackPressed ();
			// Returning true marks the back press as handled, so the page is not popped
			// automatically; the model decides what happens.
			return true;
		}

		void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
			((ListView)sender).SelectedItem = null;
            // The item is passed as null if it is not a DocumentLink.
            _model.OnItemSelected(e.Item as Models.DocumentLink);
		}
    }
}
