/*
 * Conversation page that hides the navigation bar and binds itself and its action bar to a view
 * model taken from the SimpleIoc container. Taps on send, attachment and delete run the matching
 * model commands, and list taps pass the item to the model. Each appearance logs the screen visit,
 * then calls the model's OnAppearing.
 */
using System;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.UI;
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using Xamarin.Forms;

namespace Velteno.Views.Providers
{
    public partial class MessageConversation : BaseContentMenuPage
    {
        private readonly MessageConversationViewModel _model = SimpleIoc.Default.GetInstance<MessageConversationViewModel>();

        public MessageConversation()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
            SlideMenu = new SlideMenuPage(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Conversation);
            _model.OnAppearing();
        }

        public void Handle_Tapped(object sender, EventArgs args)
        {
            _model.OnSendCommand.Execute(null);
        }

        public void AttachmentTapped(object sender, EventArgs args)
        {
            _model.AttachmentCommand.Execute(null);
        }

        public void DeleteTapped(object sender, EventArgs args)
        {
            _model.DeleteCommand.Execute(null);
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // If the tapped item is not a MessageConversationModel, item is null and that null
            // still reaches OnMessageClicked.
            MessageConversationModel item = e.Item as MessageConversationModel;
            ((ListView)sender).SelectedItem = null;
            _model.OnMessageClicked(item);
        }
    }
}
