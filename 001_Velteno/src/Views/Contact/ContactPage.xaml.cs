/*
 * Binds the contact page to a view model taken from the SimpleIoc container and hands it a
 * back-reference to the page. Each time the page appears it calls the view model's OnAppearing and
 * then rebuilds both the contacts and the messages lists. Taps on either list clear the row's
 * selection and pass the item to the view model. RotateElement spins the refresh icon for as long
 * as the view model reports that messages are loading, and a flag stops two spin loops from
 * running at once.
 */
using Velteno.Behaviours;
using Velteno.Models;
using Velteno.Resx;
using Velteno.UI;
using Velteno.UI.DataTemplateSelectors;
using Velteno.ViewModels;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using SlideOverKit;
using Velteno.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = System.Drawing.Color;

namespace Velteno.Views.Contact {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactPage : BaseContentMenuPage {
        readonly ContactViewModel _model = SimpleIoc.Default.GetInstance<ContactViewModel>();

        public ContactPage() : base() {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            _model.Page = this;

            BindingContext = _model;
            actionBar.BindingContext = _model;
            new SwipeListener(this.Content, _model);
            SlideMenu = new Views.SlideMenu.SlideMenuPage(this);
        }

        public void OnResourceClicked(object sender, ItemTappedEventArgs e) {
            ((ListView)sender).SelectedItem = null;
            // The "as" cast gives null for any item that is not a ContactCellModel, and that null
            // is passed on.
            _model.OnItemClicked(e.Item as ContactCellModel);
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Dashboard);
            _model.OnAppearing();
            RefreshMessageList();
            RefreshContactsList();
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            _model.OnDisappearing();
        }

        public void OnMessageClicked(object sender, ItemTappedEventArgs e) {
            ((ListView)sender).SelectedItem = null;
            _model.OnMessageClicked(e.Item as MessageModel);
        }

        public void RefreshContactsList() {
            if (contactsList != null) {
                // Setting null first makes the ListView drop its rows and read them again, even
                // when the same collection is assigned.
                contactsList.ItemsSource = null;
                contactsList.ItemsSource = _model.Resources;
            }
        }

        public void RefreshMessageList() {
            if (messagesList != null) {
                messagesList.ItemsSource = null;
                // OrderBy is stable and false sorts before true, so unread messages come first and
                // each group keeps its newest-first order: [read A, unread B, read C] becomes [B,
                // A, C].
                messagesList.ItemsSource = DataHolder.Instance.MessageDescending.OrderBy(x => x.isRead)
                    .ToList();
            }
        }

        private volatile bool isMessagesIconAlreadyRotating;
        public async Task RotateElement()
        {
            if (isMessagesIconAlreadyRotating)
            {
                return;
            }

            try
            {
                isMessagesIconAlreadyRotating = true;

                // The flag is checked only after each full turn, so the icon stops up to about one
                // second after loading ends.
                while (_model.LoadingMessages)
                {
                    await RefreshMessagesView.RotateTo(-360, 1000, Easing.Linear);
                    // Snapping back to 0 with no animation lets the next turn start from 0;
                    // otherwise a second RotateTo(-360) would not move the icon.
                    await RefreshMessagesView.RotateTo(0, 0);
                }
            }
            catch(Exception exc) 
            {
                return;
            }
            finally
            {
                // Runs even after an exception, so a later call can start spinning again and the
                // icon is left upright.
                isMessagesIconAlreadyRotating = false;
                RefreshMessagesView.Rotation = 0;
            }
        }
    }
}
