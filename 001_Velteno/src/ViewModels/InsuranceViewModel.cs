/*
 * Backs the insurance dashboard screen. It loads eligibility data for the selected person, wraps
 * it in an Insurance model, and exposes derived colors, labels, bar positions and copay strings
 * for binding. Three pieces of state drive the display: SelectedTab picks whose data is loaded,
 * SelectedInsuranceCategory picks medical, dental or pharmacy, and NetworkState switches between
 * in-network and out-of-network figures. Most displayed values are computed getters, so the setter
 * of each state property raises change notifications for every getter that reads it. Assigning
 * Response rebuilds InsuranceData and then sets NetworkState, which refreshes all
 * network-dependent values in one pass.
 */
using Velteno.Models.PokitDok;
using Velteno.Resx;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Velteno.Models;
using Velteno.Services;
using Xamarin.Forms;
using Velteno.ViewModels;
using Microsoft.AppCenter.Crashes;
using GalaSoft.MvvmLight.Command;
using Plugin.Permissions.Abstractions;
using Velteno.Utils;
using Velteno.Views.Insurance;
using Velteno.Views.General;
using Velteno.Models.FamilyMembers;
using GalaSoft.MvvmLight.Ioc;
using Network = Velteno.Models.Network;
using Insurance = Velteno.Models.Insurance;

namespace Velteno.ViewModels
{
    public class InsuranceViewModel : VeltenoViewModelBase
    {
        /// <summary>
        /// Kept from the constructor for the navigation commands and passed into the eligibility
        /// load.
        /// </summary>
        private readonly INavigationService _navigationService;
        public ICommand InsuranceCardCommand { get; set; }
        public ICommand ClaimDetailCommand { get; set; }
        public ICommand BenefitLimitsCommand { get; set; }
        public ICommand CompanyWebsiteCommand { get; set; }
        public ICommand MedicalCommand { get; set; }
        public ICommand PharmacyCommand { get; set; }
        public ICommand DentalCommand { get; set; }
        public ICommand InNetworkCommand { get; set; }
        public ICommand OutOfNetworkCommand { get; set; }
        public ICommand TabCommand { get; set; }

        /// <summary>
        /// Category index used by the getters below: 0 is medical, 1 is dental, 2 is pharmacy. Any
        /// other value matches no case, so every tab is styled as unselected and the data view is
        /// left as it was.
        /// </summary>
        int _selectedInsuranceCategory;
        public int SelectedInsuranceCategory
        {
            get => _selectedInsuranceCategory;
            set
            {
                // The field is stored before the notifications so that each styling getter reads
                // the new index when the view re-queries it.
                _selectedInsuranceCategory = value;
                RaisePropertyChanged(() => PharmacyBackgroundColor);
                RaisePropertyChanged(() => PharmacyTextColor);
                RaisePropertyChanged(() => PharmacyShadow);
                RaisePropertyChanged(() => PharmacyLineHeight);
                RaisePropertyChanged(() => MedicalBackgroundColor);
                RaisePropertyChanged(() => MedicalTextColor);
                RaisePropertyChanged(() => MedicalShadow);
                RaisePropertyChanged(() => MedicalLineHeight);
                RaisePropertyChanged(() => DentalBackgroundColor);
                RaisePropertyChanged(() => DentalTextColor);
                RaisePropertyChanged(() => DentalShadow);
                RaisePropertyChanged(() => DentalLineHeight);
                // Runs after the notifications, so the tab styling updates even if the category
                // setup changes other properties.
                SetupCategoryView();
            }
        }

        /// <summary>
        /// Maps the category index to its setup routine. The three routines only toggle visibility,
        /// the message and the network flag; the loaded data stays the same.
        /// </summary>
        void SetupCategoryView()
        {
            switch (SelectedInsuranceCategory)
            {
                case 0:
                    SetupMedicalCategory();
                    break;
                case 1:
                    SetupDentalCategory();
                    break;
                case 2:
                    SetupPharmacyCategory();
                    break;
            }
        }

