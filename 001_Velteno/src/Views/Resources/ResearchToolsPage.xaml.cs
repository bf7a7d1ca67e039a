/*
 * Code-behind for the research tools page, which hands all its logic to one view model taken from
 * the IoC container. The page gives that view model a reference back to itself, binds it, and
 * passes list taps and engine picker selections on to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.ViewModels;
using Velteno.Utils;
using Velteno.UI;
using Velteno.Models;
using Velteno.Models.SearchEngine;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResearchToolsPage : ContentPage
    {
        /// <summary>
        /// The container's default instance is cached, so each page created later gets this same
        /// view model.
        /// </summary>
        private readonly ResearchToolsViewModel _model = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ResearchToolsViewModel>();

        public ResearchToolsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            // Lets the view model reach the pickers through GetEnginesPicker and
            // GetEnginesChildPicker.
            _model.researchToolsPage = this;
            this.BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.ResearchTools);
            this._model.OnAppearing();

            // Each handler added here is removed in OnDisappearing; otherwise every new appearance
            // would add another copy and one selection would run the handler several times.
            enginesPicker.OnSelected += _model.OnEngineSelected;
            enginesChildPicker.OnSelected += _model.OnEngineChildSelected;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            enginesPicker.OnSelected -= _model.OnEngineSelected;
            enginesChildPicker.OnSelected -= _model.OnEngineChildSelected;
        }

        public DropDownPicker GetEnginesPicker()
        {
            return this.enginesPicker;
        }

        public DropDownPicker GetEnginesChildPicker()
        {
            return this.enginesChildPicker;
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true stops the default back navigation, so the view model decides what
            // back does.
            return true;
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // The selection is cleared so the row is not left highlighted. A null is passed if the
            // tapped item is not an Item. True marks a tap in the results list and false a tap in
            // the history results.
            _model.OnSearchItemClicked(e.Item as Velteno.Models.SearchEngine.Item, true);
        }

        public void OnHistorySearchItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            _model.OnSearchItemClicked(e.Item as Velteno.Models.SearchEngine.Item, false);
        }

        public void OnHistoryItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            _model.OnHistoryItemClicked(e.Item as SearchHistory);
        }
    }
}
