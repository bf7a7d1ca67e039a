/*
 * Shows trading partners, with the page and its action bar bound to one view model taken from the
 * SimpleIoc container; the page logs the visit and passes appearing, back-button and tap events to
 * that model.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models.PokitDok;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InsuranceTPartnersPage : BaseContentMenuPage
    {
        private readonly InsuranceTPartnersViewModel _model = SimpleIoc.Default.GetInstance<InsuranceTPartnersViewModel>();

        public InsuranceTPartnersPage()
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
            AmazeLogger.LogScreenVisit(ScreenName.InsurancePartners);
            this._model.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            this._model.OnBackPressed();
            // Returning true suppresses the default back navigation, so the model's OnBackPressed
            // decides what happens.
            return true;
        }

        void OnItemTapped(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            var listView = (sender as ListView);
            // Clearing the selection leaves no row highlighted after a tap, and an item that is
            // not a TradingPartner reaches the model as null.
            listView.SelectedItem = null;
            _model.OnItemSelected(e.Item as TradingPartner);
        }
    }
}
