/*
 * Shows a terms page whose progress bar tracks web navigation: each navigation restarts the bar at
 * 0.1 and animates it toward 0.9, and finishing sets it to 1.0 and hides it through the view
 * model. Back presses are passed to the view model.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;
using Velteno.ViewModels;
using Velteno.Utils;
using Velteno.Views.SlideMenu;

namespace Velteno.Views.Insurance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsPage : BaseContentMenuPage
    {
        /// <summary>
        /// Taken from the SimpleIoc container and shared by the page and its action bar.
        /// </summary>
        private readonly TermsViewModel _model = SimpleIoc.Default.GetInstance<TermsViewModel>();

        public TermsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            BindingContext = _model;
            actionBar.BindingContext = _model;

            SlideMenu = new SlideMenuPage(this);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.TermsAndCondition);

            await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();

            // Returning true cancels the default back navigation.
            return true;
        }

        async void WebOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            progressView.Progress = 0.1;

            _model.IsProgressVisible = true;

            // Stops at 0.9 over 900 ms, so a full bar only shows once navigation ends.
            await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
        }

        void WebOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            progressView.Progress = 1.0;

            _model.IsProgressVisible = false;
        }
    }
}
