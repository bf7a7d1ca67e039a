/*
 * Shows a browser page without a navigation bar, bound to a view model from the IoC container.
 * While a page loads, a progress bar animates toward 90%, then jumps to full when navigation ends;
 * the view model's state is cleared when the page leaves the screen.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.General {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ScaledWebPage : ContentPage {
		private readonly ScaledWebViewModel _model = SimpleIoc.Default.GetInstance<ScaledWebViewModel>();

		public ScaledWebPage() {
			NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent();

			BindingContext = _model;
			actionBar.BindingContext = _model;
		}

		protected override async void OnAppearing() {
			base.OnAppearing ();

			AmazeLogger.LogScreenVisit(ScreenName.Browser);

			await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
		}

		async void WebOnNavigating(object sender, WebNavigatingEventArgs e) { 
			// Reset to 10% so each navigation restarts the animation rather than starting from the
			// previous 100%.
			progressView.Progress = 0.1;
			_model.IsProgressVisible = true;

			await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
		}

		void WebOnEndNavigating(object sender, WebNavigatedEventArgs e) { 
			// Set to full at once, however far the 900 ms animation had got.
			progressView.Progress = 1.0;
			_model.IsProgressVisible = false;
		}

		protected override void OnDisappearing() {
			base.OnDisappearing();

			_model.ClearState();
		}
	}
}
