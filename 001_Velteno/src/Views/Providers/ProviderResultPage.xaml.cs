/*
 * Hosts the provider detail screen around a ProviderDetailViewModel taken from the SimpleIoc
 * container, which is the binding context for both the page and actionBar. Toggle, appearing and
 * back-button events are forwarded to that model. While the page is visible, NotesEditor focus
 * shifts mainView by 190 via Utility.SetLayoutPosition. The focus handlers are attached on
 * appearing and detached on disappearing, so repeated visits do not stack them. On iOS, note focus
 * scrolls to the top and grows a spacer for the keyboard.
 */
using System;
using Xamarin.Forms;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Velteno.Utils;

namespace Velteno.Views.Providers
{
    public partial class ProviderResultPage : ContentPage
    {
        readonly ProviderDetailViewModel _model = SimpleIoc.Default.GetInstance<ProviderDetailViewModel>();
        
        public ProviderResultPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }
        
        void Handle_Toggled(object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            // e.Value is the switch's new on/off state.
            _model.AddProvider(e.Value);
        }
		protected override void OnAppearing()
		{
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.ProviderDetail);
            _model.OnAppearing();
            NotesEditor.Focused += NotesEditor_LayoutFocused;
            NotesEditor.Unfocused += NotesEditor_LayoutUnfocused;
		}
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            NotesEditor.Focused -= NotesEditor_LayoutFocused;
            NotesEditor.Unfocused -= NotesEditor_LayoutUnfocused;
        }
        void NotesEditor_LayoutFocused(object s, FocusEventArgs e)
        {
            Utility.SetLayoutPosition(true, mainView, 190);
        }
        void NotesEditor_LayoutUnfocused(object s, FocusEventArgs e)
        {
            Utility.SetLayoutPosition(false, mainView, 190);
        }
        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the press as handled, so the platform's default back navigation
            // is skipped and only the model reacts.
            return true;
        }
        void NotesEditor_Focused(object sender, FocusEventArgs e)
        {
            scrollview.ScrollToAsync(0, 0, true);
        }
        protected void Notes_Focused(object sender, EventArgs args)
        {
            if(Device.RuntimePlatform == Device.iOS)
            {
                scrollview.ScrollToAsync(0, 0, true);
                KeyboardSpacer.HeightRequest = 100;
            }

        }
        protected void Notes_Unfocused(object sender, EventArgs args)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                KeyboardSpacer.HeightRequest = 0;
            }
        }
    }
}
