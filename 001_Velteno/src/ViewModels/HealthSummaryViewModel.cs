/*
 * Backs the health summary screen, which shows a fixed nine-entry menu of record categories for
 * the person chosen in the tab strip. Tab 0 is the signed-in user, and other tabs index the family
 * member list. Assigning User starts a cache-first fetch of that person's health records into the
 * shared DataHolder, unless records for the selected tab are already there; _loadedTabData
 * remembers which tab they belong to. Tapping a menu entry fills a view model taken from the IoC
 * container and navigates to its page. Other commands share the summary by email and open the
 * survey.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Models.Providers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.HealthSummary;
using Velteno.Views.PAM;
using Velteno.Views.Providers;
using Xamarin.Essentials;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.ViewModels
{
    public class HealthSummaryViewModel : VeltenoViewModelBase
    {
        #region fields

        private readonly INavigationService _navigationService;
        private FamilyMemberResponse _user;
        private int _selectedTab;
        /// <summary>
        /// Fixed row height of the menu list; ListHeight multiplies it by the row count, so nine
        /// rows give 540.
        /// </summary>
        private static double _cellHeight = 60;
        /// <summary>
        /// Tab index whose records currently sit in DataHolder.HealthRecordModels; -1 means none,
        /// so the first User assignment always fetches.
        /// </summary>
        private int _loadedTabData = -1;
        /// <summary>
        /// Kept equal to SelectedTab == 0 by the SelectedTab setter.
        /// </summary>
        private bool _isLoggedInUser = true;

        #endregion fields

        #region commands

        public ICommand ItemClicked { get; set; }
        public ICommand PdfCommand { get; set; }
        public ICommand TabCommand { get; set; }
        public ICommand TakeSurveyCommand { get; set; }
        public ICommand ShareViaEmailCommand { get; set; }
        #endregion commands

        #region constructor

        /// <summary>
        /// Only the tab is set here; User is assigned later in OnAppearing or TabCommand, and that
        /// assignment is what starts the record fetch.
        /// </summary>
        public HealthSummaryViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            ItemClicked = new RelayCommand<HealthSummaryCellModel>(OnItemClicked);
            ShareViaEmailCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.ShareViaEmail, ScreenName.HealthSummary);
                await OnShareViaEmailClicked();
            });
            TakeSurveyCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Survey, ScreenName.HealthSummary);
                // The survey view model is a shared container instance, so it is switched to
                // non-modal before its page is pushed.
                SimpleIoc.Default.GetInstance<SurveyViewModel>().IsModal = false;
                _navigationService.GoTo(typeof(PAMPage), false);
            });
            // Reads SelectedTab, so the bound tab index must already hold the new value when the
            // command runs; the User setter then decides from that index whether to refetch.
            TabCommand = new RelayCommand(() =>
            {
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.HealthSummary);
                    User = DataHolder.Instance.User;
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.HealthSummary);
                    // Family members are indexed by the tab number itself, so tab 2 selects
                    // FamilyMembers[2].
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }
            });
            SelectedTab = 0;
        }

        /// <summary>
        /// Prompts for an address and, once it is valid and the device has network access, asks the
        /// server to email the selected person's summary to it. Cancelling the prompt ends the flow
        /// with nothing shown.
        /// </summary>
        private async Task OnShareViaEmailClicked()
        {
            var email = await UserDialogs.Instance.PromptAsync(AppResources.ShareHealthSummaryMessage,
                AppResources.SharehealthSummary, AppResources.Share, AppResources.Cancel, AppResources.EmailAddress, InputType.Email);
            if (email.Ok)
            {
                if (Utility.IsValidEmail(email.Value))
                {
                    if (Connectivity.NetworkAccess == NetworkAccess.None)
                    {
                        UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                        return;
                    }
                    //share health summary
                    var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/records/{User.id}/share/{email.Value}", ApiType.Get, typeof(string),null,true);
                    // Item2 is the call's success flag; on failure no message is shown from here.
                    // A successful call with a null or empty body still counts as not shared.
                    if (response.Item2)
                    {
                        if (response.Item1 == null || string.IsNullOrEmpty(response.Item1 as string))
                            ShowMessage(AppResources.HealthSummaryEmptyFailed);
                        else
                            ShowMessage(AppResources.HealthSummaryShared);
                    }
                }
                else
                {
                    await UserDialogs.Instance.AlertAsync(AppResources.InvalidEmailAddressForHealthSummary, AppResources.SharehealthSummary);
                    // Calls itself to prompt again, so the user loops until they enter a valid
                    // address or cancel.
                    await OnShareViaEmailClicked();
                }
            }
        }

        #endregion constructor

        /// <summary>
        /// Sets up the right-hand menu button and the PDF command, and hides the left view.
        /// </summary>
        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.HealthSummary);
                ((App) Application.Current).showMenu();
            });
            PdfCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.GeneratePDF, ScreenName.HealthSummary);
                GeneratePDF();
            });
            ShowLeftView = false;
        }

        /// <summary>
        /// Reassigns User from the current tab each time the page appears, which refetches records
        /// only if the cached ones belong to another tab or are empty.
        /// </summary>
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
            // Resources is rebuilt from AppResources on every read, so raising it makes the view
            // pick up the current label texts.
            RaisePropertyChanged(() => Resources);
        }

        /// <summary>
        /// Fetches records cache-first for the current User; a null id is sent as -1.
        /// </summary>
        private async Task LoadHealthData()
        {
            // Captured so that a response arriving after the user switched tabs is dropped instead
            // of overwriting the new person's records.
            var requestedUser = User;
            var response = await ApiManager.InvokeCacheFirst(URLManager.GetHealthSummaryUrl(User.id ?? -1),
                ApiType.Get,
                typeof(List<HealthRecordModel>), null, true, true, null, this);
            if (response.Item2 && ReferenceEquals(requestedUser, _user))
            {
                DataHolder.Instance.HealthRecordModels = (List<HealthRecordModel>) response.Item1;
                setLoadedDataIndex(User.id ?? -1);
            }
        }

        /// <summary>
        /// Maps a user id back to a tab index: 0 when it is the signed-in user, otherwise its
        /// position in FamilyMembers. If either source is null or no id matches, _loadedTabData
        /// keeps its old value. Example: an id found at FamilyMembers[3] stores 3.
        /// </summary>
        private void setLoadedDataIndex(int userId)
        {
            if (DataHolder.Instance.User != null && DataHolder.Instance.FamilyMembers != null)
            {
                if (DataHolder.Instance.User.id == userId)
                {
                    _loadedTabData = 0;
                    return;
                }
                for (var i = 0; i < DataHolder.Instance.FamilyMembers.Count; i++)
                {
                    if (DataHolder.Instance.FamilyMembers[i].id == userId)
                    {
                        _loadedTabData = i;
                        return;
                    }
                }
            }
        }

        #region properties

        /// <summary>
        /// A new list on every read; the third argument is the CellNumber that OnItemClicked
        /// switches on, 1 to 9.
        /// </summary>
        public List<HealthSummaryCellModel> Resources => new List<HealthSummaryCellModel>
        {
            new HealthSummaryCellModel(AppResources.MY_PROVIDERS, "ic_providers.png", 1),
            new HealthSummaryCellModel(AppResources.MEDICATIONS_AND_SUPPLEMENTS, "ic_meds.png", 2),
            new HealthSummaryCellModel(AppResources.ALLERGIES_CAPITAL, "ic_allergies.png", 3),
            new HealthSummaryCellModel(AppResources.SURGICAL_HISTORY, "ic_surgery.png", 4),
            new HealthSummaryCellModel(AppResources.MEDICAL_HISTORY, "ic_medical.png", 5),
            new HealthSummaryCellModel(AppResources.SOCIAL_HISTORY, "ic_social.png", 6),
            new HealthSummaryCellModel(AppResources.FAMILY_HISTORY, "ic_family.png", 7),
            new HealthSummaryCellModel(AppResources.IMMUNIZATION_HISTORY, "ic_imun.png", 8),
            new HealthSummaryCellModel(AppResources.Others, "ic_meds.png", 9),
        };

        public double ListHeight => Resources.Count * _cellHeight;

        public FamilyMemberResponse User
        {
            get => _user;
            set
            {
                _user = value;
               
                // Cached records are reused only when they are non-empty and were loaded for the
                // selected tab; otherwise they are cleared at once so the previous person's data
                // is not shown while the new fetch runs.
                if (!IsUserDataLoaded())
                {
                    DataHolder.Instance.HealthRecordModels.Clear();
                    LoadHealthData();
                }

                RaisePropertyChanged(() => User);
            }
        }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                _selectedTab = value;
                IsLoggedInUser = (value == 0);
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        /// <summary>
        /// Example: records loaded for tab 0 leave _loadedTabData at 0, so with SelectedTab now 2
        /// this returns false. An empty list also returns false, so a person with no records is
        /// fetched again on every assignment.
        /// </summary>
        private bool IsUserDataLoaded()
        {
            if (DataHolder.Instance.HealthRecordModels.Count > 0 && _loadedTabData == SelectedTab)
            {
                return true;
            }

            return false;
        }

        public bool IsLoggedInUser
        {
            get => _isLoggedInUser;
            set
            {
                _isLoggedInUser = value;
                RaisePropertyChanged(() => IsLoggedInUser);
            }
        }
        #endregion properties

        #region API calls

        /// <summary>
        /// Dispatches on the cell number. Most categories share one HealthRecordViewModel from the
        /// container and differ only in RecordType, which is set before PopulateData. Medical
        /// history has its own view model, and social and family history share one that is told
        /// apart by RecordType. A number outside 1 to 9 does nothing.
        /// </summary>
        public async void OnItemClicked(HealthSummaryCellModel item)
        {
            var viewModel = SimpleIoc.Default.GetInstance<HealthRecordViewModel>();
            switch (item.CellNumber)
            {
                case 1:
                    AmazeLogger.LogClick(MemberActions.Providers, ScreenName.HealthSummary);
                    // Providers are awaited first so that DataHolder.Providers holds this person's
                    // list before the providers page opens.
                    await LoadProviders();
                    var providerEdit = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
                    providerEdit.ShowLeftView = true;
                    providerEdit.FindProviderExpand = false;
                    // The providers page gets the same person and tab, so it opens on the same
                    // family member.
                    providerEdit.User = User;
                    providerEdit.FromAppointmentScreen = 0;
                    providerEdit.SelectedTab = SelectedTab;
                    _navigationService.GoTo(typeof(MyProvidersPage), false);
                    break;
                case 2:
                    AmazeLogger.LogClick(MemberActions.MedicationsAndSupplements, ScreenName.HealthSummary);
                    viewModel.RecordType = AppResources.Medications_Neutral;
                    viewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthRecordPage), false);
                    break;
                case 3:
                    AmazeLogger.LogClick(MemberActions.Allergies, ScreenName.HealthSummary);
                    viewModel.RecordType = AppResources.Allergies_Neutral;
                    viewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthRecordPage), false);
                    break;
                case 4:
                    AmazeLogger.LogClick(MemberActions.SurgicalHistory, ScreenName.HealthSummary);
                    viewModel.RecordType = AppResources.Procedures_Neutral;
                    viewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthRecordPage), false);
                    break;
                case 5:
                    AmazeLogger.LogClick(MemberActions.MedicalHistory, ScreenName.HealthSummary);
                    var medicalViewModel = SimpleIoc.Default.GetInstance<HealthMedicalHistoryViewModel>();
                    medicalViewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthMedicalHistoryPage), false);
                    break;
                case 6:
                    AmazeLogger.LogClick(MemberActions.SocialHistory, ScreenName.HealthSummary);
                    var socialViewModel = SimpleIoc.Default.GetInstance<HealthFamilySocialViewModel>();
                    socialViewModel.RecordType = AppResources.SocialHistory_Neutral;
                    socialViewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthFamilySocialPage), false);
                    break;
                case 7:
                    AmazeLogger.LogClick(MemberActions.FamilyHistory, ScreenName.HealthSummary);
                    var familyViewModel = SimpleIoc.Default.GetInstance<HealthFamilySocialViewModel>();
                    familyViewModel.RecordType = AppResources.FamilyHistory_Neutral;
                    familyViewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthFamilySocialPage), false);
                    break;
                case 8:
                    AmazeLogger.LogClick(MemberActions.ImmunizationHistory, ScreenName.HealthSummary);
                    viewModel.RecordType = AppResources.Immunizations_Neutral;
                    viewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthRecordPage), false);
                    break;
                case 9:
                    AmazeLogger.LogClick(MemberActions.Other, ScreenName.HealthSummary);
                    viewModel.RecordType = AppResources.Others_Neutral;
                    viewModel.PopulateData(User);
                    _navigationService.GoTo(typeof(HealthRecordPage), false);
                    break;
            }
        }

        private void GeneratePDF()
        {
        }

        /// <summary>
        /// Cache-first fetch of the person's providers; on a failed call DataHolder.Providers keeps
        /// whatever it held before.
        /// </summary>
        private async Task LoadProviders()
        {
            var response = await ApiManager.InvokeCacheFirst(
                $"{Constants.BASE_URL}/mazapi/v1/members/providers/{User.id}",
                ApiType.Get, typeof(ObservableCollection<GetProvidersModel>), null, true, true, null, this);
            if (response.Item2)
            {
                DataHolder.Instance.Providers = (ObservableCollection<GetProvidersModel>) response.Item1;
            }
        }
        #endregion API calls
    }
}
