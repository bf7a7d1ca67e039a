/*
 * Shows a web view with the navigation bar hidden, bound to the WebViewModel resolved from
 * SimpleIoc, and moves a progress bar through each navigation. When loading ends and
 * CustomButtonDetailViewModel holds a custom button, that button and the web view go to
 * Utility.PopulateWebCredentialsAsync.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.General {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebPage : ContentPage {
        private readonly WebViewModel _model =
            SimpleIoc.Default.GetInstance<WebViewModel>();

        public WebPage() {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override async void OnAppearing() {
            base.OnAppearing();
            if (_model.ShowSymptomCheckerSource) {
                // The model's flag picks which screen name the visit is logged under.
                AmazeLogger.LogScreenVisit(ScreenName.SymptomChecker);
            } else {
                AmazeLogger.LogScreenVisit(ScreenName.Browser);
            }
            // Animates to 0.9 over 900 ms, leaving the last tenth for the navigated handler, which
            // sets 1.
            await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
        }

        private async void WebOnNavigating(object sender, WebNavigatingEventArgs e) {
            progressView.Progress = 0.1;
            _model.IsProgressVisible = true;
            await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
        }

        private async void WebOnEndNavigating(object sender, WebNavigatedEventArgs e) {
            progressView.Progress = 1;
            _model.IsProgressVisible = false;
            var viewModel = SimpleIoc.Default.GetInstance<CustomButtonDetailViewModel>();
            if (viewModel.customButton != null) {
                await Utility.PopulateWebCredentialsAsync(webView, viewModel.customButton);
            }
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            // SimpleIoc returns the same model instance on later visits, so its state is reset
            // here.
            _model.ClearState();
        }
    }
}