        private void SetupMedicalCategory()
        {
            IsDataFound = true;
            // Choosing medical always returns the toggle to in-network, and this setter refreshes
            // every network-dependent value. Example: a user on out-of-network who taps Dental and
            // then Medical is shown in-network figures again.
            NetworkState = true;
        }

        private void SetupDentalCategory()
        {
            IsDataFound = false;
            // Dental and pharmacy have no data view of their own. They hide it and show a
            // placeholder message.
            MiniStatementMessage = AppResources.ComingSoonDots;
        }

        private void SetupPharmacyCategory()
        {
            IsDataFound = false;
            MiniStatementMessage = AppResources.ComingSoonDots;
        }


        string _miniStatementMessage;

        public string MiniStatementMessage
        {
            get => _miniStatementMessage;
            set { _miniStatementMessage = value; RaisePropertyChanged(() => MiniStatementMessage); }
        }
        /// <summary>
        /// Starts true, so the data view is shown before any category is chosen.
        /// </summary>
        bool _isDataFound = true;
        public bool IsDataFound
        {
            get => _isDataFound;
            set { 
                _isDataFound = value; RaisePropertyChanged(() => IsDataFound);
                // DataViewVisibility is computed from this flag and has no setter, so it must be
                // notified here or the view would not update.
                RaisePropertyChanged(() => DataViewVisibility);
            }
        }

        public float DataViewVisibility
        {
            get
            {
                // Maps the flag to 1 when data is found and 0 otherwise.
                return IsDataFound ? 1 : 0;
            }
        }

        /// <summary>
        /// True means in-network. It also starts true, matching what the Response setter forces
        /// after each load.
        /// </summary>
        bool _networkState = true;
        public bool NetworkState
        {
            get => _networkState;
            set {
                _networkState = value;
                RaisePropertyChanged(() => NetworkState);
                RaisePropertyChanged(() => NetworkStateName);
                RaisePropertyChanged(() => NetworkButtonTitle);
                RaisePropertyChanged(() => NetworkData);
                RaisePropertyChanged(() => OutOfNetworkTextColor);
                RaisePropertyChanged(() => OutOfNetworkBackgroundColor);
                RaisePropertyChanged(() => InNetworkTextColor);
                RaisePropertyChanged(() => InNetworkBackgroundColor);
                // The bounds and color getters below read NetworkData or branch on this flag.
                // Leaving any of them out of this list would leave that element showing the
                // previous network's values.
                RaisePropertyChanged(() => IndividualDeductibleBounds);
                RaisePropertyChanged(() => FamilyDeductibleBounds);
                RaisePropertyChanged(() => IndividualOOPBounds);
                RaisePropertyChanged(() => FamilyOOPBounds);
                RaisePropertyChanged(() => IndividualDeductibleColor);
                RaisePropertyChanged(() => IndividualOOPColor);
                RaisePropertyChanged(() => FamilyDeductibleColor);
                RaisePropertyChanged(() => FamilyOOPColor);
                RaisePropertyChanged(() => BackgroundBoxColor);
            }
        }

        public Color BackgroundBoxColor
        {
            get
            {
                // Accent color for the current network. The network button colors below reuse it,
                // so the selected button's fill follows the active network.
                if (NetworkState) return Colors.DarkBlueColor;
                return Colors.LightBlueBoxColor;
            }
        }

        public Color IndividualDeductibleColor
        {
            get
            {
                // Grey when there is no figure to show: no network data, no individual deductible
                // entry, or a Total of zero. The same rule applies to the three color getters that
                // follow.
                if (NetworkData == null || NetworkData.IndividualDeductible == null || NetworkData.IndividualDeductible.Total == 0)
                    return Colors.ChatGreyBgColor;
                else return Color.White;
            }
        }

        public Color IndividualOOPColor
        {
            get
            {
                if (NetworkData == null || NetworkData.IndividualOOP == null || NetworkData.IndividualOOP.Total == 0)
                    return Colors.ChatGreyBgColor;
                else return Color.White;
            }
        }

        public Color FamilyDeductibleColor
        {
            get
            {
                if (NetworkData == null || NetworkData.FamilyDeductible == null || NetworkData.FamilyDeductible.Total == 0)
                    return Colors.ChatGreyBgColor;
                else return Color.White;
            }
        }

