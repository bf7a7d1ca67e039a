/*
 * Backs the insurance claims list. For the person chosen in the tab strip it looks up their
 * primary provider, then queries a claims-status service on a worker thread and exposes the result
 * as ClaimsData and SelectedClaim. A load runs as a chain: LoadUserData sets _flag,
 * LoadPrimaryProvider stores the provider in DataHolder, LoadClaimsData runs GetPokitDokClaims in
 * the background, and ProcessClaimsData handles the result on the UI thread. While _flag is set,
 * further load requests return at once. Tapping a claim stores it with its index and opens the
 * detail page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Models.PokitDok;
using Velteno.Models.Providers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Insurance;
using Velteno.Views.Providers;
using Newtonsoft.Json;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.ViewModels
{
    public class InsuranceClaimsViewModel : VeltenoViewModelBase
    {
        #region fields
        private readonly INavigationService _navigationService;
        private ClaimsStatusResponse _claimsResponse;
        /// <summary>
        /// Set while a load is in progress; each end of the load chain clears it so the next
        /// request can start.
        /// </summary>
        private volatile bool _flag;
        private FamilyMemberResponse _user;
        private int _selectedTab;
        /// <summary>
        /// Index into ClaimsData.Claims of the claim shown in detail; TabCommand resets it to 0.
        /// </summary>
        private int _selectedClaimIndex;

        #endregion fields

        #region commands

        public ICommand ClaimDetailCommand { get; set; }
        public ICommand TabCommand { get; set; }
        public ICommand SelectedClaimCommand { get; set; }
        public ICommand ItemClicked { get; set; }
        #endregion commands

        public string FirstName { get; set; }

        /// <summary>
        /// Setting it notifies ClaimsData rather than NetworkState, so bindings on the claims
        /// re-read them; ClaimsResponse sets it true after each stored result.
        /// </summary>
        public bool NetworkState
        {
            get => _networkState;
            set
            {
                _networkState = value;
                RaisePropertyChanged(() => ClaimsData);
            }
        }
        /// <summary>
        /// Wraps the raw response in a new ClaimsStatus, so ClaimsData is replaced rather than
        /// updated on every assignment.
        /// </summary>
        public ClaimsStatusResponse ClaimsResponse
        {
            get => _claimsResponse;
            set
            {
                _claimsResponse = value;
                ClaimsData = new ClaimsStatus(value);
                RaisePropertyChanged(() => ClaimsResponse);
                RaisePropertyChanged(() => ClaimsData);
                NetworkState = true;
            }
        }

        /// <summary>
        /// Starts a load without calling ValidateUser, unlike TabCommand; if a load is already
        /// running it returns at once.
        /// </summary>
        public void OnAppearing()
        {
            LoadUserData();
        }

        private async Task LoadUserData()
        {
            if (_flag)
                return;
            _flag = true;
            // Cleared only when a load starts: the tab strip runs its command twice for one tap,
            // and the claims worker of the first run reads the provider.
            DataHolder.Instance.PrimaryProvider = null;

            await LoadPrimaryProvider();
        }

        /// <summary>
        /// There are three outcomes. A non-empty list makes its first entry the primary provider
        /// and starts the claims call, with _flag still set. An empty or null list clears the flag,
        /// blanks the claims and offers to open the providers page. A failed call only clears the
        /// flag.
        /// </summary>
        private async Task LoadPrimaryProvider()
        {
            var response =
                await ApiManager.InvokeCacheFirst($"{Constants.BASE_URL}/mazapi/v1/members/providers/primary/{User.id}",
                    ApiType.Get,
                    typeof(List<GetProvidersModel>), null, true, true, null, this);
            if (response.Item2)
            {
                var providers = (List<GetProvidersModel>)response.Item1;
                if (providers != null && providers.Count > 0)
                {
                    DataHolder.Instance.PrimaryProvider = providers[0];
                    LoadClaimsData();
                }
                else
                {
                    _flag = false;
                    ClaimsData = new ClaimsStatus();
                    RaisePropertyChanged(() => ClaimsData);
                    if (await UserDialogs.Instance.ConfirmAsync(
                        StringResources.GetFormattedMsg(114, Constants.AddPrimaryProviderText),
                        AppResources.Amaze,
                        AppResources.AddPrimaryProvider,
                        AppResources.Cancel))
                    {
                        ShowMyProviderPage();
                    }
                }
            }
            else
            {
                _flag = false;
            }
        }

        /// <summary>
        /// Hands the current person and tab to the shared providers view model before navigating,
        /// so that page opens on the same family member.
        /// </summary>
        public void ShowMyProviderPage()
        {
            var editProfileModel = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
            editProfileModel.ShowLeftView = true;
            editProfileModel.FindProviderExpand = false;
            editProfileModel.User = User;
            editProfileModel.FromAppointmentScreen = 0;
            editProfileModel.SelectedTab = SelectedTab;
            _navigationService.GoTo(typeof(MyProvidersPage), false);
        }

        /// <summary>
        /// The network call runs on a worker thread, while IsBusy and all result handling are
        /// marshalled to the main thread, so ProcessClaimsData always updates bindings there.
        /// </summary>
        private void LoadClaimsData()
        {
            Device.BeginInvokeOnMainThread(() => { IsBusy = true; });
            Task.Run(() => { return GetPokitDokClaims(); }).ContinueWith((input) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsBusy = false;
                    // A failed or empty claims call ends the load with the generic retry message.
                    if (input.IsFaulted || input.Result == null)
                    {
                        _flag = false;
                        ShowMessage(StringResources.GetFormattedMsg(115, AppResources.UnknownErrorCheckProfileRetryMsg));
                        return;
                    }
                    ProcessClaimsData(input.Result);
                });
            });
        }

        private void ProcessClaimsData(ClaimsStatusResponse data)
        {
            // Cleared first so the next load can start whatever this result turns out to be.
            _flag = false;
            if (data.data != null)
            {
                ClaimsResponse = data;
                // Reuses the remembered index; after a tab change it is 0, which picks the first
                // claim, and an empty list gives null.
                SelectedClaim = ClaimsData.Claims.Count > 0 ? ClaimsData.Claims[SelectedClaimIndex] : null;
            }
            else
            {
                var message = StringResources.GetFormattedMsg(115, AppResources.UnknownErrorCheckProfileRetryMsg);
                // The reject path reads through nested lists; if any part is missing or empty, the
                // exception is swallowed and the generic retry message stays. Example: rejectData
                // with an empty providers list keeps the generic message.
                try
                {
                    message = StringResources.GetFormattedMsg(116, data.rejectData.providers[0].statuses[0].status_category);
                }
                catch (Exception)
                {

                }

                ShowMessage(message);
            }
        }

        /// <summary>
        /// Birth date as four-digit year, month and day joined by dashes, the form sent in the
        /// claims request, or n/a when the person has none.
        /// </summary>
        public string DoBStringDash => User.dateOfBirth == null ? "n/a" : User.dateOfBirth?.ToString("yyyy-MM-dd");

        /// <summary>
        /// Builds the request from the person's plan id, insurer id, names and birth date, plus the
        /// primary provider's names and npi value, so DataHolder.Instance.PrimaryProvider must be
        /// set before this runs.
        /// </summary>
        private ClaimsStatusResponse GetPokitDokClaims()
        {
            pokitdokcsharp.ResponseData res = ((App)Application.Current).getPokitDokClient().claimsStatus(
                new Dictionary<string, object>()
                {
                    {"patient", new Dictionary<string, object>()
                    {
                        {"id", User.UserInsurancePlanId},
                        {"birth_date", DoBStringDash},
                        {"first_name", User.firstName},
                        {"last_name", User.lastName},
                    }},
                    {"provider",  new Dictionary<string, object>()
                    {
                        {"first_name", DataHolder.Instance.PrimaryProvider.firstName},
                        {"last_name", DataHolder.Instance.PrimaryProvider.lastName},
                        {"npi", DataHolder.Instance.PrimaryProvider.npi}
                    }},
                    {"trading_partner_id", User.UserInsuranceCompanyId},
                    {"service_date", "2019-04-25"}
                });
            ClaimsStatusResponse data;
            // A body containing this phrase is parsed as a reject response and repackaged with
            // data null, which sends ProcessClaimsData down its failure path; any other body is
            // parsed as a normal claims response.
            if (res.body.Contains("Data Search Unsuccessful"))
            {
                ClaimsRejectResponse serialized = JsonConvert.DeserializeObject<ClaimsRejectResponse>(res.body);
                data = new ClaimsStatusResponse { meta = serialized.meta, rejectData = serialized.data, data = null };
            }
            else
            {
                data = JsonConvert.DeserializeObject<ClaimsStatusResponse>(res.body);
            }

            return data;
        }

        public InsuranceClaimsViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            // Switches the person, resets the claim index to 0, and starts a load only when the
            // person's insurance details pass ValidateUser.
            TabCommand = new RelayCommand(() =>
            {
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.ClaimsList);
                    User = DataHolder.Instance.User;
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.ClaimsList);
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }
                SelectedClaimIndex = 0;
                LoadUserDataFromPokitdok();
            });
            SelectedClaimCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.ClaimDetail, ScreenName.ClaimsList);
                // Uses the current SelectedClaimIndex, which must lie within ClaimsData.Claims.
                SelectedClaim = ClaimsData.Claims[SelectedClaimIndex];
            });
            SelectedClaimIndex = 0;
            SelectedTab = 0;
            ItemClicked = new RelayCommand<Claim>(OnItemClicked);
        }

        private async Task LoadUserDataFromPokitdok()
        {
            if (ValidateUser())
            {
                await LoadUserData();
            }
        }

        /// <summary>
        /// Shows one message for the first missing item, checking the member plan id first and then
        /// the insurer name or id; returns true only when all three are present.
        /// </summary>
        private bool ValidateUser()
        {
            if (string.IsNullOrEmpty(User.UserInsurancePlanId))
            {
                ShowMessage(AppResources.InsuranceMemberIdMissingMsg);
            }
            else if (string.IsNullOrEmpty(User.UserInsuranceCompanyName) ||
                     string.IsNullOrEmpty(User.UserInsuranceCompanyId))
            {
                ShowMessage(AppResources.InsuranceCompanyMissingMsg);
            }
            else
                return true;

            return false;
        }

        public void OnItemClicked(Claim item)
        {
            AmazeLogger.LogClick(MemberActions.ClaimDetail, ScreenName.ClaimsList);
            SelectedClaim = item;
            // IndexOf returns -1 if the item is not in the current claims list.
            SelectedClaimIndex = ClaimsData.Claims.IndexOf(item);
            _navigationService.GoTo(typeof(ClaimDetailPage), false);
        }

        private void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.ClaimsList);
                _navigationService.GoBack(false);
            });
        }

        #region API calls

        #endregion API calls

        #region properties

        public FamilyMemberResponse User
        {
            get => _user;
            set
            {
                _user = value;
                // FirstName has a plain setter with no notification, so it is refreshed and
                // announced from here.
                FirstName = _user.firstName;
                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => FirstName);
            }
        }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                _selectedTab = value;
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        public int SelectedClaimIndex
        {
            get => _selectedClaimIndex;
            set
            {
                _selectedClaimIndex = value;
                RaisePropertyChanged(() => SelectedClaimIndex);
                // Also re-announces SelectedClaim so that views bound to it refresh when the index
                // moves.
                RaisePropertyChanged(() => SelectedClaim);
            }
        }

        private bool _networkState = true;

        public Claim _selectedClaim { get; set; }

        public Claim SelectedClaim
        {
            get => _selectedClaim;
            set
            {
                _selectedClaim = value;
                RaisePropertyChanged(() => SelectedClaim);
            }
        }

        /// <summary>
        /// Starts as an empty ClaimsStatus so bindings have an object before the first load
        /// finishes.
        /// </summary>
        public ClaimsStatus ClaimsData { get; set; } = new ClaimsStatus();

        #endregion properties
    }
}
