/*
 * Backs a benefit-limits screen for the signed-in user or a chosen family member. It loads
 * eligibility data and turns it into a network summary, copay lines and a list of benefit limits,
 * along with the colours and marker positions a view binds to. When the page appears or the tab
 * changes, a person is picked from the shared data holder and a load is queued on the main thread.
 * A successful load sets Response, which rebuilds InsuranceData and resets the view to in-network,
 * and then the limitation rows are filled. Two pieces of state drive most bindings: the selected
 * category and the network flag, and each setter re-announces the properties derived from it.
 * Commands log the click, then either change that state or hand values to other shared view models
 * before navigating.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.PokitDok;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Insurance;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Network = Velteno.Models.Network;

namespace Velteno.ViewModels
{
    public class BenefitLimitsViewModel : VeltenoViewModelBase
    {
        /// <summary>
        /// The action bar and every command below use this field when invoked, and the eligibility
        /// load receives it as an argument.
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
        public ICommand MiniStatementCommand { get; set; }

        /// <summary>
        /// Holds one of the InsuranceStatement values cast to int. Any other value leaves every
        /// category tab in its unselected look, and the setup switch does nothing.
        /// </summary>
        private int _selectedInsuranceCategory;


        public int SelectedInsuranceCategory
        {
            get => _selectedInsuranceCategory;
            set
            {
                // All twelve tab-look properties are re-raised before the category setup runs, so
                // the tab highlight moves even for a category whose setup only hides the data.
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
                // Runs on every set, including the same category again, so tapping Medical twice
                // still re-shows the data view and returns to in-network.
                SetupCategoryView();
            }
        }



        private void SetupCategoryView()
        {
            switch (SelectedInsuranceCategory)
            {
                case (int)PokitDokManager.InsuranceStatement.Medical:
                    SetupMedicalCategory();
                    break;
                case (int)PokitDokManager.InsuranceStatement.Dental:
                    SetupDentalCategory();
                    break;
                case (int)PokitDokManager.InsuranceStatement.Pharmacy:
                    SetupPharmacyCategory();
                    break;
            }
        }

        /// <summary>
        /// Medical is the only category with data. It shows the data view and forces in-network,
        /// which re-raises every network-dependent binding even when the flag was already true.
        /// </summary>
        private void SetupMedicalCategory()
        {
            IsDataFound = true;
            NetworkState = true;
        }

        /// <summary>
        /// Dental and pharmacy hide the data view and put the coming-soon text in the
        /// mini-statement message instead. The network flag is left as it was.
        /// </summary>
        private void SetupDentalCategory()
        {
            IsDataFound = false;
            MiniStatementMessage = AppResources.ComingSoonDots;
        }

        private void SetupPharmacyCategory()
        {
            IsDataFound = false;
            MiniStatementMessage = AppResources.ComingSoonDots;
        }

        private string _miniStatementMessage;
        public string MiniStatementMessage
        {
            get { return _miniStatementMessage; }
            set
            {
                _miniStatementMessage = value;
                RaisePropertyChanged(() => MiniStatementMessage);
            }
        }

        /// <summary>
        /// Starts true so the data view is shown before any category has been picked.
        /// </summary>
        private bool _isDataFound = true;
        public bool IsDataFound
        {
            get { return _isDataFound; }
            set
            {
                _isDataFound = value;
                RaisePropertyChanged(() => IsDataFound);
                RaisePropertyChanged(() => DataViewVisibility);
            }
        }

        /// <summary>
        /// A numeric mirror of IsDataFound: 1 when data is shown and 0 when it is hidden.
        /// IsDataFound's setter re-raises it.
        /// </summary>
        public float DataViewVisibility
        {
            get
            {
                return IsDataFound ? 1 : 0;
            }
        }

        /// <summary>
        /// True means the in-network set is shown. The setter raises its notifications on every
        /// assignment, even of the same value. Response and the medical setup rely on this to
        /// refresh all network-dependent bindings after new data arrives.
        /// </summary>
        private bool _networkState = true;
        public bool NetworkState
        {
            get { return _networkState; }
            set
            {
                _networkState = value;
                RaisePropertyChanged(() => NetworkState);

                RaisePropertyChanged(() => NetworkStateName);
                RaisePropertyChanged(() => NetworkButtonTitle);

                RaisePropertyChanged(() => NetworkData);

                RaisePropertyChanged(() => OutOfNetworkTextColor);
                RaisePropertyChanged(() => OutOfNetworkBackgroundColor);

                RaisePropertyChanged(() => InNetworkTextColor);
                RaisePropertyChanged(() => InNetworkBackgroundColor);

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

        /// <summary>
        /// Dark blue while in-network is shown, light blue otherwise. The four toggle colours
        /// further down reuse it.
        /// </summary>
        public Color BackgroundBoxColor
        {
            get
            {
                if (NetworkState)
                    return Colors.DarkBlueColor;
                return Colors.LightBlueBoxColor;
            }
        }

        /// <summary>
        /// Grey when the shown network set, its individual deductible, or that figure's total is
        /// missing or zero, and white otherwise. The three colours below apply the same rule to
        /// their own figure.
        /// </summary>
        public Color IndividualDeductibleColor
        {
            get
            {
                if (NetworkData == null || NetworkData.IndividualDeductible == null || NetworkData.IndividualDeductible.Total == decimal.Zero)
                {
                    return Colors.ChatGreyBgColor;
                }
                return Color.White;
            }
        }
        public Color IndividualOOPColor
        {
            get
            {
                if (NetworkData == null || NetworkData.IndividualOOP == null || NetworkData.IndividualOOP.Total == decimal.Zero)
                {
                    return Colors.ChatGreyBgColor;
                }
                return Color.White;
            }
        }
        public Color FamilyDeductibleColor
        {
            get
            {
                if (NetworkData == null || NetworkData.FamilyDeductible == null || NetworkData.FamilyDeductible.Total == decimal.Zero)
                {
                    return Colors.ChatGreyBgColor;
                }
                return Color.White;
            }
        }
        public Color FamilyOOPColor
        {
            get
            {
                if (NetworkData == null || NetworkData.FamilyOOP == null || NetworkData.FamilyOOP.Total == decimal.Zero)
                {
                    return Colors.ChatGreyBgColor;
                }
                return Color.White;
            }
        }

        /// <summary>
        /// Names the state the toggle button would switch to, the opposite of NetworkStateName:
        /// when in-network is shown, this gives the out-of-network title.
        /// </summary>
        public string NetworkButtonTitle
        {
            get
            {
                if (!_networkState)
                    return AppResources.InNetwork;
                return AppResources.OutOfNetwork;
            }
        }

        public string NetworkStateName
        {
            get
            {
                if (!_networkState)
                    return AppResources.OutOfNetwork;
                return AppResources.InNetwork;
            }
        }

        /// <summary>
        /// The set matching the network flag. It is null when the loaded data lacks that set, which
        /// the colour getters above check for.
        /// </summary>
        public Network NetworkData
        {
            get
            {
                if (!_networkState)
                    return InsuranceData.OutOfNetwork;
                return InsuranceData.InNetwork;
            }
        }

        /// <summary>
        /// Starts as an empty Insurance so getters that dereference it work before any load. It is
        /// replaced as a whole whenever Response is set.
        /// </summary>
        public Insurance InsuranceData { get; set; } = new Insurance();
        /// <summary>
        /// Setting this rebuilds InsuranceData from the loaded data. The order matters:
        /// InsuranceData is replaced first and the copay lines are announced next. NetworkState is
        /// set last, so its burst of notifications reads the new InsuranceData, and a newly loaded
        /// response always opens in-network.
        /// </summary>
        public EligibilityData Response
        {
            get
            {
                return _response;
            }
            set
            {
                _response = value;
                InsuranceData = new Insurance(value);
                RaisePropertyChanged(() => InsuranceData);
                RaisePropertyChanged(() => Response);
                RaisePropertyChanged(() => CoPayOne);
                RaisePropertyChanged(() => CoPayTwo);
                RaisePropertyChanged(() => CoPayThree);

                NetworkState = true;
            }
        }

        private EligibilityData _response;
        /// <summary>
        /// Set while LoadUserData is queuing a load. A call that finds it set returns without
        /// loading.
        /// </summary>
        private volatile bool _flag = false;
        private Models.FamilyMembers.FamilyMemberResponse _user;

        public BenefitLimitsViewModel(INavigationService navigationService) : base(navigationService, false)
        {

            _navigationService = navigationService;
            InitActionBar();
            InsuranceCardCommand = new RelayCommand(() =>
            {
                // Each command logs its click, with its action and this screen's name, before
                // doing its work.
                AmazeLogger.LogClick(MemberActions.InsuranceCard, ScreenName.BenefitLimits);
                _navigationService.GoTo(typeof(InsuranceInfoPage), false);
            });

            // Only logs the click; it neither navigates nor changes state.
            BenefitLimitsCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.BenefitLimits, ScreenName.BenefitLimits);
            });

            // Hands the current tab and person to the container's shared claims view model before
            // navigating, so the claims list opens for the same person shown here.
            ClaimDetailCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ClaimDetail, ScreenName.BenefitLimits);
                var insuranceClaimsViewModel = SimpleIoc.Default.GetInstance<InsuranceClaimsViewModel>();
                insuranceClaimsViewModel.SelectedTab = SelectedTab;
                insuranceClaimsViewModel.User = User;
                _navigationService.GoTo(typeof(ClaimsListPage), false);
            });

            // The address is set on the container's shared web view model first, because the
            // navigation call itself carries no address.
            CompanyWebsiteCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ProviderWebsite, ScreenName.BenefitLimits);
                var webViewModel = SimpleIoc.Default.GetInstance<WebViewModel>();
                webViewModel.Url = "https://my.cigna.com/web/public/guest";
                _navigationService.GoTo(typeof(Views.General.WebPage));
            });

            // Each category command only assigns SelectedInsuranceCategory; that setter does the
            // restyling and the category setup.
            MedicalCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Medical, ScreenName.BenefitLimits);
                SelectedInsuranceCategory = (int)PokitDokManager.InsuranceStatement.Medical;
            });

            DentalCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Dental, ScreenName.BenefitLimits);
                SelectedInsuranceCategory = (int)PokitDokManager.InsuranceStatement.Dental;
            });

            PharmacyCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Pharmacy, ScreenName.BenefitLimits);
                SelectedInsuranceCategory = (int)PokitDokManager.InsuranceStatement.Pharmacy;
            });

            // The guards skip the assignment when the state already matches, so repeated taps do
            // not re-raise the whole set of network bindings.
            InNetworkCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.InNetwork, ScreenName.BenefitLimits);
                if (!NetworkState)
                    NetworkState = true;
            });

            OutOfNetworkCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.OutOfNetwork, ScreenName.BenefitLimits);
                if (NetworkState)
                    NetworkState = false;
            });


            // Tab 0 is the signed-in user. Any other tab indexes the family member list with the
            // tab number itself, so SelectedTab must be a valid index there. The load that follows
            // is keyed by SelectedTab, not by User.
            TabCommand = new RelayCommand(() =>
            {
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.BenefitLimits);
                    User = DataHolder.Instance.User;
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.BenefitLimits);
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }
                LoadUserData();
            });

            // Goes back to the previous page instead of opening a new one.
            MiniStatementCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.MiniStatement, ScreenName.BenefitLimits);
                _navigationService.GoBack(false);
            });
        }

        public string FirstName { get; set; }

        /// <summary>
        /// The value must not be null, because its firstName is read at once. FirstName has no
        /// notification of its own and is announced here.
        /// </summary>
        public Models.FamilyMembers.FamilyMemberResponse User
        {
            get => _user;
            set
            {
                _user = value;
                FirstName = _user.firstName;
                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => FirstName);
            }
        }

        private int _selectedTab;
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                _selectedTab = value;
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        public void OnAppearing()
        {
            // Picks the person the same way as TabCommand, then starts a fresh load each time the
            // page appears.
            User = SelectedTab == 0 ? DataHolder.Instance.User : DataHolder.Instance.FamilyMembers[SelectedTab];
            LoadUserData();
        }

        /// <summary>
        /// Fetches and applies eligibility data for the selected tab. The work is queued to the
        /// main thread, so this method returns before the data arrives. _flag is cleared right
        /// after the queuing call returns, not when the queued work ends.
        /// </summary>
        private void LoadUserData()
        {
            if (_flag)
            {
                return;
            }

            _flag = true;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Clearing first removes the previous person's rows while the fetch runs.
                Limitations.Clear();

                // The manager takes the tab index, the navigation service and this view model. It
                // returns the data as an object together with a success flag.
                var (dataObj, success) = await PokitDokManager.Instance.LoadEligibilityData(SelectedTab, _navigationService, this);

                if (success)
                {
                    // Assigning Response rebuilds InsuranceData and resets to in-network before
                    // the limitation rows are built.
                    Response = (EligibilityData)dataObj;
                    if (Response != null)
                    {
                        ProcessData();
                    }

                }
                // Runs whether or not the load succeeded, so after a failure the cleared list is
                // still announced and IsLimitationsFound reads false.
                LimitationsUpdate();
            });

            _flag = false;
        }

        /// <summary>
        /// Pairs each "calendar_year" limitation with the "remaining" one at the same position.
        /// A calendar-year entry with no remaining entry at its position counts as none used.
        /// </summary>
        private void ProcessData()
        {
            // Nothing is added unless the data, its coverage and its limitations list all exist.
            // Rows are appended to the existing collection, which LoadUserData cleared beforehand.
            if (Response.data != null && Response.data.coverage != null && Response.data.coverage.limitations != null)
            {
                List<Limitation> limitations = Response.data.coverage.limitations;

                List<Limitation> calendarYear = limitations.FindAll(x => x.time_period_qualifier == "calendar_year");
                List<Limitation> remainings = limitations.FindAll(x => x.time_period_qualifier == "remaining");

                // Take calendar-year quantities of 20 and 30 with a single remaining entry of 5.
                // The first row gets index 0, total 20 and remaining 5; the second gets index 1,
                // total 30 and remaining 30.
                int i = 0;
                foreach (var year in calendarYear)
                {
                    // The name comes only from the first service type, or is empty when there is
                    // none. The text fields all go through the shared formatting helper.
                    var limit = new BenefitLimit()
                    {
                        index = i,
                        name = year.service_types != null && year.service_types.Count > 0 ? Utility.Replace_AndCamelCase(year.service_types[0]) : "",
                        inPlanNetwork = Utility.Replace_AndCamelCase(year.in_plan_network),
                        quantityQualifier = Utility.Replace_AndCamelCase(year.quantity_qualifier),
                        quantityTotal = (int)year.quantity,
                        quantityRemaining = i < remainings.Count ? (int)remainings[i].quantity : (int)year.quantity,
                        timePeriod = Utility.Replace_AndCamelCase(year.time_period_qualifier)
                    };
                    // Each add notifies the collection's own listeners row by row. The Limitations
                    // property itself is announced by LimitationsUpdate after loading.
                    Limitations.Add(limit);
                    i++;
                }
            }
        }

        /// <summary>
        /// Announces the list and its found flag together, since IsLimitationsFound is computed
        /// from the list's count.
        /// </summary>
        private void LimitationsUpdate()
        {
            RaisePropertyChanged(() => Limitations);
            RaisePropertyChanged(() => IsLimitationsFound);
        }

        /// <summary>
        /// The tab-look getters below share one pattern. The selected category's tab gets a white
        /// background, the bar text colour, a shadow and a line height of 4. The other tabs get the
        /// grey background, light grey text, no shadow and a line height of 1.
        /// </summary>
        public Color PharmacyBackgroundColor
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Pharmacy)
                {
                    return Color.White;
                }
                return Colors.PrimaryGrayColor;
            }
        }

        public Color PharmacyTextColor
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Pharmacy)
                {
                    return Colors.BarTextColor;
                }
                return Color.LightGray;
            }
        }

        public bool PharmacyShadow
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Pharmacy)
                {
                    return true;
                }
                return false;
            }
        }

        public Color MedicalBackgroundColor
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Medical)
                {
                    return Color.White;
                }
                return Colors.PrimaryGrayColor;
            }
        }

        public Color MedicalTextColor
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Medical)
                {
                    return Colors.BarTextColor;
                }
                return Color.LightGray;
            }
        }

        public bool MedicalShadow
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Medical)
                {
                    return true;
                }
                return false;
            }
        }

        public Color DentalBackgroundColor
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Dental)
                {
                    return Color.White;
                }
                return Colors.PrimaryGrayColor;
            }
        }

        public Color DentalTextColor
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Dental)
                {
                    return Colors.BarTextColor;
                }
                return Color.LightGray;
            }
        }

        public float DentalLineHeight
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Dental)
                {
                    return 4;
                }
                return 1;
            }
        }

        public float MedicalLineHeight
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Medical)
                {
                    return 4;
                }
                return 1;
            }
        }

        public float PharmacyLineHeight
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Pharmacy)
                {
                    return 4;
                }
                return 1;
            }
        }

        public Rectangle IndividualDeductibleBounds
        {
            // A Rectangle for an AbsoluteLayout: the percent is the proportional X position, Y of
            // 1 pins it to the bottom, and -1 width and height let the marker size itself. It
            // stays at 0.5, the centre, until both network sets exist and the shown one has the
            // figure.
            get { 
                double percent = 0.5;
                if (InsuranceData.InNetwork != null && InsuranceData.OutOfNetwork != null)
                {
                    percent = (NetworkState ? InsuranceData.InNetwork.IndividualDeductible : InsuranceData.OutOfNetwork.IndividualDeductible)?.Percent ?? percent;
                }
                return new Rectangle(percent, 1, -1, -1);
            }
        }

        /// <summary>
        /// Unlike the individual markers, this checks only the shown set and falls back to 0, the
        /// left edge, when that set or its family deductible is missing. The 0.5 start value is
        /// always overwritten. With a Percent of 0.3 the marker is placed at Rectangle(0.3, 1, -1,
        /// -1).
        /// </summary>
        public Rectangle FamilyDeductibleBounds
        {
            get
            {
                double percent = 0.5;
                if (NetworkState)
                {
                    percent = InsuranceData.InNetwork == null || InsuranceData.InNetwork.FamilyDeductible == null ? 0 : InsuranceData.InNetwork.FamilyDeductible.Percent;
                } else
                {
                    percent = InsuranceData.OutOfNetwork == null || InsuranceData.OutOfNetwork.FamilyDeductible == null ? 0 : InsuranceData.OutOfNetwork.FamilyDeductible.Percent;
                }
                return new Rectangle(percent, 1, -1, -1);
            }
        }

        public Rectangle IndividualOOPBounds
        {
            get
            {
                // Same placement rule as the individual deductible: 0.5 until both network sets
                // exist and the shown one has the figure.
                double percent = 0.5;
                if (InsuranceData.InNetwork != null && InsuranceData.OutOfNetwork != null)
                {
                    percent = (NetworkState ? InsuranceData.InNetwork.IndividualOOP : InsuranceData.OutOfNetwork.IndividualOOP)?.Percent ?? percent;
                }
            
                return new Rectangle(percent, 1, -1, -1);
            }
        }

        /// <summary>
        /// Same rule as FamilyDeductibleBounds, applied to the family OOP figure: only the shown
        /// set is checked, with 0 when it is missing.
        /// </summary>
        public Rectangle FamilyOOPBounds
        {
            get
            {
                double percent = 0.5;
                if (NetworkState)
                {
                    percent = InsuranceData.InNetwork == null || InsuranceData.InNetwork.FamilyOOP == null ? 0 : InsuranceData.InNetwork.FamilyOOP.Percent;
                }
                else
                {
                    percent = InsuranceData.OutOfNetwork == null || InsuranceData.OutOfNetwork.FamilyOOP == null ? 0 : InsuranceData.OutOfNetwork.FamilyOOP.Percent;
                }
             
                return new Rectangle(percent, 1, -1, -1);
            }
        }

        public bool DentalShadow
        {
            get
            {
                if (SelectedInsuranceCategory == (int)PokitDokManager.InsuranceStatement.Dental)
                {
                    return true;
                }
                return false;
            }
        }

        private int _peopleSelectedIndex;
        public int PeopleSelectedIndex
        {
            get => _peopleSelectedIndex;
            set
            {
                _peopleSelectedIndex = value;
                RaisePropertyChanged(() => PeopleSelectedIndex);
            }
        }

        /// <summary>
        /// Called once from the constructor. The right button opens the app's menu through the
        /// current App instance, and the left button goes back.
        /// </summary>
        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.BenefitLimits);
                (Application.Current as App).showMenu();
            });

            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.BenefitLimits);
                _navigationService.GoBack(false);
            });
        }

        /// <summary>
        /// The four toggle colours invert each other. The active option takes BackgroundBoxColor as
        /// its fill with white text, and the inactive one is white with BackgroundBoxColor text.
        /// With in-network shown, the in-network button is filled dark blue and the out-of-network
        /// button has dark blue text.
        /// </summary>
        public Color OutOfNetworkBackgroundColor
        {
            get
            {
                if (NetworkState)
                {
                    return Color.White;
                }
                return BackgroundBoxColor;
            }
        }

        public Color OutOfNetworkTextColor
        {
            get
            {
                if (NetworkState)
                {
                    return BackgroundBoxColor;
                }
                return Color.White;
            }
        }

        public Color InNetworkBackgroundColor
        {
            get
            {
                if (NetworkState)
                {
                    return BackgroundBoxColor;
                }
                return Color.White;
            }
        }

        public Color InNetworkTextColor
        {
            get
            {
                if (NetworkState)
                {
                    return Color.White;
                }
                return BackgroundBoxColor;
            }
        }

        /// <summary>
        /// Builds a dollar line from the first copay entry: an amount of 20 with a period of visit
        /// gives "$20 visit". Any failure yields an empty string, such as no Response, no copay
        /// list, fewer entries than needed or a missing copayment. CoPayTwo and CoPayThree do the
        /// same for the second and third entries.
        /// </summary>
        public string CoPayOne
        {
            get
            {
                try
                {
                    return "$" + Response.data.coverage.copay[0].copayment.amount + " " + Response.data.coverage.copay[0].time_period;
                } catch (Exception)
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
                    return "$" + Response.data.coverage.copay[1].copayment.amount + " " + Response.data.coverage.copay[1].time_period;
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
                    return "$" + Response.data.coverage.copay[2].copayment.amount + " " + Response.data.coverage.copay[2].time_period;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Rows are added and cleared in place by the loading code. Replacing the whole collection
        /// through Limitations re-announces both the list and the found flag.
        /// </summary>
        private ObservableCollection<BenefitLimit> _limitations { get; set; } = new ObservableCollection<BenefitLimit>();
        public ObservableCollection<BenefitLimit> Limitations
        {
            get => _limitations;
            set
            {
                _limitations = value;
                LimitationsUpdate();
            }
        }

        private bool _isLimitationsFound = true;
        /// <summary>
        /// Derived from the row count each time it is read, so it is true exactly when at least one
        /// limitation row exists.
        /// </summary>
        public bool IsLimitationsFound {
            get
            {
                if (Limitations.Count > 0)
                {
                    return true;
                }
                return false;
            }

            set
            {
                _isLimitationsFound = value;
                RaisePropertyChanged(() => IsLimitationsFound);
            }
        }

    }
}
