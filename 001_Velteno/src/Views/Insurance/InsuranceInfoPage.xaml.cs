/*
 * Shows the insurance information screen, binding both the page and its action bar to one view
 * model taken from the SimpleIoc container. Each time the page appears, it logs a screen visit and
 * then passes control to the view model.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Velteno.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Insurance{
	public partial class InsuranceInfoPage : ContentPage{
	    private readonly InsuranceInfoViewModel _model = SimpleIoc.Default.GetInstance<InsuranceInfoViewModel>();

		public InsuranceInfoPage (){
            NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent ();
            BindingContext = this._model;
            this.actionBar.BindingContext = this._model;
 		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.InsuranceInformation);
            this._model.OnAppearing();
        }

        /// <summary>
        /// Clears the selection after each tap so that no row stays highlighted.
        /// </summary>
        private void OnProfileItemTapped(object sender, ItemTappedEventArgs e){
            (sender as ListView).SelectedItem = null;
        }
    }
}
