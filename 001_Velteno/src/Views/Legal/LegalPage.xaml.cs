/*
 * Backs the legal screen: binds the page and action bar to a container-resolved view model, adds a
 * slide menu, and drives a progress bar from web view navigation, animating it on start and
 * completing it on finish.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using Xamarin.Forms;

namespace Velteno.Views.Legal
{
	public partial class LegalPage
	{
		private readonly LegalViewModel _model = SimpleIoc.Default.GetInstance<LegalViewModel>();

		public LegalPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent();

			BindingContext = _model;
			actionBar.BindingContext = _model;

			SlideMenu = new SlideMenuPage(this);
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			AmazeLogger.LogScreenVisit(ScreenName.Legal);
			await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
		}

		private async void WebOnNavigating(object sender, WebNavigatingEventArgs e)
		{
			// Resets the bar so each navigation animates from 0.1.
			progressView.Progress = 0.1;
			_model.IsProgressVisible = true;
			// Stops at 0.9; only the navigated handler sets it full.
			await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
		}

		private void WebOnEndNavigating(object sender, WebNavigatedEventArgs e)
		{
			progressView.Progress = 1.0;
			_model.IsProgressVisible = false;
		}
	}
}
