/*
 * A Xamarin.Forms page without a navigation bar that lists custom buttons and hands item taps and
 * each appearance to a view model taken from the SimpleIoc container, logging a screen visit
 * whenever it appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Plugin.Permissions.Abstractions;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Media;
using Velteno.Utils;
using Velteno.Models;
using Velteno.Services;
using Microsoft.AppCenter.Analytics;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomButtonPage : ContentPage
    {
        private readonly CustomButtonViewModel _model = SimpleIoc.Default.GetInstance<CustomButtonViewModel>();


        public CustomButtonPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            // InitializeComponent must run first, because it creates actionBar; the action bar is
            // pointed at the same view model as the page.
            actionBar.BindingContext = _model;
        }

        public void OnItemClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // The selection was cleared just above so the same row can be tapped again; an item
            // that is not a CustomButton reaches the model as null.
            _model.OnItemClicked(e.Item as CustomButton);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The model's OnAppearing runs each time the page is shown, not only on first load.
            _model.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.CustomButtons);
        }
    }
}
