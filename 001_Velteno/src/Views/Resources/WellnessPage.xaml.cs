/*
 * Code-behind for a page that binds to a view model resolved from the container, hides the
 * navigation bar, logs each appearance as a screen visit, and hands tapped list items to the view
 * model.
 */
using Velteno.Behaviours;
using Velteno.ViewModels;
using Velteno.Resx;
using Velteno.UI;
using Velteno.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalaSoft.MvvmLight.Ioc;



namespace Velteno.Views.Resources
{		
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WellnessPage : ContentPage
	{
		private readonly WellnessToolsViewModel _model =
			SimpleIoc.Default.GetInstance<WellnessToolsViewModel>();

		public WellnessPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			
			
			InitializeComponent ();
			
			BindingContext = _model;
			
			// The action bar gets its own binding context, pointing at the same view model.
			actionBar.BindingContext = _model;

		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			AmazeLogger.LogScreenVisit(ScreenName.WellnessTools);

		}

		public void OnToolClicked(object sender, ItemTappedEventArgs e)
		{
			((ListView)sender).SelectedItem = null;
			// A tapped item that is not a string reaches the view model as null.
			_model.OnToolClicked(e.Item as string);
		}


	}
}