        public Color FamilyOOPColor
        {
            get
            {
                if (NetworkData == null || NetworkData.FamilyOOP == null || NetworkData.FamilyOOP.Total == 0)
                    return Colors.ChatGreyBgColor;
                else return Color.White;
            }
        }

        /// <summary>
        /// Deliberately the opposite of NetworkStateName. It labels the option the user can switch
        /// to, so in-network state yields the out-of-network label.
        /// </summary>
        public string NetworkButtonTitle
        {
            get
            {
                if (!_networkState) return AppResources.InNetwork;
                return AppResources.OutOfNetwork;
            }
        }


        public string NetworkStateName
        {
            get
            {
                if (!_networkState) return AppResources.OutOfNetwork;
                return AppResources.InNetwork;
            }
        }

        /// <summary>
        /// InsuranceData is initialized to a new Insurance and only ever replaced with another one,
        /// so this dereference does not fail. The returned branch may still be null, which the
        /// color getters check for.
        /// </summary>
        public Network NetworkData
        {
            get
            {
                if (!_networkState) return InsuranceData.OutOfNetwork;
                return InsuranceData.InNetwork;
            }
        }

        /// <summary>
        /// Raw eligibility response. Its setter is the single place where InsuranceData is
        /// replaced.
        /// </summary>
        EligibilityData _response;
        public EligibilityData Response
        {
            get => _response;
            set
            {
                _response = value;
                // InsuranceData has no notifying setter of its own, so it is notified explicitly
                // on the next line.
                InsuranceData = new Insurance(value);
                RaisePropertyChanged(() => InsuranceData);
                RaisePropertyChanged(() => Response);
                RaisePropertyChanged(() => CoPayOne);
                RaisePropertyChanged(() => CoPayTwo);
                RaisePropertyChanged(() => CoPayThree);
                // Placed last so that InsuranceData is already replaced when the network-dependent
                // getters are re-read. Because the NetworkState setter notifies even when the
                // value is unchanged, each new response refreshes all of them and resets the view
                // to in-network.
                NetworkState = true;
            }
        }
        public Insurance InsuranceData { get; set; } = new Insurance();

        /// <summary>
        /// Starts the load without awaiting it, so the page appears while the load runs.
        /// </summary>
        public void OnAppearing()
        {
            LoadUserData();
        }

        /// <summary>
        /// Field behind LoadingText. It holds the generic loading message whenever no insurance
        /// load is in progress.
        /// </summary>
        string _loadingText = AppResources.Loading;
        private async Task LoadUserData()
        {
            LoadingText = AppResources.LoadingInsuranceInformationMsg;
            // Loads eligibility data for the person chosen by SelectedTab. The result's success
            // flag decides whether its data is used.
            var datFamilyMemberValue = await PokitDokManager.Instance.LoadEligibilityData(SelectedTab, _navigationService, this);
            if (datFamilyMemberValue.success)
            {
                // The data is cast to EligibilityData only after a successful result. On failure
                // Response keeps its previous value, so the last loaded person's figures stay on
                // screen.
                Response = (EligibilityData)datFamilyMemberValue.data;
            }
            // Restored after the call returns, whether it succeeded or not. If the call throws,
            // this line is not reached.
            LoadingText = AppResources.Loading;
        }

        public Color PharmacyBackgroundColor
        {
            get
            {
                // The selected category tab gets a white background and a shadow, and the others
                // get grey with light grey text. The same pattern repeats for the medical and
                // dental getters.
                if (SelectedInsuranceCategory == 2) return Color.White;
                return Colors.PrimaryGrayColor;
            }
        }

        public Color PharmacyTextColor
        {
            get
            {
                if (SelectedInsuranceCategory == 2) return Colors.BarTextColor;
                return Color.LightGray;
            }
        }

        public bool PharmacyShadow
        {
            get
            {
                if (SelectedInsuranceCategory == 2) return true;
                return false;
            }
        }

