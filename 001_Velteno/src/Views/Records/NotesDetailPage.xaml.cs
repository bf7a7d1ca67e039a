/*
 * Shows note details with no navigation bar, bound to a container-supplied view model that also
 * drives the action bar, logging each visit and forwarding tapped document links.
 */
using Velteno.Behaviours;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Records
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class NotesDetailPage : ContentPage
    {
		readonly NotesDetailViewModel _model;

		public NotesDetailPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			InitializeComponent();

			this._model = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<NotesDetailViewModel>();
			BindingContext = this._model;
			this.actionBar.BindingContext = this._model;
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.NoteDetail);
        }

        /// <summary>
        /// Clearing the selection lets the same row be tapped again; the model call isn't awaited,
        /// and a non-link item arrives as null.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
            this._model.OnItemSelectedAsync(e.Item as Models.DocumentLink);
        }
    }
}
