/*
 * Shows a resources list bound to a view model from the shared IoC container, and gives that view
 * model a reference back to the page. Item taps go to the view model, and each appearance notifies
 * it and logs a screen visit.
 */
using Velteno.UI;
using Velteno.UI.DataTemplateSelectors;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResourcesPage
    {
        private readonly ResourcesViewModel _model = SimpleIoc.Default.GetInstance<ResourcesViewModel>();

        public ResourcesPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Content and the named actionBar and ResourcesList elements are assigned by this
            // call, so the swipe listener and bindings below must follow it.
            InitializeComponent();
            new SwipeListener(Content, _model, 4);
            BindingContext = _model;
            _model._resourcesPage = this;

            actionBar.BindingContext = _model;

            SlideMenu = new SlideMenuPage(this);
        }

        public void OnResourceClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // An item that is not a FormattedResource reaches the model as null.
            _model.OnResourceClicked(e.Item as Models.FormattedResource);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Resources);
        }

        public ListView GetResourcesListView() => ResourcesList;
    }
}
