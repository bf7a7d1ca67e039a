/*
 * Code-behind for a feedback message page. It hides the navigation bar, binds the page to a
 * FeedbackViewModel taken from the SimpleIoc container, and logs a screen visit each time the page
 * appears. While the notes editor has focus, a spacer's height is raised so the editor stays clear
 * of the keyboard, then reset to 0. The hardware back button is passed to the view model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Contact
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackPage : ContentPage
    {
        private readonly FeedbackViewModel _model = SimpleIoc.Default.GetInstance<FeedbackViewModel>();

        public FeedbackPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            // The same view model object is bound to both the page and the action bar.
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.SendUsAMessage);

            // Subscribed on every appearance; focus raises the spacer to 190 and losing focus
            // drops it back to 0.
            NotesEditor.Focused += async (s, e) =>
            {
                KeyboardSpacer.HeightRequest = 190;
            };

            NotesEditor.Unfocused += async (s, e) =>
            {
                KeyboardSpacer.HeightRequest = 0;
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            NotesEditor.Focused -= async (s, e) =>
            {
                Utility.SetLayoutPosition(true, mainView, 190);
            };

            NotesEditor.Unfocused -= async (s, e) =>
            {
                Utility.SetLayoutPosition(false, mainView, 190);
            };
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true stops the platform's default back navigation, leaving any navigation
            // to OnBackPressed.
            return true;
        }

        void NotesEditor_Focused(object sender, FocusEventArgs e)
        {
            // Scrolls to the top with animation; the returned task is not awaited.
            scrollview.ScrollToAsync(0, 0, true);
        }

        protected void Notes_Focused(object sender, EventArgs args)
        {
            // Only on iOS do these handlers scroll to the top and use a spacer of 100; on other
            // platforms they do nothing.
            if (Device.RuntimePlatform == "iOS")
            {
                scrollview.ScrollToAsync(0, 0, true);
                KeyboardSpacer.HeightRequest = 100;
            }
        }

        protected void Notes_Unfocused(object sender, EventArgs args)
        {
            if (Device.RuntimePlatform == "iOS")
            {
                KeyboardSpacer.HeightRequest = 0;
            }
        }
    }
}
