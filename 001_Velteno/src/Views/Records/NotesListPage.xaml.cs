/*
 * Shows member notes through a view model taken from the shared container, with a slide menu
 * attached. Each time the page appears, the model is notified and a screen visit is logged; taps
 * hand the item to the model.
 */
using Velteno.Models;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Velteno.Views.SlideMenu;
using Velteno.UI;

namespace Velteno.Views.Records
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotesListPage : BaseContentMenuPage
    {
        readonly NotesListViewModel _model =
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<NotesListViewModel>();

        public NotesListPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            BindingContext = _model;
            // actionBar only exists after InitializeComponent, so it must be bound here, after
            // that call.
            actionBar.BindingContext = _model;
            this.SlideMenu = new SlideMenuPage(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.NotesPersonal);
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
            // The row's selection was cleared just above, so its highlight does not stay.
            _model.OnItemSelected(e.Item as MemberNoteModel);
        }
    }
}
