/*
 * Shows a page whose progress bar tracks web navigation, using a view model taken from the shared
 * IoC container. The navigation handlers animate the bar and toggle the model's visibility flag,
 * and the back button is passed to the model.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewMedicaPage : ContentPage
    {
        readonly ViewMedicaViewModel _model = SimpleIoc.Default.GetInstance<ViewMedicaViewModel>();
        
        public ViewMedicaPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            // The action bar gets the same view model set directly, not only through the page's
            // binding context.
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.VideoLibrary);
            progressView.ProgressTo(.9, 900, Easing.SpringIn);
        }

        void WebOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The bar resets to 0.1 and animates to 0.9 over 900 ms, so it never fills until
            // navigation ends.
            progressView.Progress = .1;
            _model.IsProgressVisible = true;
            progressView.ProgressTo(.9, 900, Easing.SpringIn);
        }

        void WebOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            progressView.Progress = 1;
            _model.IsProgressVisible = false;
        }
        
        protected override bool OnBackButtonPressed()
        {
            _model.GoBack();
            // Returning true stops the default page pop, so going back is left to the model.
            return true;
        }
    }
}
