/*
 * Shows the profiles screen: the page takes its view model from the SimpleIoc default container
 * and binds it to both itself and the action bar. The page also attaches a slide menu built from
 * itself. Each time the page appears, it forwards the event to the view model and logs a visit to
 * the profile screen.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using SlideOverKit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Profiles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[XamlFilePath("Views/Profiles/ProfilesPage.xaml")]
	public partial class ProfilesPage : BaseContentMenuPage
	{
		// view model
		private readonly ProfilesViewModel _model = SimpleIoc.Default.GetInstance<ProfilesViewModel>();

		// ===============================================================================================================
		// Constructors & Destructors
		// ===============================================================================================================

		public ProfilesPage()
		{
			// always hide navigation bar on this page
			NavigationPage.SetHasNavigationBar(this, false);
			// InitializeComponent creates the XAML-named elements such as actionBar, so the
			// bindings below must come after it.
			InitializeComponent();

			// set view model 
			BindingContext = _model;
			actionBar.BindingContext = _model;

			// set menu view
			SlideMenu = new Views.SlideMenu.SlideMenuPage(this);
		}

		// ===============================================================================================================
		// Public & Overriden methods
		// ===============================================================================================================

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// The view model's own appearing work runs after the base page's on every showing, not
			// just the first.
			_model.OnAppearing();

			AmazeLogger.LogScreenVisit(ScreenName.Profile);
		}

		/// <summary>
		/// Resetting SelectedItem removes the ListView's selection highlight and lets the same row
		/// raise a selection again when tapped twice.
		/// </summary>
		private void OnProfileItemTapped(object sender, ItemTappedEventArgs e)
		{
			(sender as ListView).SelectedItem = null;
		}
	}
}
