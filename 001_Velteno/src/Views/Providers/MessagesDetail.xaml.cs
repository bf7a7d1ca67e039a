/*
 * Shows the message list in a Xamarin.Forms page bound to a view model taken from the IoC
 * container. On each appearance it logs the visit, lets the view model prepare, reloads the list
 * from DataHolder's descending messages and scrolls to the view model's current message. Taps
 * clear the selection and pass the message on to the view model.
 */
using Velteno.Models;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Views.SlideMenu;

namespace Velteno.Views.Providers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagesDetail : BaseContentMenuPage
    {
        private readonly MessagesDetailViewModel _model = SimpleIoc.Default.GetInstance<MessagesDetailViewModel>();

        public MessagesDetail()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();
            _model.Page = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;

            SlideMenu = new SlideMenuPage(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.Messages);
            _model.OnAppearing();
            RefreshMessageList();
            // Runs after the refresh so that the scroll targets an item in the newly assigned
            // source.
            MessagesListView.ScrollTo(_model.currentMessageModel,ScrollToPosition.Center,true);
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {

            var listItem = e.Item as MessageModel;

            ((ListView)sender).SelectedItem = null;

            // If the tapped item is not a MessageModel, listItem is null and is passed on as null.
            _model.OnMessageClicked(listItem, false);

        }

        public ListView GetMessageListView()
        {
            return MessagesListView;
        }

        public void RefreshMessageList()
        {
            // Clearing the source first makes the ListView rebind even when the same collection
            // instance is assigned again.
            MessagesListView.ItemsSource = null;
            MessagesListView.ItemsSource = DataHolder.Instance.MessageDescending;
        }

    }
}
