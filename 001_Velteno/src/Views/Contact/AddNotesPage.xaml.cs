/*
 * Hides the navigation bar, takes the view model from the MvvmLight default container, and binds
 * both the page and actionBar to that one instance. Screen logging and back presses are passed on
 * to the view model. Focus handlers scroll to the top and, on iOS only, resize a spacer.
 */
using System;

using Xamarin.Forms;
using Velteno.UI;
using Velteno.Models;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight;
namespace Velteno.Views.Contact
{
    public partial class AddNotesPage : ContentPage
    {
        private readonly AddNotesViewModel _model = SimpleIoc.Default.GetInstance<AddNotesViewModel>();
        public AddNotesPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        #region -- Overrides --

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.LogScreenEvent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the back press as handled, so the platform does not pop the
            // page itself; OnBackPressed on the view model decides what happens.
            return true;
        }

        private void NotesEditor_Focused(object sender, FocusEventArgs e)
        {
            // The scroll task is not awaited, so the handler returns before the animation ends.
            scrollview.ScrollToAsync(0, 0, true);
        }
        protected void Notes_Focused(object sender, EventArgs args)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                scrollview.ScrollToAsync(0, 0, true);
                // The spacer stays at 100 while the notes have focus and drops back to 0 in
                // Notes_Unfocused, so its height changes only on iOS.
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

        private void OnItemClicked(object sender, ItemTappedEventArgs e)
        {

        }

        #endregion

       

    }
}
