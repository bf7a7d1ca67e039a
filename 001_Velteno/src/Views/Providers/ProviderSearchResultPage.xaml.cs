/*
 * Shows provider search results: the page and its action bar bind to a view model taken from the
 * IoC container, each appearance logs the screen visit and notifies the model, and tapped items go
 * to the model.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models.Providers;
using Velteno.ViewModels;
using Xamarin.Forms;
using Velteno.UI;
using Velteno.Utils;

namespace Velteno.Views.Providers
{
    public partial class ProviderSearchResultPage : BaseContentMenuPage
    {
        readonly ProviderSearchResultViewModel _model = SimpleIoc.Default.GetInstance<ProviderSearchResultViewModel>();

        public ProviderSearchResultPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();

            BindingContext = _model;
            // The action bar gets its own binding to the same model.
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.ProviderSearch);

            _model.OnAppearing();
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // If the tapped item is not a Provider, `as` passes null to the model.
            _model.OnItemClicked(e.Item as Provider);
        }
    }
}
