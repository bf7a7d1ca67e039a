/*
 * Xamarin.Forms page that binds itself and its action bar to a container-supplied view model,
 * hands it the list control, and forwards appearing and back-button events to it.
 */
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.HealthSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthFamilySocialPage : ContentPage
    {
        private readonly HealthFamilySocialViewModel _model = SimpleIoc.Default.GetInstance<HealthFamilySocialViewModel>();

		public HealthFamilySocialPage()
        {
			NavigationPage.SetHasNavigationBar(this, false);
	        InitializeComponent();
            BindingContext = _model;
	        actionBar.BindingContext = _model;
	        // Must follow InitializeComponent, which creates myList.
	        _model.myList = myList;
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.OnAppearing();
        }

	    public void OnResourceClicked(object sender, ItemTappedEventArgs e)
	    {
		    ((ListView)sender).SelectedItem = null;
        }

	    protected override bool OnBackButtonPressed()
	    {
		    _model.OnBackPressed();
			// True suppresses default back navigation, leaving it to the model.
			return true; //override
	    }
	}
}
