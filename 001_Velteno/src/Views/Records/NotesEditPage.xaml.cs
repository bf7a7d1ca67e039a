/*
 * Hosts the note editor. The page pulls an EditNotesViewModel from the SimpleIoc container and
 * binds both itself and its action bar to it. It logs a screen visit each time it appears and
 * hands the hardware back button to the view model. On iOS, focusing the notes field scrolls to
 * the top and opens a 100-unit spacer, which unfocusing closes.
 */
using Velteno.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.UI;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;

namespace Velteno.Views.Records
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotesEditPage : ContentPage
    {
        /// <summary>
        /// Resolved in the field initializer, so the model is set before the constructor body
        /// assigns it as binding context.
        /// </summary>
        private readonly EditNotesViewModel _model = SimpleIoc.Default.GetInstance<EditNotesViewModel>();
        public NotesEditPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.EditNote);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true suppresses the default back navigation, so leaving the page depends
            // entirely on what OnBackPressed does.
            return true;
        }
        private void NotesEditor_Focused(object sender, FocusEventArgs e)
        {
            scrollview.ScrollToAsync(0, 0, true);
        }
        protected void Notes_Focused(object sender, EventArgs args)
        {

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
