/*
 * Drives one conversation screen: it loads the thread, sends text with an optional single
 * attachment, deletes items and keeps a cached JSON copy of the list in step with what is shown.
 * LoadConversationAsync stores the conversation in messageModel, and the send, delete, cache and
 * input-visibility code all read that field, so a load must come before those commands are used.
 * MessageDescending is kept newest first: AddMessage inserts at index 0 and DeleteMessage removes
 * items, and both can rewrite the cache under the same URL-based key the load uses. Messages with
 * no sender and a senderId of 0 are not fetched; instead a local first item is built from the
 * message itself, and the input area is hidden for them. Picking an attachment only fills
 * AttachedFile, and SendMessageAsync then chooses a plain JSON request or a multipart upload
 * depending on IsFileAttached.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Xamarin.Forms;
using System.IO;
using HeyRed.Mime;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Views.General;
using Plugin.FilePicker.Abstractions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Linq;
using System.Collections.ObjectModel;
using Velteno.Views;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;

namespace Velteno.ViewModels
{
    /// <summary>
    /// Action-bar members such as RightImageSource and LeftMenuItemCommand are not declared here,
    /// so they come from VeltenoViewModelBase.
    /// </summary>
    public class MessageConversationViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Set by OnMessageClicked to the conversation item the user last tapped.
        /// </summary>
        public MessageConversationModel currentMessageModel;

        /// <summary>
        /// Builds every command up front, so the bindings have their commands before any
        /// conversation is loaded.
        /// </summary>
        public MessageConversationViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
            InitActionBar();

            LinkClicked = new RelayCommand<MessageConversationModel>(OpenAttachment);
            // Sending is blocked when the Messages action flag is off: the user gets alert 199 and
            // nothing is sent.
            OnSendCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Send, ScreenName.Conversation);
                if (!DataHolder.Instance.amazeActions.Messages)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.Messages)), AppResources.Amaze, AppResources.Okay);
                    return;
                }

                await SendMessageAsync();
            });
            // Passes forceRefresh true and loadFromCache false. This skips the same-id early
            // return, keeps the current list and goes straight to the network. It reuses the
            // stored messageModel, so it needs an earlier load. IsRefreshing also drives
            // RefreshText.
            RefreshList = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Refresh, ScreenName.Conversation);
                IsRefreshing = true;
                await LoadConversationAsync(messageModel, true, false);
                IsRefreshing = false;
            });
            // Clears only the pending attachment, not a message. Setting AttachedFile to null also
            // resets the name, the flag and the height.
            DeleteCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Delete, ScreenName.Conversation);
                AttachedFile = null;
            });
            // Uses the same Messages permission gate as sending, with alert 199, before asking to
            // delete the tapped item.
            DeleteMessageCommand = new RelayCommand<MessageConversationModel>((conversationModel) =>
            {
                AmazeLogger.LogClick(MemberActions.Delete, ScreenName.CustomButtonDetail);
                if (!DataHolder.Instance.amazeActions.Messages)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.Messages)), AppResources.Amaze, AppResources.Okay);
                    return;
                }

                DeleteMessage(conversationModel);
            });

            // The action sheet offers camera, gallery or document. Cancel returns a string that
            // matches none of the branches, so nothing happens. Each branch builds a FileStuff
            // whose MIME type is looked up from the file name's extension. That item replaces any
            // earlier attachment, so only one file is held at a time.
            AttachmentCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Attachment, ScreenName.Conversation);
                var selected = await UserDialogs.Instance.ActionSheetAsync(AppResources.MAKE_SELECTION, "", AppResources.Cancel, null, new string[] { AppResources.Camera, AppResources.PhotoGallery, AppResources.Document });

                if (selected == AppResources.Camera)
                {
                    var image = await Utility.TakePhotAsync(true);
                    if (image != null)
                    {
                        ImageSource imageSource = ImageSource.FromStream(() =>
                        {
                            return image.GetStream();
                        });


                        // The camera and gallery results only give a path, so the file name is
                        // taken from it.
                        var fileName = Path.GetFileName(image.Path);
                        var contentType = MimeTypesMap.GetMimeType(fileName);

                        var fileDetails = new FileStuff
                        {
                            contentType = contentType,
                            fileName = fileName,
                            fileLocation = image.Path
                        };

                        AddItemToFileslist(fileDetails);
                    }
                }
                else if (selected == AppResources.PhotoGallery)
                {
                    var image = await Utility.PickPhotoAsync(true);
                    if (image != null)
                    {

                        ImageSource imageSource = ImageSource.FromStream(() =>
                        {
                            return image.GetStream();
                        });

                        var fileName = Path.GetFileName(image.Path);
                        var contentType = MimeTypesMap.GetMimeType(fileName);

                        var fileDetails = new FileStuff
                        {
                            contentType = contentType,
                            fileName = fileName,
                            fileLocation = image.Path
                        };

                        AddItemToFileslist(fileDetails);
                    }
                }
                else if (selected == AppResources.Document)
                {
                    // The document picker returns its own FileName and FilePath, which are used
                    // directly instead of being derived from a path.
                    var file1 = await Utility.PickFileAsync(true);

                    if (file1 != null)
                    {
                        var fileName = file1.FileName;
                        ImageSource imageSource = ImageSource.FromStream(() =>
                        {
                            return file1.GetStream();
                        });

                        var contentType = MimeTypesMap.GetMimeType(fileName);

                        var fileDetails = new FileStuff
                        {
                            contentType = contentType,
                            fileName = fileName,
                            fileLocation = file1.FilePath
                        };

                        AddItemToFileslist(fileDetails);
                    }
                }
            });
        }

        /// <summary>
        /// Asks for confirmation, then sends a DELETE for the item's posterId and id. The list and
        /// cache change only when Item2 reports success. On cancel or failure the list stays as it
        /// was.
        /// </summary>
        private async Task DeleteMessage(MessageConversationModel conversationModel)
        {
            if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(66, AppResources.CONFIRM_DELETION), AppResources.Amaze, AppResources.Yes, AppResources.Cancel))
            {
                var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/messaging/conversation/item/{conversationModel.posterId}/{conversationModel.id}", ApiType.Delete, typeof(string), null);

                if (response.Item2)
                {
                    MessageDescending.Remove(conversationModel);
                    // The toast is posted to the main thread, while the removal and cache rewrite
                    // run on the calling thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        ShowMessage(AppResources.MESSAGE_DELETED);
                    });
                    UpdateCacheResponse(DataHolder.Instance.User.id ?? -1, messageModel.destinationId, MessageDescending);
                }
            }
        }

        /// <summary>
        /// Serializes the whole collection and stores it under the key derived from the
        /// conversation URL. That is the same URL LoadConversationAsync requests, so a later
        /// cache-first load returns this list. The key uses the current user's id, or -1 when it is
        /// null, together with destinationId.
        /// </summary>
        protected void UpdateCacheResponse(int userId, int destinationId, ObservableCollection<MessageConversationModel> _data)
        {
            var json = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetMessageConversationUrl(DataHolder.Instance.User.id ?? -1, destinationId)), json);
        }

        #region Properties

        /// <summary>
        /// Computed from IsRefreshing, which is why the IsRefreshing setter also raises
        /// RefreshText.
        /// </summary>
        public string RefreshText
        {
            get
            {
                if (!IsRefreshing)
                {
                    return AppResources.PullDownToRefresh;
                }

                return AppResources.Loading;
            }
        }

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                _isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
                RaisePropertyChanged(() => RefreshText);
            }
        }


        private FileStuff _attachedFile;
        /// <summary>
        /// The setter derives AttachedFileName and IsFileAttached, which are plain auto-properties
        /// without notification. It then raises all four dependent properties, AttachmentHeight
        /// included, so the UI only sees them update through this setter. A null value resets the
        /// name to an empty string and the flag to false.
        /// </summary>
        public FileStuff AttachedFile
        {
            get
            {
                return _attachedFile;
            }
            set
            {
                _attachedFile = value;
                if (_attachedFile != null)
                {
                    AttachedFileName = _attachedFile.fileName;
                    IsFileAttached = true;
                }
                else
                {
                    AttachedFileName = "";
                    IsFileAttached = false;
                }

                RaisePropertyChanged(() => AttachedFile);
                RaisePropertyChanged(() => AttachedFileName);
                RaisePropertyChanged(() => IsFileAttached);
                RaisePropertyChanged(() => AttachmentHeight);
            }
        }

        public string AttachedFileName { get; set; } = "";
        public ICommand LinkClicked { get; set; }
        public ICommand OnSendCommand { get; set; }
        public ICommand AttachmentCommand { get; set; }
        public ICommand DeleteCommand { get; set; }
        public ICommand DeleteMessageCommand { get; set; }
        public ICommand RefreshList { get; set; }
        public bool IsFileAttached { get; set; }
        /// <summary>
        /// Read and changed only by RemoveFileslistItem.
        /// </summary>
        List<FileStuff> localFiles = new List<FileStuff>();
        private List<string> _fileslist = new List<string>();
        public List<string> Fileslist
        {
            get
            {
                return _fileslist;
            }
            set
            {
                // Clears the old list instance before replacing it, so anyone still holding the
                // previous reference sees it empty. RemoveFileslistItem passes a ToList copy, so
                // its contents survive this clear.
                _fileslist.Clear();
                _fileslist = value;
                RaisePropertyChanged(() => Fileslist);
            }
        }

        /// <summary>
        /// Gives the attachment row its height: 30 while a file is attached, 0 otherwise. For
        /// example, attaching a photo gives 30, and the reset after a successful upload brings it
        /// back to 0.
        /// </summary>
        public float AttachmentHeight
        {
            get
            {
                if (IsFileAttached)
                {
                    return 30;
                }

                return 0;
            }
        }

        void AddItemToFileslist(FileStuff item)
        {
            AttachedFile = item;
        }

        /// <summary>
        /// Removes the first localFiles entry whose fileName matches, then the matching string. It
        /// reassigns a copy so the setter raises a change, because a plain List does not notify
        /// bindings itself.
        /// </summary>
        public void RemoveFileslistItem(string item)
        {
            var removedItem = localFiles.Find(x => x.fileName == item);

            localFiles.Remove(removedItem);

            Fileslist.Remove(item);

            Fileslist = Fileslist.ToList();
        }

        /// <summary>
        /// An empty or null text stops the send with message 196, even when a file is attached.
        /// </summary>
        private async Task SendMessageAsync()
        {
            if (string.IsNullOrEmpty(TextToSend))
            {
                ShowMessage(StringResources.GetFormattedMsg(196, AppResources.ENTER_MESSAGE_TEXT));
                return;
            }
            ApiType type = ApiType.Put;

            // A list with exactly one item, such as the local first message from InitConversation,
            // sends a POST. A list with zero or two or more items sends a PUT.
            if (MessageDescending.Count == 1)
            {
                type = ApiType.Post;
            }

            // Both userProfileId and posterId are the current user's id, which becomes 0 when it
            // is null. destinationId comes from the loaded conversation.
            var createData = new BaseMessageConversationModel()
            {
                userProfileId = DataHolder.Instance.User.id.GetValueOrDefault(),
                destinationId = messageModel.destinationId,
                posterId = DataHolder.Instance.User.id.GetValueOrDefault(),
                posterType = "Member",
                conversationText = TextToSend
            };

            if (!IsFileAttached)
            {
                var json = JsonConvert.SerializeObject(createData);
                var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/messaging/conversation/{DataHolder.Instance.User.id}?appc=false&sms=false", type, typeof(MessageConversationModel), json);

                // On success the returned item goes to the top of the list and the cache is
                // rewritten. The text box is cleared whether or not the call succeeded.
                if (response.Item2)
                {
                    AddMessage((MessageConversationModel)response.Item1, true);
                }
                TextToSend = string.Empty;
            }
            else
            {
                await SendWithAttachment(createData, AttachedFile);
            }
        }

        /// <summary>
        /// Hands the current AttachedFile to SubmitMultiPart.
        /// </summary>
        private async Task SendWithAttachment(BaseMessageConversationModel data, FileStuff file)
        {
            await SubmitMultiPart(data, AttachedFile);
        }

        /// <summary>
        /// Builds a multipart body with the serialized DTO as a JSON part named "DTO" plus the
        /// file. It uses the same one-item POST rule as the plain send. Any exception, including
        /// failing to open the file, is swallowed, and in that case the text and attachment are
        /// left in place.
        /// </summary>
        private async Task SubmitMultiPart(BaseMessageConversationModel data, FileStuff file)
        {
            try
            {
                using (var formData = new MultipartFormDataContent())
                {
                    List<FileStream> fileStreams = new List<FileStream>();
                    List<StreamContent> contentStreams = new List<StreamContent>();

                    var jsonContent = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                    formData.Add(jsonContent, "DTO");

                    if (file != null)
                    {
                        var fileStream = new FileStream(file.fileLocation, FileMode.Open, FileAccess.Read);
                        var fileContent = new StreamContent(fileStream);
                        fileContent.Headers.ContentType = new MediaTypeHeaderValue(file.contentType);
                        // Both the form field name and the file name are set to the attachment's
                        // file name.
                        formData.Add(fileContent, file.fileName, file.fileName);
                        fileStreams.Add(fileStream);
                        contentStreams.Add(fileContent);
                    }

                    ApiType type = ApiType.Put;

                    if (MessageDescending.Count == 1)
                    {
                        type = ApiType.Post;
                    }

                    var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/messaging/conversation/attachments/{DataHolder.Instance.User.id}?appc=false&sms=false", type, typeof(MessageConversationModel), null, true, true, formData);

                    // The streams are disposed only after the awaited request, because the content
                    // reads from the file stream while it is being sent.
                    fileStreams.ForEach(s =>
                    {
                        s.Dispose();
                    });

                    contentStreams.ForEach(s =>
                    {
                        s.Dispose();
                    });

                    if (response.Item2)
                    {
                        AddMessage((MessageConversationModel)response.Item1, true);
                    }

                    // The attachment and text are cleared once the call returns, whether or not
                    // Item2 reports success.
                    AttachedFile = null;
                    TextToSend = string.Empty;
                }
            }
            catch (Exception)
            {
            }
        }

        private string _textToSend = "";
        public string TextToSend
        {
            get => _textToSend;
            set
            {
                _textToSend = value;
                RaisePropertyChanged(() => TextToSend);
            }
        }

        private bool _canAddAttachment = true;
        public bool CanAddAttachment
        {
            get => _canAddAttachment;
            set
            {
                _canAddAttachment = value;

                RaisePropertyChanged(() => CanAddAttachment);
            }
        }

        /// <summary>
        /// Filled from the conversation's title on every load that passes the same-id check.
        /// </summary>
        private string _coversationTitle = "";
        public string CoversationTitle
        {
            get => _coversationTitle;
            set
            {
                _coversationTitle = value;

                RaisePropertyChanged(() => CoversationTitle);
            }
        }

        /// <summary>
        /// The conversation currently loaded. It is null until the first LoadConversationAsync, and
        /// the send, delete, cache and ShowMessageInput code all depend on it.
        /// </summary>
        public MessageModel messageModel;
        /// <summary>
        /// Acts only when exactly one attachment exists; zero or several attachments do nothing
        /// beyond logging. It sets the URL on the ScaledWebViewModel instance from SimpleIoc before
        /// navigating, so the page finds it already set.
        /// </summary>
        public void OpenAttachment(MessageConversationModel item)
        {
            AmazeLogger.LogClick(MemberActions.ViewAttachment, ScreenName.Conversation);
            if (item.d_AttachmentList != null && item.d_AttachmentList.Count == 1)
            {
                var vm = SimpleIoc.Default.GetInstance<ScaledWebViewModel>();
                vm.Url = Utility.FormatAttachmentUrl(item.d_AttachmentList[0].value);
                vm.ShowTroubleView = true;
                _navigationService.GoTo(typeof(ScaledWebPage));
            }
        }

        public void OnAppearing()
        {
        }

        /// <summary>
        /// The right button opens the app menu. The back button clears the draft text and
        /// attachment before leaving, so they do not remain on this view model afterwards.
        /// </summary>
        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Conversation);
                (Application.Current as App).showMenu();
            });

            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.Conversation);
                AttachedFile = null;
                TextToSend = string.Empty;
                _navigationService.GoBack();
            });
        }

        /// <summary>
        /// Any non-null selection is reset to null straight away, so a tapped row does not stay
        /// selected. The nested assignment passes null and so does not recurse again.
        /// </summary>
        private MessageModel _selectedMessage;
        public MessageModel SelectedMessage
        {
            get => _selectedMessage;
            set
            {
                Set(ref _selectedMessage, value);
                if (value != null)
                {
                    SelectedMessage = null;
                }
            }
        }

        /// <summary>
        /// Marks the item as read on the local model only; no request is made here.
        /// </summary>
        public void OnMessageClicked(MessageConversationModel messageModel)
        {
            currentMessageModel = messageModel;
            if (!currentMessageModel.isRead)
            {
                currentMessageModel.isRead = true;
            }
        }

        private ObservableCollection<MessageConversationModel> _messageDescending = new ObservableCollection<MessageConversationModel>();
        /// <summary>
        /// The setter ignores null, so MessageDescending always holds a collection.
        /// </summary>
        public ObservableCollection<MessageConversationModel> MessageDescending
        {
            get
            {
                return _messageDescending;
            }
            set
            {
                if (value != null)
                {
                    _messageDescending = value;
                    RaisePropertyChanged(() => MessageDescending);
                }
            }
        }

        /// <summary>
        /// Inserting at index 0 keeps newest items first. The cache is rewritten only when
        /// updateCache is true, which the send paths request and InitConversation does not.
        /// </summary>
        private void AddMessage(MessageConversationModel message, bool updateCache = false)
        {
            MessageDescending.Insert(0, message);
            RaisePropertyChanged(() => MessageDescending);

            if (updateCache)
            {
                UpdateCacheResponse(DataHolder.Instance.User.id ?? -1, messageModel.destinationId, MessageDescending);
            }
        }

        /// <summary>
        /// A normal load returns early when the requested id matches the loaded one, so returning
        /// to the same conversation keeps its list. Any other normal load stores the model and
        /// title and clears the list before fetching.
        /// </summary>
        public async Task LoadConversationAsync(MessageModel messageModel, bool forceRefresh = false, bool loadFromCache = true)
        {
            if (!forceRefresh)
            {
                if (this.messageModel != null && this.messageModel.id == messageModel.id)
                {
                    return;
                }
            }
            this.messageModel = messageModel;
            CoversationTitle = messageModel.title;

            if (!forceRefresh)
            {
                MessageDescending.Clear();
            }

            // Staff-sent messages (no sender and senderId 0) are not fetched on a normal load; the
            // message itself becomes the first list item. A forced refresh still goes to the
            // server.
            if (!forceRefresh && messageModel != null && messageModel.sender == null && messageModel.senderId == 0)//sent by staff
            {
                InitConversation("AmazeStaff");
            }
            else
            {
                var url = URLManager.GetMessageConversationUrl(DataHolder.Instance.User.id ?? -1, messageModel.destinationId);

                // When loadFromCache is true, InvokeCacheFirst is used. The refresh command passes
                // false, so it goes straight to Invoke.
                var response = loadFromCache ? await ApiManager.InvokeCacheFirst(url, ApiType.Get, typeof(ObservableCollection<MessageConversationModel>), null, !forceRefresh, false) : await ApiManager.Invoke(url, ApiType.Get, typeof(ObservableCollection<MessageConversationModel>), null, !forceRefresh, false);

                if (response.Item2)
                {
                    // Replaces the whole collection on the main thread. The replacement is queued,
                    // so it can land after this method has returned.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        MessageDescending = (ObservableCollection<MessageConversationModel>)response.Item1;
                    });
                }
                else if (!forceRefresh)
                {
                    // On a failed normal load the body is compared with the JSON-quoted text,
                    // quotes included. A match shows the original message as the first item. A
                    // failed forced refresh leaves the current list untouched.
                    var responseStr = (string)response.Item1;

                    if (!string.IsNullOrEmpty(responseStr) && responseStr == "\"Conversation not found.\"")
                    {
                        InitConversation("AmazeStaff");
                    }
                }
            }
            RaisePropertyChanged(() => ShowMessageInput);
        }

        /// <summary>
        /// Builds a local item from the opened message, using its description as the text, its
        /// attachments and deliveredDate as the create time. posterId is still the current user,
        /// whatever posterType says. The item is not written to the cache.
        /// </summary>
        private void InitConversation(string posterType)
        {
            var firstMessage = new MessageConversationModel()
            {
                userProfileId = DataHolder.Instance.User.id.GetValueOrDefault(),
                destinationId = messageModel.destinationId,
                posterId = DataHolder.Instance.User.id.GetValueOrDefault(),
                posterType = posterType,
                conversationText = messageModel.description,
                d_AttachmentList = messageModel.d_AttachmentList,
                hasAttachments = messageModel.hasAttachments,
                createTime = messageModel.deliveredDate
            };
            AddMessage(firstMessage);
        }

        /// <summary>
        /// Uses the same staff-sent condition as the load, which is why LoadConversationAsync
        /// raises this property at its end after changing messageModel.
        /// </summary>
        public bool ShowMessageInput
        {
            get
            {
                if (messageModel != null && messageModel.sender == null && messageModel.senderId == 0)//sent by staff
                {
                    return false;
                }

                return true;
            }
        }

        #endregion
    }
}