        public Color MedicalBackgroundColor
        {
            get
            {
                if (SelectedInsuranceCategory == 0) return Color.White;
                return Colors.PrimaryGrayColor;
            }
        }

        public Color MedicalTextColor
        {
            get
            {
                if (SelectedInsuranceCategory == 0) return Colors.BarTextColor;
                return Color.LightGray;
            }
        }

        public bool MedicalShadow
        {
            get
            {
                if (SelectedInsuranceCategory == 0) return true;
                return false;
            }
        }

        public Color DentalBackgroundColor
        {
            get
            {
                if (SelectedInsuranceCategory == 1) return Color.White;
                return Colors.PrimaryGrayColor;
            }
        }

        public Color DentalTextColor
        {
            get
            {
                if (SelectedInsuranceCategory == 1) return Colors.BarTextColor;
                return Color.LightGray;
            }
        }

        public float DentalLineHeight
        {
            get
            {
                // Gives the selected tab's line a height of 4 and the others 1. Example: with
                // category 1, dental returns 4 while medical and pharmacy return 1.
                return SelectedInsuranceCategory == 1 ? 4 : 1;
            }
        }

        public float MedicalLineHeight
        {
            get
            {
                return SelectedInsuranceCategory == 0 ? 4 : 1;
            }
        }

        public float PharmacyLineHeight
        {
            get
            {
                return SelectedInsuranceCategory == 2 ? 4 : 1;
            }
        }

        /// <summary>
        /// The X value is the entry's Percent, with a Y of 1. Width and height of -1 are the value
        /// Xamarin.Forms AbsoluteLayout uses for automatic sizing.
        /// </summary>
        public Rectangle IndividualDeductibleBounds
        {
            get
            {
                double val = 0.5;
                // Percent is read only when both network branches exist. Example: if OutOfNetwork
                // is null, the value stays 0.5 even in in-network state. It also stays 0.5 when
                // the chosen branch has no individual deductible.
                if (InsuranceData.InNetwork != null && InsuranceData.OutOfNetwork != null)
                {
                    if (NetworkState) val = InsuranceData.InNetwork.IndividualDeductible?.Percent ?? val;
                    else val = InsuranceData.OutOfNetwork.IndividualDeductible?.Percent ?? val;
                }
                return new Rectangle(val, 1, -1, -1);
            }
        }

        public Rectangle FamilyDeductibleBounds
        {
            get
            {
                // Unlike the individual bounds, this falls back to 0 and checks only the active
                // network's branch. Example: in-network with InNetwork present but
                // FamilyDeductible null gives X = 0.
                double val;
                if (NetworkState)
                {
                    if (InsuranceData.InNetwork == null || InsuranceData.InNetwork.FamilyDeductible == null) val = 0;
                    else val = InsuranceData.InNetwork.FamilyDeductible.Percent;
                }
                else
                {
                    if (InsuranceData.OutOfNetwork == null || InsuranceData.OutOfNetwork.FamilyDeductible == null) val = 0;
                    else val = InsuranceData.OutOfNetwork.FamilyDeductible.Percent;
                }
                return new Rectangle(val, 1, -1, -1);
            }
        }

        public Rectangle IndividualOOPBounds
        {
            get
            {
                // Same rules as IndividualDeductibleBounds: it defaults to 0.5 unless both
                // branches exist and the chosen one has an IndividualOOP entry.
                double val = 0.5;
                if (InsuranceData.InNetwork != null && InsuranceData.OutOfNetwork != null)
                {
                    if (NetworkState) val = InsuranceData.InNetwork.IndividualOOP?.Percent ?? val;
                    else val = InsuranceData.OutOfNetwork.IndividualOOP?.Percent ?? val;
                }
                return new Rectangle(val, 1, -1, -1);
            }
        }

