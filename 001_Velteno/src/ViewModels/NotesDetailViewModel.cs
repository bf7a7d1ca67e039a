/*
 * Shows one member note and lets the user edit it, delete it or open its attachments. A caller
 * such as the notes list sets memberNoteModel and User before navigating here, and those setters
 * raise the notifications behind HasAttachments, ListHeight, FirstName and IsEditable. Edit and
 * delete both check DataHolder.Instance.amazeActions.Notes first and show an alert instead when it
 * is false. A confirmed delete calls the API, removes the note from the NotesListViewModel held in
 * SimpleIoc.Default, rewrites that list's cached response and goes back. Tapping an attachment
 * either downloads it after a storage permission check or opens it in the scaled web view.
 */
using System;
using Velteno.Models;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Views.General;
using Velteno.Views.Records;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Velteno.Models.FamilyMembers;
using GalaSoft.MvvmLight.Command;

namespace Velteno.ViewModels
{
    public class NotesDetailViewModel : VeltenoViewModelBase
    {

        private readonly INavigationService _navigationService;
        public ICommand DeleteClicked { get; set; }
        public ICommand EditClicked { get; set; }
        /// <summary>
        /// Starts as DataHolder.Instance.User, read when the view model is constructed; the User
        /// setter replaces it and recomputes FirstName and IsEditable.
        /// </summary>
        private FamilyMemberResponse _user { get; set; } = DataHolder.Instance.User;

        public NotesDetailViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            DeleteClicked = new RelayCommand(async () => {
                AmazeLogger.LogClick(MemberActions.Delete, ScreenName.NoteDetail);
                // When notes actions are not allowed the command ends after the alert, so no
                // confirmation dialog or request happens.
                if (!DataHolder.Instance.amazeActions.Notes)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageNotes)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                await DeleteNote();
            });
            EditClicked = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Edit, ScreenName.NoteDetail);
                if (!DataHolder.Instance.amazeActions.Notes)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageNotes)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                EditNote(); });
            InitActionBar();
        }

        private void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.NoteDetail);
                _navigationService.GoBack(false);
            });
        }

        private void EditNote()
        {
            // The edit view model is taken from SimpleIoc.Default and filled with this note and
            // user before navigating, so the edit page binds to them.
            EditNotesViewModel model = SimpleIoc.Default.GetInstance<EditNotesViewModel>();
            model.memberNoteModel = memberNoteModel;
            model.User = User;
            _navigationService.GoTo(typeof(NotesEditPage), false);
        }

        private async Task DeleteNote()
        {
            bool answer = await UserDialogs.Instance.ConfirmAsync(
            StringResources.GetFormattedMsg(66, AppResources.CONFIRM_DELETION), AppResources.Amaze, AppResources.Yes,
            AppResources.Cancel);

            if (answer)
            {
                // The user id comes before the note id in the path, e.g. user 12 and note 345 give
                // BASE_URL/mazapi/v1/members/note/12/345. Item2 of the result is the success flag;
                // if it is false nothing local changes and the page stays open.
                var server_response = await ApiManager.Invoke(string.Format("{0}/mazapi/v1/members/note/{1}/{2}", Constants.BASE_URL, User.id, memberNoteModel.id), ApiType.Delete, typeof(string));
                if (server_response.Item2)
                {
                    NotesListViewModel model = SimpleIoc.Default.GetInstance<NotesListViewModel>();
                    model.NotesList.Remove(memberNoteModel);
                    // Clearing this flag makes the list's OnAppearing reload the notes when the
                    // list page is shown again.
                    model.IsNotesLoaded = false;
                    // A null user id falls back to -1, the same fallback LoadNotesData uses, so
                    // the cache key matches the URL the list loads from.
                    UpdateCacheResponse(User.id ?? -1, model.NotesList);
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(181, AppResources.NOTE_DELETED_1), AppResources.Amaze, AppResources.Okay);
                    _navigationService.GoBack(false);
                }
            }
        }

        /// <summary>
        /// Serializes the remaining notes and stores them under the cache key of that user's notes
        /// URL, so a later cache-first load returns the list without the deleted note.
        /// </summary>
        protected void UpdateCacheResponse(int userId, ObservableCollection<MemberNoteModel> _data)
        {
            string value = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetNotesUrl(userId)), value);
        }

        /// <summary>
        /// The setter also notifies HasAttachments, and ListHeight only when attachments exist.
        /// Both getters read memberNoteModel, so it has to be set before they are bound.
        /// </summary>
        public MemberNoteModel memberNoteModel
        {
            get { return _memberNoteModel; }
            set
            {
                _memberNoteModel = value;
                RaisePropertyChanged(() => memberNoteModel);
                RaisePropertyChanged(() => HasAttachments);
                if (HasAttachments)
                {
                    RaisePropertyChanged(() => ListHeight);
                }
            }
        }
        public float ListHeight
        {
            get
            {
                if (memberNoteModel.d_AttachmentList != null)
                {
                    // Each attachment row is 40 units tall, so three attachments give a height of
                    // 120; a null list gives 0.
                    return memberNoteModel.d_AttachmentList.Count * 40;
                }
                return 0;
            }
        }
        public bool HasAttachments
        {
            get
            {
                if (memberNoteModel.d_AttachmentList != null && memberNoteModel.d_AttachmentList.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public async Task OnItemSelectedAsync(DocumentLink item)
        {
            // The dialog's OK button is Download and its cancel button is View, so a false result
            // opens the attachment in the web view instead of doing nothing.
            if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(190, AppResources.DOWNLOAD_CONFIRMATION), AppResources.Amaze, AppResources.Download, AppResources.View))
            {
                if (await Utility.RequestPermission(Plugin.Permissions.Abstractions.Permission.Storage, AppResources.STORAGE_PERMISSION_MSG, 152) == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    Utility.DownloadImage(item.value);
                }
                else
                {
                    ShowMessage(StringResources.GetFormattedMsg(163, AppResources.StoragePermissionRequired));
                }
            }
            else
            {
                ScaledWebViewModel model = SimpleIoc.Default.GetInstance<ScaledWebViewModel>();
                model.Url = Utility.FormatAttachmentUrl(item.value);
                model.ShowTroubleView = true;
                _navigationService.GoTo(typeof(ScaledWebPage), false);
            }
        }

        public string FirstName { get; set; }
        public FamilyMemberResponse User
        {
            get { return _user; }
            set
            {
                _user = value;
                // Builds the possessive label, e.g. first name X becomes X's.
                FirstName = _user.firstName + "'s";
                // Editing is allowed when the shown user's loginId equals the logged-in email, or
                // when the user has the STANDARD_Neutral privilege.
                IsEditable = (_user.loginId == DataHolder.Instance.LoginEmail || _user.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral);
                RaisePropertyChanged(() => FirstName);
                RaisePropertyChanged(() => IsEditable);
            }
        }
        public bool IsEditable { get; private set; }

        private MemberNoteModel _memberNoteModel;
    }
}
