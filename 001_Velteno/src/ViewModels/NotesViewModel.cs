/*
 * Offers a menu of ways to add a note for a user and sends each choice to AddNotesPage. Each menu
 * entry is a Resource, and OnNoteClicked compares its Title with localized strings to pick the
 * action; the chosen title becomes AddNotesViewModel.PageTitle. Audio recording asks for
 * microphone permission and then storage permission, and navigates only when both are granted. The
 * menu's height is the entry count times a fixed row height.
 */
using Velteno.Models;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;
using Plugin.Permissions.Abstractions;
using Permission = Plugin.Permissions.Abstractions.Permission;
using GalaSoft.MvvmLight.Ioc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velteno.Views.Contact;
using Velteno.Models.FamilyMembers;
using GalaSoft.MvvmLight.Command;

namespace Velteno.ViewModels
{
    public class NotesViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// These five entries share one color. Their titles are what OnNoteClicked matches on, so
        /// changing a resource string changes which branch runs.
        /// </summary>
        private List<Resource> _notes { get; set; } =
            new List<Resource>
            {
                new Resource(AppResources.CreateANote, "ic_notes.png", Colors.LightBlueColor),
                new Resource( AppResources.RecordAudio, "ic_calendar_white.png", Colors.LightBlueColor),
                new Resource( AppResources.TakeAPhoto, "ic_checklist.png", Colors.LightBlueColor),
                new Resource( AppResources.RecordVideo, "ic_video_white.png", Colors.LightBlueColor),
                new Resource(AppResources.UploadFile, "ic_upload.png", Colors.LightBlueColor)
            };
        /// <summary>
        /// Defaults to the logged-in user at construction, and NotesListViewModel replaces it
        /// through User before opening this page.
        /// </summary>
        private FamilyMemberResponse _user { get; set; } = DataHolder.Instance.User;

        public NotesViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
        }

        private void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.AddNote);
                _navigationService.GoBack(false);
            });
        }

        public List<Resource> Notes
        {
            get { return _notes; }
            // ListHeight is notified as well because it is computed from the entry count.
            set { _notes = value;
                RaisePropertyChanged(() => ListHeight);
                RaisePropertyChanged(() => Notes);
            }
        }
        public void OnNoteClicked(Resource item)
        {
            // The add view model gets the user for every choice before branching; RecordAudio
            // fetches it again from SimpleIoc.Default to set PageTitle.
            AddNotesViewModel model = SimpleIoc.Default.GetInstance<AddNotesViewModel>();
            model.User = User;
            // The comparison is exact string equality with the localized title, and a title that
            // matches no branch shows a not-yet-available message.
            if (item.Title == AppResources.CreateANote)
            {
                AmazeLogger.LogClick(MemberActions.CreateANote, ScreenName.AddNote);
                model.PageTitle = item.Title;
                _navigationService.GoTo(typeof(AddNotesPage), false);
            }
            else if (item.Title == AppResources.TakeAPhoto)
            {
                AmazeLogger.LogClick(MemberActions.TakePhoto, ScreenName.AddNote);
                model.PageTitle = item.Title;
                _navigationService.GoTo(typeof(AddNotesPage), false);
            }
            else if (item.Title == AppResources.RecordAudio)
            {
                AmazeLogger.LogClick(MemberActions.RecordAudio, ScreenName.AddNote);
                // Audio takes its own path because it needs permissions before the page opens.
                RecordAudio(item);
            }
            else if (item.Title == AppResources.RecordVideo)
            {
                AmazeLogger.LogClick(MemberActions.RecordVideo, ScreenName.AddNote);
                model.PageTitle = item.Title;
                _navigationService.GoTo(typeof(AddNotesPage), false);
            }
            else if (item.Title == AppResources.UploadFile)
            {
                AmazeLogger.LogClick(MemberActions.UploadFile, ScreenName.AddNote);
                model.PageTitle = item.Title;
                _navigationService.GoTo(typeof(AddNotesPage), false);
            }
            else
            {
                ShowMessage(StringResources.GetFormattedMsg(117, AppResources.FeatureWillBeImplementedInFutureReleases));
            }
        }

        private async Task RecordAudio(Resource item)
        {
            AddNotesViewModel _model = SimpleIoc.Default.GetInstance<AddNotesViewModel>();
            // Storage is requested only after the microphone is granted, and each denial shows its
            // own message without navigating.
            if (await Utility.RequestPermission(Permission.Microphone, AppResources.MICROPHONE_PERMISSION_MSG, 184) == PermissionStatus.Granted)
            {
                if (await Utility.RequestPermission(Permission.Storage, AppResources.STORAGE_PERMISSION_MSG, 152) == PermissionStatus.Granted)
                {
                    _model.PageTitle = item.Title;
                    _navigationService.GoTo(typeof(AddNotesPage), false);
                }
                else
                {
                    ShowMessage(StringResources.GetFormattedMsg(163, AppResources.StoragePermissionRequired));
                }
            }
            else
            {
                ShowMessage(StringResources.GetFormattedMsg(118, AppResources.MicrophonePermissionRequired));
            }
        }

        /// <summary>
        /// Each row is 60 units tall, so the five default entries give a ListHeight of 300.
        /// </summary>
        private static double ListRowHeight = 60;
        public double ListHeight
        {
            get { return Notes.Count * ListRowHeight; }
        }

        public string FirstName { get; set; }
        public FamilyMemberResponse User
        {
            get { return _user; }
            set
            {
                _user = value;
                // FirstName becomes the possessive form, e.g. first name X gives X's, and only
                // FirstName is notified, not User.
                FirstName = _user.firstName + "'s";
                RaisePropertyChanged(() => FirstName);
            }
        }
    }
}
