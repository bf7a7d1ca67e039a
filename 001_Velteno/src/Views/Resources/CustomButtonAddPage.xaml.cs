/*
 * Binds the page and its action bar to one view model taken from the SimpleIoc container, forwards
 * appear and back-button events to it, and shifts the main layout while the notes editor has
 * focus.
 */
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Resources
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomButtonAddPage : ContentPage
    {
        private readonly CustomButtonAddViewModel _model = SimpleIoc.Default.GetInstance<CustomButtonAddViewModel>();

        public CustomButtonAddPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.OnAppearing();
            _model.LogScreenVisit();

            // Handlers are added here and removed in OnDisappearing, so each appearance leaves
            // exactly one subscription instead of stacking duplicates.
            NotesEditor.Focused += OnNotesEditorFocused;

            NotesEditor.Unfocused += OnNotesEditorUnfocused;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            NotesEditor.Focused -= OnNotesEditorFocused;

            NotesEditor.Unfocused -= OnNotesEditorUnfocused;
        }

        private void OnNotesEditorFocused(object s, FocusEventArgs e)
        {
            // Focus moves mainView by 190; the unfocus handler passes the same amount, so both
            // values must change together.
            Utility.SetLayoutPosition(true, mainView, 190u);
        }

        private void OnNotesEditorUnfocused(object s, FocusEventArgs e)
        {
            Utility.SetLayoutPosition(false, mainView, 190u);
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true consumes the press, so the platform does not pop the page; leaving is
            // up to the view model.
            return true;
        }
    }
}