        public Rectangle FamilyOOPBounds
        {
            get
            {
                // Same rules as FamilyDeductibleBounds: it falls back to 0 when the active branch
                // or its FamilyOOP entry is missing.
                double val;
                if (NetworkState)
                {
                    if (InsuranceData.InNetwork == null || InsuranceData.InNetwork.FamilyOOP == null) val = 0;
                    else val = InsuranceData.InNetwork.FamilyOOP.Percent;
                }
                else
                {
                    if (InsuranceData.OutOfNetwork == null || InsuranceData.OutOfNetwork.FamilyOOP == null) val = 0;
                    else val = InsuranceData.OutOfNetwork.FamilyOOP.Percent;
                }
                return new Rectangle(val, 1, -1, -1);
            }
        }

        public bool DentalShadow
        {
            get
            {
                if (SelectedInsuranceCategory == 1) return true;
                return false;
            }
        }

        /// <summary>
        /// Plain auto-property with no notification of its own. It is set and notified through the
        /// User setter.
        /// </summary>
        public string FirstName { get; set; }

        FamilyMemberResponse _user;
        public FamilyMemberResponse User
        {
            get=> _user;
            // The value must be non-null, because firstName is read from it right after
            // assignment.
            set {
                _user = value;
                FirstName = _user.firstName;
                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => FirstName);
            }
        }

