/*
 * Backs the providers screen for the logged-in member or a selected family member. The selected
 * tab decides whose providers are fetched into DataHolder.Instance.Providers, and the list height
 * is derived from the row count. A search form of first name, last name, city and state is trimmed
 * and validated, then copied into the container's ProviderSearchResultViewModel before navigating
 * to results. The state choice is kept as an index into DataHolder.Instance.States, from which the
 * state code and name are derived and pushed back into the page's picker. OnAppearing refreshes
 * the user, a persisted visit counter, providers and states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno;
using Velteno.Services;
using Velteno.Models;
using Velteno.Models.Providers;
using Velteno.Utils;
using Velteno.Views.Providers;
using Velteno.Models.FamilyMembers;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Velteno.Resx;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace Velteno.ViewModels
{
    public class MyProvidersViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;

        public ICommand ContactCommand { get; set; }
        public ICommand FindProviderExpandCommand { get; set; }
        public ICommand SearchCommand { get; set; }
        public ICommand ClearCommand { get; set; }
        public ICommand AddManualCommand { get; set; }
        public ICommand TabCommand { get; set; }
        private int _selectedTab;
        /// <summary>
        /// Display name of the selected state, shown by the view.
        /// </summary>
        private string _selectedItem { get; set; } = "";
        public int StateSelectedIndex
        {
            get
            {
                return _stateSelectedIndex;
            }

            set
            {
                _stateSelectedIndex = value;
                RaisePropertyChanged(() => StateSelectedIndex);
                // Index 0 means no state filter, so State becomes empty; any positive index reads
                // States directly and must be below States.Count.
                if (_stateSelectedIndex > 0)
                    State = DataHolder.Instance.States[_stateSelectedIndex].stateCode;
                else
                    State = "";
                // Syncs the name and the page picker only when the page is attached and the index
                // is in range; for example index 3 sets SelectedItem to States[3].stateName, moves
                // the picker to 3 and fires its change event.
                if (StateSelectedIndex >= 0 && StateSelectedIndex < DataHolder.Instance.States.Count && myProvidersPage != null)
                {
                    SelectedItem = DataHolder.Instance.States[StateSelectedIndex].stateName;
                    myProvidersPage.GetStatesPicker().SelectedIndex = StateSelectedIndex;
                    myProvidersPage.GetStatesPicker().FireSelectedIndexChanged();
                }
            }
        }

        public string SelectedItem
        {
            get { return _selectedItem; }

            set
            {
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        int _stateSelectedIndex;

        /// <summary>
        /// Maps a state code back to its index; with no match the index stays as it was, and with
        /// duplicate codes the last match wins.
        /// </summary>
        public void OnSearchStateSelected(object sender, string e)
        {
            AmazeLogger.LogClick(MemberActions.State, ScreenName.Providers);
            for (int i = 0; i < DataHolder.Instance.States.Count; i++)
            {
                if (e == DataHolder.Instance.States[i].stateCode)
                    StateSelectedIndex = i;
            }
        }

        /// <summary>
        /// Performs the same lookup and logging as OnSearchStateSelected.
        /// </summary>
        public void OnStateSelected(object sender, string e)
        {
            AmazeLogger.LogClick(MemberActions.State, ScreenName.Providers);
            for (int i = 0; i < DataHolder.Instance.States.Count; i++)
            {
                if (e == DataHolder.Instance.States[i].stateCode)
                    StateSelectedIndex = i;
            }
        }

        async Task LoadStates()
        {
            // Once a non-empty list is held, later calls return at once.
            if (DataHolder.Instance.States.Count > 0)
                return;

            var response = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/values/states", ApiType.Get, typeof(List<State>), null, true, true, null, this);
            if (response.Item2)
            {
                DataHolder.Instance.States = (List<State>)response.Item1;
                // Resetting to 0 clears State and syncs the picker with the new list.
                StateSelectedIndex = 0;
            }
        }

        public MyProvidersPage myProvidersPage { get; set; }

        async Task LoadProviders()
        {
            // A user without an id is requested with -1.
            var apiResponse = await ApiManager.InvokeCacheFirst(URLManager.GetProvidersUrl(User.id ?? -1), ApiType.Get, typeof(ObservableCollection<GetProvidersModel>), null, true, true, null, this);
            if (apiResponse.Item2)
            {
                DataHolder.Instance.Providers = (ObservableCollection<GetProvidersModel>)apiResponse.Item1;
                // ListHeight depends on the provider count, so it is raised after the list is
                // replaced.
                RaisePropertyChanged(() => ListHeight);
            }
        }
        /// <summary>
        /// Starts as the logged-in user; TabCommand and OnAppearing replace it through User.
        /// </summary>
        public FamilyMemberResponse _user = DataHolder.Instance.User;

        public MyProvidersViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();

            ContactCommand = new RelayCommand<GetProvidersModel>(Contact);
            SearchCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.LookupProvider, ScreenName.Providers);
                GoToSearch();
            });
            FindProviderExpandCommand = new RelayCommand(() =>
            {
                if (FindProviderExpand)
                    AmazeLogger.LogClick(MemberActions.Collapse, ScreenName.Providers);
                else
                    AmazeLogger.LogClick(MemberActions.Expand, ScreenName.Providers);
                FindProviderExpand = !FindProviderExpand;
            });
            ClearCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Clear, ScreenName.Providers);
                ClearData();
            });
            AddManualCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.AddManually, ScreenName.Providers);
                _navigationService.GoTo(typeof(AddManualProviderPage), false);
            });

            // Tab 0 is the logged-in user; any other tab indexes FamilyMembers by the tab number
            // itself. The list is emptied first so the previous user's providers disappear, and
            // LoadProviders runs without being awaited.
            TabCommand = new RelayCommand(() =>
            {
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.Providers);
                    User = DataHolder.Instance.User;
                }                
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.Providers);
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }
                    
                DataHolder.Instance.Providers.Clear();
                LoadProviders();
            });

            // Setting the tab raises IsEditable; on tab 0 that getter returns before reading User.
            SelectedTab = 0;
        }

        /// <summary>
        /// Resets the search panel by collapsing it and emptying its fields.
        /// </summary>
        public void ClearAndCollapse()
        {
            FindProviderExpand = false;
            ClearData();
        }

        public void ClearData()
        {
            FirstName = "";
            LastName = "";
            City = "";
            // Index 0 also clears State and resets the page picker.
            StateSelectedIndex = 0;
        }

        public void Contact(GetProvidersModel provider)
        {
            AmazeLogger.LogClick(MemberActions.ContactPhone, ScreenName.Providers);
            // Dials the first address's telephone number, so the provider needs npiInfo with at
            // least one address.
            var task = provider.npiInfo.addresses[0].telephone_number;
            Utility.Call(task);
        }

        public void OnAppearing()
        {
            // Re-reads the user for the current tab from DataHolder each time the page appears.
            if (SelectedTab == 0)
            {
                User = DataHolder.Instance.User;
            }
            else
            {
                User = DataHolder.Instance.FamilyMembers[SelectedTab];
            }

            // Counts appearances in persisted application properties: a missing entry starts at 1,
            // otherwise the count goes up by one, and the save is not awaited. ShowStatement is
            // raised because it depends on this count.
            Application.Current.Properties[Constants.MY_PROVIDER_COUNT] = Application.Current.Properties.ContainsKey(Constants.MY_PROVIDER_COUNT) ? (int)Application.Current.Properties[Constants.MY_PROVIDER_COUNT] + 1 : 1;
            Xamarin.Forms.Application.Current.SavePropertiesAsync();
            RaisePropertyChanged(() => ShowStatement);
            // Providers are fetched only when the shared list is empty, and states go through
            // LoadStates' own guard; neither call is awaited.
            if (DataHolder.Instance.Providers.Count == 0)
                LoadProviders();
            LoadStates();
        }

        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                (Application.Current as App).showMenu();
            });
            LeftViewImage = "ic_back.png";
            // Back navigation happens only while ShowLeftView is true; OnBackPressed applies the
            // same rule.
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                if (ShowLeftView)
                    _navigationService.GoBack(false);
            });
        }

        public void OnBackPressed()
        {
            if (ShowLeftView)
                _navigationService.GoBack(false);
        }

        public void OnItemClicked(GetProvidersModel provider)
        {
            AmazeLogger.LogClick(MemberActions.Providers, ScreenName.Providers);
            ProviderDetailViewModel detailVM = SimpleIoc.Default.GetInstance<ProviderDetailViewModel>();
            detailVM.ProviderModel = provider;
                // The detail title is the current user's first name followed by the sProvider
                // resource text.
                detailVM.Title = User.firstName + AppResources.sProvider;
                _navigationService.GoTo(typeof(ProviderResultPage), false);
        }

        private void TrimInputs()
        {
            FirstName = Utility.TrimInput(FirstName);
            LastName = Utility.TrimInput(LastName);
            City = Utility.TrimInput(City);
            State = Utility.TrimInput(State);
        }

        private void GoToSearch()
        {
            TrimInputs();
            // Rejects a search with every field empty, then one with only State filled, so at
            // least one of first name, last name or city is needed; for example, empty names and
            // city with a state set shows the state-only message and stays on the page.
            if (string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName) && string.IsNullOrEmpty(City) && string.IsNullOrEmpty(State))
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.ENTER_FIELD_PROVIDER_SEARCH));
                return;
            }
            if (!string.IsNullOrEmpty(State) && string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(LastName) && string.IsNullOrEmpty(City))
            {
                ShowMessage(StringResources.GetFormattedMsg(172, AppResources.PROVIDER_SEARCH_STATE_ONLY));
                return;
            }
            // Criteria are handed over by setting the container's ProviderSearchResultViewModel
            // before navigating; its title uses the current user's first name.
            ProviderSearchResultViewModel searchVM = SimpleIoc.Default.GetInstance<ProviderSearchResultViewModel>();
            searchVM.City = City;
            searchVM.FirstName = FirstName;
            searchVM.LastName = LastName;
            searchVM.State = State;
            searchVM.Title = AppResources.Select + " " + User.firstName + AppResources.sProvider;
            _navigationService.GoTo(typeof(ProviderSearchResultPage), false);
        }

        public int SelectedTab
        {
            get
            {
                return _selectedTab;
            }
            set
            {
                // IsEditable depends on the tab, so it is raised with it.
                _selectedTab = value;
                RaisePropertyChanged(() => IsEditable);
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        string _firstName;
        public string FirstName {
            get {
                return _firstName;
            }
            set {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        string _lastName;
        public string LastName {
            get {
                return _lastName;
            }
            set {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        string _city;
        public string City {
            get {
                return _city;
            }
            set {
                _city = value;
                RaisePropertyChanged(() => City);
            }
        }

        string _state;
        public string State {
            get {
                return _state;
            }
            set {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        bool _findProviderExpand;
        public bool FindProviderExpand {
            get {
                return _findProviderExpand;
            }
            set {
                _findProviderExpand = value;
                RaisePropertyChanged(() => FindProviderExpand);
            }
        }

        /// <summary>
        /// True when no count is stored yet and while the stored count is at most 4; for example
        /// counts 1 to 4 show the statement and 5 hides it.
        /// </summary>
        public bool ShowStatement => Application.Current.Properties.ContainsKey(Constants.MY_PROVIDER_COUNT) ?  (((int)Application.Current.Properties[Constants.MY_PROVIDER_COUNT] <= 4) ? true : false) : true;
        /// <summary>
        /// For example, three providers give 3 × Constants.ProviderCellHeight.
        /// </summary>
        public double ListHeight => (DataHolder.Instance.Providers.Count * Constants.ProviderCellHeight);

        public int FromAppointmentScreen { get; set; }
        public FamilyMemberResponse User {
            get {
                return _user;
            }
            set {
                _user = value;
                // IsEditable also depends on the user's privilege, so it is raised here too.
                RaisePropertyChanged(() => IsEditable);
                RaisePropertyChanged(() => User);
            }
        }

        public bool IsEditable
        {
            get
            {
                // Editable on the logged-in user's tab, or for a user whose assignedPrivilege is
                // STANDARD_Neutral; the tab check comes first, so User is not read on tab 0.
                if (SelectedTab == 0 || User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
