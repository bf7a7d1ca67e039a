/*
 * Shows a note list bound to a NotesViewModel taken from the IoC container, hiding the navigation
 * bar and logging a screen visit on each appearance.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;

namespace Velteno.Views.Records
{
    public partial class NotesPage : ContentPage
    {
        private readonly NotesViewModel _model = SimpleIoc.Default.GetInstance<NotesViewModel>();

        public NotesPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();

            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.AddNote);
        }

        public void OnNoteClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // The row's selection is cleared first so it does not stay highlighted; an item that
            // is not a Resource reaches the model as null.
            _model.OnNoteClicked(e.Item as Resource);
        }
    }
}
