/*
 * A help screen that binds itself and its action bar to a view model from the container, logs a
 * visit when it appears, and drives a progress bar from the web view's navigation events, toggling
 * the model's progress flag.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using Xamarin.Forms;


namespace Velteno.Views.Help
{
    public partial class HelpPage : BaseContentMenuPage
    {
        private readonly HelpViewModel _model = SimpleIoc.Default.GetInstance<HelpViewModel>();

        public HelpPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();

            BindingContext = _model;
            // Set separately so the action bar binds to the same model instance as the page.
            actionBar.BindingContext = _model;

            SlideMenu = new SlideMenuPage(this);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.Help);
            // Animates to 0.9 over 900 ms, leaving the last tenth for WebOnEndNavigating.
            await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
        }

        private async void WebOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Each new navigation restarts the bar from 0.1 rather than from the previous load's
            // position.
            progressView.Progress = 0.1;
            _model.IsProgressVisible = true;

            await progressView.ProgressTo(0.9, 900, Easing.SpringIn);
        }

        private void WebOnEndNavigating(object sender, WebNavigatedEventArgs e)
        {
            // Jumps to full on completion, even if the 900 ms animation has not finished.
            progressView.Progress = 1.0;
            _model.IsProgressVisible = false;
        }
    }
}