        int _selectedTab;
        /// <summary>
        /// Index of the person whose data is shown. 0 is the logged-in user, and other values index
        /// the family member list. The setter only notifies; loading happens through TabCommand.
        /// </summary>
        public int SelectedTab
        {
            get => _selectedTab;
            set { 
                _selectedTab = value;
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        public string LoadingText
        {
            get => _loadingText;
            set { 
                _loadingText = value;
                RaisePropertyChanged(() => LoadingText);
            }
        }

        /// <summary>
        /// The false argument is passed to the base view model as given. The action bar is set up
        /// before the commands are created.
        /// </summary>
        public InsuranceViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            InsuranceCardCommand = new RelayCommand(
                 () =>
                 {
                     AmazeLogger.LogClick(MemberActions.InsuranceCard, ScreenName.InsuranceDashboard);
                     // Copies the current tab into the target page's view model before navigating,
                     // so that page works on the same person. This relies on SimpleIoc returning a
                     // shared instance.
                     SimpleIoc.Default.GetInstance<InsuranceInfoViewModel>().SelectedTab =  SelectedTab;
                     _navigationService.GoTo(typeof(InsuranceInfoPage), false);
                 });

            BenefitLimitsCommand = new RelayCommand(() =>
                {
                    AmazeLogger.LogClick(MemberActions.BenefitLimits,ScreenName.InsuranceDashboard);
                    // Same hand-off of SelectedTab as the insurance card command, this time to the
                    // benefit limits view model.
                    SimpleIoc.Default.GetInstance<BenefitLimitsViewModel>().SelectedTab = SelectedTab;
                    _navigationService.GoTo(typeof(BenefitLimitsPage), false);
                });

            ClaimDetailCommand = new RelayCommand(() =>
                {
                });

            CompanyWebsiteCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ProviderWebsite, ScreenName.InsuranceDashboard);
                // The web view model receives its address before navigation, so the page has it
                // when it opens.
                SimpleIoc.Default.GetInstance<WebViewModel>().Url = "https://my.cigna.com/web/public/guest";
                _navigationService.GoTo(typeof(WebPage), false);
            });

            MedicalCommand = new RelayCommand(
                   () =>
                   {
                       AmazeLogger.LogClick(MemberActions.Medical, ScreenName.InsuranceDashboard);
                       SelectedInsuranceCategory = 0;
                   });

            DentalCommand = new RelayCommand(() =>
                {
                    AmazeLogger.LogClick(MemberActions.Dental, ScreenName.InsuranceDashboard);
                    SelectedInsuranceCategory = 1;
                });

            PharmacyCommand = new RelayCommand(() =>
                    {
                        AmazeLogger.LogClick(MemberActions.Pharmacy, ScreenName.InsuranceDashboard);
                        SelectedInsuranceCategory = 2;
                    });

            InNetworkCommand = new RelayCommand(() =>
                {
                    AmazeLogger.LogClick(MemberActions.InNetwork, ScreenName.InsuranceDashboard);
                    // Only assigns on an actual change, because the setter notifies seventeen
                    // properties every time it runs.
                    if (NetworkState == false) NetworkState = true;
                });

            OutOfNetworkCommand = new RelayCommand(() =>
                {
                    AmazeLogger.LogClick(MemberActions.OutOfNetwork, ScreenName.InsuranceDashboard);
                    // Same guard in the other direction: it switches to out-of-network only when
                    // currently in-network.
                    if (NetworkState == true) NetworkState = false;
                });

            TabCommand = new RelayCommand(async () =>
                {
                    // Tab 0 always takes the logged-in user. Other tabs index FamilyMembers with
                    // the tab number itself, so an index past the end of that list throws before
                    // any load starts.
                    if (SelectedTab == 0)
                    {
                        AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.InsuranceDashboard);
                        User = DataHolder.Instance.User;
                    }
                    else {
                        AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.InsuranceDashboard);
                        User = DataHolder.Instance.FamilyMembers[SelectedTab];
                    }
                    // User is set before the load so the name updates immediately. The load then
                    // reads SelectedTab itself rather than User.
                    await LoadUserData();
                });

            // Only sets the field and notifies. No user is assigned and no data is loaded here;
            // OnAppearing does the first load.
            SelectedTab = 0;
        }

        void InitActionBar()
        {
            // Configures the base class's action bar: a menu image on the right and no left view.
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.InsuranceDashboard);
                ((App)Application.Current).showMenu();
            });
        }

        int _peopleSelectedIndex;
        public int PeopleSelectedIndex
        {
            get => _peopleSelectedIndex;
            set { _peopleSelectedIndex = value; RaisePropertyChanged(() => PeopleSelectedIndex); }
        }

        public Color OutOfNetworkBackgroundColor
        {
            get
            {
                // The selected network button is filled with BackgroundBoxColor and uses white
                // text, while the other button is white with text in that color. Out-of-network is
                // therefore filled with the light box color and in-network with the dark one.
                if (!NetworkState) return BackgroundBoxColor;
                return Color.White;
            }
        }
        
        public Color OutOfNetworkTextColor
        {
            get
            {
                if (!NetworkState) return Color.White;
                return BackgroundBoxColor;
            }
        }

        public Color InNetworkBackgroundColor
        {
            get
            {
                if (NetworkState) return BackgroundBoxColor;
                return Color.White;
            }
        }

        public Color InNetworkTextColor
        {
            get
            {
                if (NetworkState) return Color.White;
                return BackgroundBoxColor;
            }
        }

        #region "Card Coverage"

        public string CoPayOne
        {
            get
            {
                // Any failure gives an empty string: no Response yet, fewer than one copay entry,
                // or an empty service type list. The ?? only covers a null first service type.
                try
                {
                    // The amount and the service type are fetched separately. If copay[0] is
                    // missing, GetCopayAmount returns "$0" but the service type lookup then
                    // throws, so the whole result is still empty.
                    return GetCopayAmount(0) + " " + Utility.Replace_AndCamelCase(Response.data.coverage.copay[0].service_types[0] ?? "");
                }
                catch (Exception)
                {
                    return "";
                }

            }
        }
        public string CoPayTwo
        {
            get
            {
                try
                {
                    // Same rules for the second copay entry. Example: a response with a single
                    // copay entry yields an empty string here.
                    return GetCopayAmount(1) + " " + Utility.Replace_AndCamelCase(Response.data.coverage.copay[1].service_types[0] ?? "");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        public string CoPayThree
        {
            get
            {
                try
                {
                    // Same rules for the third entry. It is empty unless at least three copay
                    // entries exist and the third has a service type.
                    return GetCopayAmount(2) + " " + Utility.Replace_AndCamelCase(Response.data.coverage.copay[2].service_types[0] ?? "");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Builds a dollar amount by prefixing "$" to the entry's amount. Any missing link in the
        /// chain, or an index out of range, gives "$0" instead of an exception.
        /// </summary>
        private string GetCopayAmount(int index)
        {
            try
            {
                return "$" + Response.data.coverage.copay[index].copayment.amount;
            }
            catch (Exception)
            {
                return "$0";
            }
        }
        #endregion
    }
}
