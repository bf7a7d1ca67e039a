/*
 * Drives the member's message list screen. A pull-to-refresh command fetches the message list for
 * the active profile, stores it in DataHolder.Instance.Messages and asks the attached
 * MessagesDetail page to redraw on the main thread. Selecting a message collapses the previously
 * opened one and marks it read when it has no unread item. It then loads the conversation into the
 * container's MessageConversationViewModel and navigates there. List redraws only happen once the
 * view has assigned Page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Acr.UserDialogs;
using Velteno;
using Velteno.Services;
using Velteno.Models;
using Velteno.Utils;
using Velteno.Views.General;
using Velteno.Views.Providers;
using Velteno.Resx;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Microsoft.AppCenter.Crashes;

namespace Velteno.ViewModels
{
    public class MessagesDetailViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Last message opened; kept so its expanded cell can be collapsed when another message is
        /// opened.
        /// </summary>
        public MessageModel currentMessageModel;
        /// <summary>
        /// Set by the view; while it is null, RefreshMessages does nothing.
        /// </summary>
        public MessagesDetail Page;
        public ICommand LinkClicked { get; set; }
        public ICommand RefreshList { get; set; }

        public MessagesDetailViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            // Passes false so a pull-to-refresh goes through ApiManager.Invoke rather than the
            // cache-first call; IsRefreshing is cleared once the load returns, and
            // LoadMessagesFromServer catches its own exceptions.
            RefreshList = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Refresh, ScreenName.Messages);
                IsRefreshing = true;
                await LoadMessagesFromServer(false);
                IsRefreshing = false;
            });
            // Bound per row; the tapped MessageModel arrives as the command parameter.
            LinkClicked = new RelayCommand<MessageModel>(OpenAttachment);
        }

        bool _isRefreshing;

        /// <summary>
        /// Derived from IsRefreshing, which is why that setter raises RefreshText as well.
        /// </summary>
        public string RefreshText => IsRefreshing ? AppResources.Loading : AppResources.PullDownToRefresh;

        public bool IsRefreshing {
            get {
                return _isRefreshing;
            }
            set {
                _isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
                RaisePropertyChanged(() => RefreshText);
            }
        }

        /// <summary>
        /// Guards against overlapping loads: a call made while one is running returns at once, and
        /// the finally block clears the flag on every path through the try.
        /// </summary>
        bool LoadingMessages;
        /// <summary>
        /// loadFromCache picks ApiManager.InvokeCacheFirst over ApiManager.Invoke; when the call
        /// reports failure or returns null, the stored list is left unchanged.
        /// </summary>
        private async Task LoadMessagesFromServer(bool loadFromCache = true)
        {
            if (LoadingMessages)
                return;

            try
            {
                // The profile id comes first from the stored application property, then from the
                // logged-in user; with neither, nothing is requested.
                int? activeId = null;
                if (Application.Current.Properties.ContainsKey(Constants.KEY_USER_PROFILE_ID))
                    activeId = (int)Application.Current.Properties[Constants.KEY_USER_PROFILE_ID];
                else if (DataHolder.Instance.User != null)
                    activeId = DataHolder.Instance.User.id;

                if (activeId != null)
                {
                    LoadingMessages = true;
                    var apiUrl = $"{Constants.BASE_URL}/mazapi/v1/messaging/list/{activeId}/Member";
                    (object result, bool success) messagesResult;
                    if (loadFromCache)
                        messagesResult = await ApiManager.InvokeCacheFirst(apiUrl, ApiType.Get, typeof(List<MessageModel>));
                    else
                        messagesResult = await ApiManager.Invoke(apiUrl, ApiType.Get, typeof(List<MessageModel>));

                    if (messagesResult.success && messagesResult.result != null)
                    {
                        // ToList stores a new list built from the deserialized one.
                        DataHolder.Instance.Messages = ((List<MessageModel>)messagesResult.result).ToList();
                        RefreshMessages();
                    }
                }
            }
            catch (Exception)
            {
                // Any exception inside the try ends here with an alert, including a failed cast of
                // the stored profile id.
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(194, AppResources.MESSAGES_LOADAING_FAILED), AppResources.Amaze, AppResources.Okay);
            }
            finally
            {
                LoadingMessages = false;
            }
        }

        void RefreshMessages()
        {
            // The page redraw is posted to the main thread because it touches the page's list.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Page != null)
                    Page.RefreshMessageList();
            });
        }

        public void OpenAttachment(MessageModel item)
        {
            AmazeLogger.LogClick(MemberActions.ViewAttachment, ScreenName.Messages);
            // Only messages with exactly one attachment open; with none or several, the tap has no
            // effect.
            if (item.d_AttachmentList != null && item.d_AttachmentList.Count == 1)
            {
                // The container's ScaledWebViewModel is configured before navigating, so
                // ScaledWebPage reads the URL from that instance.
                ScaledWebViewModel scaledWebViewModel = SimpleIoc.Default.GetInstance<ScaledWebViewModel>();
                scaledWebViewModel.Url = Utility.FormatAttachmentUrl(item.d_AttachmentList[0].value);
                scaledWebViewModel.ShowTroubleView = true;
                _navigationService.GoTo(typeof(ScaledWebPage));
            }
        }

        public void OnAppearing()
        {
        }

        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Messages);
                (Application.Current as App).showMenu();
            });
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                _navigationService.GoBack();
            });
        }

        public MessageModel SelectedMessage
        {
            get { return _selectedMessage; }
            set
            {
                // A non-null selection is handled at once and then reset to null, so tapping the
                // same message raises selection again; the reset re-enters this setter with null,
                // which stops after Set.
                Set(ref _selectedMessage, value);
                if (value != null)
                {
                    OnMessageClicked(value);
                    SelectedMessage = null;
                }
            }
        }

        private MessageModel _selectedMessage;

        public async void OnMessageClicked(MessageModel messageModel, bool isFromContact = false)
        {
            AmazeLogger.LogClick(MemberActions.MessageOpen, ScreenName.Messages);
            // Keeps at most one message expanded at a time.
            if (currentMessageModel != null)
                currentMessageModel.ExpandCell = false;
            currentMessageModel = messageModel;
            int lastUnreaditemId = messageModel.lastUnreaditemId;

            // Marks the whole message read through the message-level endpoint only when it is
            // unread and lastUnreaditemId is -1; the call is not awaited, so navigation does not
            // wait for it.
            if (!currentMessageModel.isRead && lastUnreaditemId == -1)
            {
                currentMessageModel.MarkRead();
                MarkMessageRead(messageModel, -1);
            }

            // Callers from a contact flow still get the read marking, but no conversation load or
            // navigation.
            if (isFromContact)
                return;

            // The conversation is loaded before navigating so the page opens with its data.
            await SimpleIoc.Default.GetInstance<MessageConversationViewModel>().LoadConversationAsync(messageModel);
            _navigationService.GoTo(typeof(MessageConversation));
        }

        private async Task MarkMessageRead(MessageModel messageModel, int itemId)
        {
            string apiUrl;
            // An item id selects the per-item read endpoint keyed by user and item; -1 selects the
            // message-level endpoint keyed by message id and user id.
            if (itemId != -1)
            {
                apiUrl = $"{Constants.BASE_URL}/mazapi/v1/messaging//conversation/item/read/{DataHolder.Instance.User.id}/{itemId}";
            }
            else
            {
                apiUrl = $"{Constants.BASE_URL}/mazapi/v1/messaging/read/{messageModel.id}/{DataHolder.Instance.User.id}";
            }
            var response = await ApiManager.Invoke(apiUrl, ApiType.Put, typeof(string), null, false, false);


            // Only item-level reads replace the stored list with
            // DataHolder.Instance.MessageDescending and redraw it; message-level reads leave the
            // list as is, since MarkRead already updated the model before the call.
            if (response.Item2 && itemId != -1)
            {
                DataHolder.Instance.Messages = DataHolder.Instance.MessageDescending;
                RefreshMessages();
            }
        }
    }
}
