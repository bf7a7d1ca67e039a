/*
 * Lists the notes of either the logged-in user or a selected family member, and offers a text
 * search over note bodies. SelectedTab picks the user: tab 0 maps to DataHolder.Instance.User, and
 * any other value indexes DataHolder.Instance.FamilyMembers. TabCommand always reloads notes after
 * switching user, while OnAppearing reloads only when IsNotesLoaded is false. Each load fills
 * NotesList and then copies it into an unfiltered backing list and into Items, and PerformSearch
 * swaps Items between that full copy and a filtered one. Selecting a note hands it and the user to
 * NotesDetailViewModel, and adding a note goes through NotesViewModel.
 */
using System;
using Velteno.Models;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using System.Linq;
using Velteno.Views.Records;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Velteno.Models.FamilyMembers;
using GalaSoft.MvvmLight.Command;

namespace Velteno.ViewModels
{
    public class NotesListViewModel : VeltenoViewModelBase
    {

        private readonly INavigationService _navigationService;
        private FamilyMemberResponse _user;
        private int _selectedTab;
        private bool _isLoggedInUser;
        /// <summary>
        /// NotesDetailViewModel reaches this list through SimpleIoc.Default, removes a deleted note
        /// from it and writes it back to the cache.
        /// </summary>
        public ObservableCollection<MemberNoteModel> NotesList = new ObservableCollection<MemberNoteModel>();

        public NotesListViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            // Search only filters notes that are already loaded and makes no request.
            SearchCommand = new Command(PerformSearch);
            AddNotesCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Add, ScreenName.NotesPersonal);
                // Without notes permission the alert is shown and the add menu is not opened.
                if (!DataHolder.Instance.amazeActions.Notes)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageNotes)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                NotesViewModel model = SimpleIoc.Default.GetInstance<NotesViewModel>();
                model.User = User;
                _navigationService.GoTo(typeof(NotesPage), false);
            });
            TabCommand = new RelayCommand(async () =>
            {
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.NotesPersonal);
                    User = DataHolder.Instance.User;
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.NotesPersonal);
                    // The tab index is used directly as the FamilyMembers index, so tab 2 shows
                    // FamilyMembers[2]; the list needs an entry at every selectable tab position.
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }
                await LoadNotesData();
            });
            // Setting tab 0 also sets IsLoggedInUser to true, so the page starts on the logged-in
            // user.
            SelectedTab = 0;
            InitActionBar();
        }

        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowRightImage = false;
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.NotesPersonal);
                _navigationService.GoBack(false);
            });
        }

        /// <summary>
        /// The note is set before the user, and the detail's User setter computes that page's own
        /// IsEditable from the user.
        /// </summary>
        public void OnItemSelected(MemberNoteModel item)
        {
            AmazeLogger.LogClick(MemberActions.Note, ScreenName.NotesPersonal);
            NotesDetailViewModel model = SimpleIoc.Default.GetInstance<NotesDetailViewModel>();
            model.memberNoteModel = item;
            model.User = User;
            _navigationService.GoTo(typeof(NotesDetailPage), false);
        }

        public FamilyMemberResponse User
        {
            get { return _user; }
            set { _user = value;
                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => IsEditable);
            }
        }
        public int SelectedTab { get { return _selectedTab; }
            set {
                _selectedTab = value;
                // IsLoggedInUser follows the tab, and its setter in turn notifies IsEditable.
                IsLoggedInUser = value == 0;
                RaisePropertyChanged(() => SelectedTab);
            } }

        public bool IsEditable {
            get {
                // With no user yet, only the logged-in tab is editable. Otherwise a family member
                // with STANDARD_Neutral privilege is editable too.
                if(User != null)
                    return IsLoggedInUser || User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral;
                return IsLoggedInUser;
            }
        }
        public bool IsLoggedInUser { get { return _isLoggedInUser; }
            set { _isLoggedInUser = value;
                RaisePropertyChanged(() => IsLoggedInUser);
                RaisePropertyChanged(() => IsEditable);
            } }
        /// <summary>
        /// This flag is cleared after a failed load and by NotesDetailViewModel after a delete, and
        /// either case makes the next OnAppearing reload.
        /// </summary>
        public bool IsNotesLoaded { get; set; }
        public void OnAppearing()
        {
            if (SelectedTab == 0)
            {
                User = DataHolder.Instance.User;
            }
            else
            {
                User = DataHolder.Instance.FamilyMembers[SelectedTab];
            }

            if (!IsNotesLoaded)
            {
                LoadNotesData();
            }
        }
        private async Task LoadNotesData()
        {
            // This is a cache-first GET on the current user's notes URL, with -1 used when the id
            // is null. Item1 holds the deserialized collection and Item2 the success flag.
            var data = await ApiManager.InvokeCacheFirst(URLManager.GetNotesUrl(User.id ?? -1), ApiType.Get, typeof(ObservableCollection<MemberNoteModel>), null, true, true, null, this);

            if (data.Item2)
            {
                // On success the old notes are cleared; a null Item1 leaves the list empty,
                // otherwise the returned collection replaces it.
                NotesList.Clear();
                if (data.Item1 != null)
                {
                    NotesList = (ObservableCollection<MemberNoteModel>)data.Item1;
                }
                // Both Items and the unfiltered copy are rebuilt, so any search filter in place
                // before the reload is dropped.
                FillDataInLists();
                IsNotesLoaded = true;
            }
            else
            {
                // A failed load keeps the previous notes shown, and the flag makes the next
                // appearance try again.
                IsNotesLoaded = false;
            }
        }

        public ICommand SearchCommand { get; private set; }
        public ICommand AddNotesCommand { get; set; }
        public ICommand TabCommand { get; set; }
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged(() => SearchText);
            }
        }
        public ObservableCollection<MemberNoteModel> Items
        {
            get { return _Items; }
            set
            {
                _Items = value;
                RaisePropertyChanged(() => Items);
            }
        }
        private void FillDataInLists()
        {
            // These are two separate copies, so Items can be swapped for a filtered list while
            // _ItemsUnfiltered keeps the full set to restore.
            _ItemsUnfiltered = new ObservableCollection<MemberNoteModel>(NotesList);
            Items = new ObservableCollection<MemberNoteModel>(NotesList);
        }
        public void PerformSearch()
        {
            AmazeLogger.LogClick(MemberActions.Search, ScreenName.NotesPersonal);
            // Blank or whitespace-only text restores the full list.
            if (String.IsNullOrWhiteSpace(_searchText))
            {
                Items = _ItemsUnfiltered;
            }
            else
            {
                // The match is a case-insensitive substring test on body that skips null entries,
                // e.g. the search milk matches the body Buy Milk.
                _ItemsFiltered = new ObservableCollection<MemberNoteModel>(_ItemsUnfiltered.Where(i => i != null && i.body.ToLower().Contains(_searchText.ToLower())));
                Items = _ItemsFiltered;
            }
        }

        private ObservableCollection<MemberNoteModel> _Items;
        private ObservableCollection<MemberNoteModel> _ItemsFiltered;
        private ObservableCollection<MemberNoteModel> _ItemsUnfiltered;

        private string _searchText;

    }
}
