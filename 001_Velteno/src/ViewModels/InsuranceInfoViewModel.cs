/*
 * Backs the insurance-information screen. It shows eligibility and coverage details for either the
 * signed-in user or a chosen family member, and can send them by email or SMS. The selected tab
 * decides which user is shown. OnAppearing and the tab command both re-select User and then call
 * LoadUserData, which clears Response and refills it on the main thread from PokitDokManager.
 * Setting Response caches its coverage and, through RefreshViews, raises change notifications for
 * every derived display property; those read-only getters recompute from User and coverage on each
 * read. The share commands build their text from the same Show* flags the screen binds to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velteno.Models.PokitDok;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.General;
using Velteno.Views.Profiles;
using Xamarin.Forms;
using System.Linq.Expressions;
using Velteno.Models.FamilyMembers;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Resx;

namespace Velteno.ViewModels
{
    public class InsuranceInfoViewModel : VeltenoViewModelBase
    {
        #region ICommands

        public ICommand TabCommand { get; set; }
        public ICommand EditInsuranceCommand { get; set; }
        public ICommand OpenURLCommand { get; set; }
        public ICommand RevealPasswordCommand { get; set; }
        public ICommand ShareViaEmailCommand { get; set; }
        public ICommand ShareViaSMSCommand { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Last eligibility result. It is null while a load is pending and after a load whose
        /// result was not applied.
        /// </summary>
        private EligibilityData _response;
        /// <summary>
        /// ClaimContact and AuthorizationContact are plain public fields, so assigning them raises
        /// no notification; their Show* flags are only re-raised when RefreshViews runs after
        /// Response is set.
        /// </summary>
        public string ClaimContact = "";
        public string AuthorizationContact = "";
        /// <summary>
        /// The data.coverage part of Response, kept on its own so each coverage getter needs a
        /// single null check. It is null whenever Response, data or coverage is null.
        /// </summary>
        Coverage coverage;
        /// <summary>
        /// Marks a load as started. LoadUserData's early return reads it, and so does NoDataFound.
        /// </summary>
        volatile bool _flag;
        /// <summary>
        /// Counts loads. Each load captures its own number, and its result is applied only if that
        /// number is still the latest, so an older, slower request cannot overwrite a newer one.
        /// </summary>
        int _loadVersion;
        FamilyMemberResponse _user;
        private int _selectedTab;
        private bool _isPassword = true;
        /// <summary>
        /// One '*' per character of the user's access key, shown while IsPassword is true so the
        /// masked text keeps the key's length.
        /// </summary>
        private string AccessKeyAsterick = "";
        readonly INavigationService _navigationService;

        #endregion
         
        #region Constructor

        /// <summary>
        /// Commands are created first; SelectedTab and User are assigned last. Every Show* and
        /// AccessKey getter dereferences User, so User must be non-null before the view reads them.
        /// </summary>
        public InsuranceInfoViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            // Tab switch: re-selects the user for the SelectedTab value the binding has already
            // set, then reloads eligibility for that user.
            TabCommand = new RelayCommand(() =>
            {
                RefreshSelectedUser();
                LoadUserData();
            });
            EditInsuranceCommand = new RelayCommand(() =>
             {
                 AmazeLogger.LogClick(MemberActions.Edit, ScreenName.InsuranceInformation);
                 // Passes the current tab and user to the shared ProfilesViewModel instance from
                 // SimpleIoc before ProfilesPage is shown, so the profile screen works on the same
                 // person.
                 ProfilesViewModel ci = SimpleIoc.Default.GetInstance<ProfilesViewModel>();
                 ci.SelectedTab = SelectedTab;
                 ci.User = User;
                 ((App)Application.Current).showPage(new ProfilesPage());
             });
            RevealPasswordCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.Reveal, ScreenName.InsuranceInformation);
                // Toggling IsPassword also raises AccessKey, which switches the display between
                // the masked key and the plain key.
                IsPassword = !IsPassword;
            });

            OpenURLCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.ProviderWebsite, ScreenName.InsuranceInformation);
                // The web view model is a shared SimpleIoc instance. Its Url is set before
                // navigating so that WebPage receives the user's insurer address.
                SimpleIoc.Default.GetInstance<WebViewModel>().Url = User.insuredURI;
                _navigationService.GoTo(typeof(WebPage), false);
            });

            ShareViaEmailCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.ShareViaEmail, ScreenName.InsuranceInformation);
                string body = ComposeShareBody();
                if (string.IsNullOrEmpty(body))
                {
                    ShowMessage(AppResources.NoInfoToShareMsg);
                    return;
                }

                // The subject is "First Last's" followed by the localized title, and an empty
                // recipient list is passed.
                Utility.SendEmail(User.firstName + " " + User.lastName + "'s " + AppResources.InsuranceInformation, body, new List<string>());
            });
            ShareViaSMSCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.ShareViaSMS, ScreenName.InsuranceInformation);
                string body = ComposeShareBody();
                if (string.IsNullOrEmpty(body))
                {
                    ShowMessage(AppResources.NoInfoToShareMsg);
                    return;
                }
                // SMS has no subject, so the same heading is prepended to the body as its first
                // line.
                body = User.firstName + " " + User.lastName + "'s " + AppResources.InsuranceInformation + "\n" + body;
                Utility.SendSms(body);
            });

            SelectedTab = 0;
            User = DataHolder.Instance.User;
        }

        /// <summary>
        /// Tab 0 is the signed-in user. Any other tab value is used directly as an index into
        /// DataHolder.Instance.FamilyMembers, so tab 2 shows FamilyMembers[2].
        /// </summary>
        private void RefreshSelectedUser()
        {
            if (SelectedTab == 0)
            {
                AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.InsuranceInformation);
                User = DataHolder.Instance.User;
            }
            else
            {
                AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.InsuranceInformation);
                User = DataHolder.Instance.FamilyMembers[SelectedTab];
            }
        }

        /// <summary>
        /// Builds the share text one "Title value" line per field whose Show* flag is true, and
        /// finishes with a blank line and the SharedFromAmaze footer. For example, a user with only
        /// an insurer name yields a name line, an insurer line, a blank line and the footer.
        /// </summary>
        private string ComposeShareBody()
        {
            string body = AppResources.NameTitle + " " + User.firstName + " " + User.lastName + "\n";
            if (ShowInsuranceName == true)
            {
                body += AppResources.InsuranceTitle + " " + User.UserInsuranceCompanyName + "\n";
            }
            if (ShowPlan == true)
            {
                body += AppResources.PlanTitle + " " + Plan + "\n";
            }
            if (ShowMemberID == true)
            {
                body += AppResources.MemberIdTitle + " " + User.UserInsurancePlanId + "\n";
            }
            if (ShowGroupID == true)
            {
                body += AppResources.GroupIdTitle + " " + GroupId + "\n";
            }
            if (ShowGroupName == true)
            {
                body += AppResources.GroupNameTitle + " " + GroupName + "\n";
            }
            if (ShowPlanType == true)
            {
                body += AppResources.PlanTypeTitle + " " + PlanType + "\n";
            }
            if (ShowPlanPeriod == true)
            {
                // The two date lines come from coverage.plan_begin_date and plan_end_date, not
                // from the deductible benefit dates that PlanPeriod prefers.
                body += AppResources.PlanStartDateTitle + " " + PlanStartDate + "\n";
                body += AppResources.PlanEndDateTitle + " " + PlanEndDate + "\n";
            }
            if (ShowClaimContact == true)
            {
                body += AppResources.ClaimsContactTitle + " " + ClaimContact + "\n";
            }
            if (ShowAuthContact == true)
            {
                body += AppResources.AuthorizationContactTitle + " " + AuthorizationContact + "\n";
            }
            if (!string.IsNullOrEmpty(body))
            {
                body += "\n" + AppResources.SharedFromAmaze;
            }
            return body;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sets up the action-bar back arrow. It logs a Back click and navigates back non-modally.
        /// </summary>
        void InitActionBar()
        {
            this.LeftViewImage = "ic_back.png";
            ShowRightImage = false;
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {   AmazeLogger.LogClick(MemberActions.Back, ScreenName.InsuranceInformation);
                _navigationService.GoBack(false);
            });
        }

        /// <summary>
        /// The setter derives coverage, or null if any link in data.coverage is missing, then
        /// raises Response and every derived property. LoadUserData sets it to null first so the
        /// screen empties while a request is pending.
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

                if (_response != null && _response.data != null && _response.data.coverage != null)
                {
                    coverage = _response.data.coverage;
                }
                else
                {
                    coverage = null;
                }

                RaisePropertyChanged(() => Response);
                RefreshViews();
            }
        }

        public void OnAppearing()
        {
            RefreshSelectedUser();
            LoadUserData();
        }

        /// <summary>
        /// Clears and reloads Response on the main thread, so the setter's notifications are raised
        /// there. _flag is cleared as soon as the work is queued. Overlapping loads are settled by
        /// version: if load 1 and load 2 both start and load 1 finishes last, 1 != _loadVersion
        /// (2), so its result is dropped.
        /// </summary>
        void LoadUserData()
        {
            if (_flag) return;
            _flag = true;
            int version = ++_loadVersion;

            Device.BeginInvokeOnMainThread(async () =>
            {
                Response = null;
                // Receives the tab index, the navigation service and this view model. The tuple's
                // second item signals success and the first carries the result as an object.
                var resultTuple = await PokitDokManager.Instance.LoadEligibilityData(SelectedTab, _navigationService, this);

                // Response is set only when the second tuple item is true and no newer load has
                // started; on failure it stays null and the screen shows the empty state.
                if (resultTuple.Item2 && version == _loadVersion)
                    Response = (EligibilityData)resultTuple.Item1;
            });

            _flag = false;
        }

        public string FirstName { get; set; }

        /// <summary>
        /// The value must be non-null, since firstName and insuredAccessKey are read at once. The
        /// setter raises only User, FirstName and ShowEditView. The other Show* flags refresh when
        /// LoadUserData next sets Response.
        /// </summary>
        public FamilyMemberResponse User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;

                FirstName = _user.firstName;
                if (!string.IsNullOrEmpty(_user.insuredAccessKey))
                {
                    AccessKeyAsterick = new string('*', _user.insuredAccessKey.Length);
                }

                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => FirstName);
                RaisePropertyChanged(() => ShowEditView);
            }
        }

        public bool ShowEditView
        {
            get
            {
                // Editing is offered only when the shown user's privilege is STANDARD_Neutral.
                return User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral;
            }
        }

        /// <summary>
        /// Raises every property derived from Response, coverage or User. A new derived display
        /// property has to be added here, or the view will not update when data arrives.
        /// </summary>
        private void RefreshViews()
        {
            
            RaisePropertyChanged(() => ShowInsuranceName);
            RaisePropertyChanged(() => ShowInsuranceURL);
            RaisePropertyChanged(() => ShowInsuranceCredentials);
            RaisePropertyChanged(() => ShowInsurancePortal);
            RaisePropertyChanged(() => ShowInsuranceUserName);
            RaisePropertyChanged(() => ShowInsuranceAccessKey);
            RaisePropertyChanged(() => AccessKey);
            RaisePropertyChanged(() => Plan);
            RaisePropertyChanged(() => ShowPlan);
            RaisePropertyChanged(() => PlanType);
            RaisePropertyChanged(() => ShowPlanType);
            RaisePropertyChanged(() => ShowMemberID);
            RaisePropertyChanged(() => GroupId);
            RaisePropertyChanged(() => ShowGroupID);
            RaisePropertyChanged(() => GroupName);
            RaisePropertyChanged(() => ShowGroupName);
            RaisePropertyChanged(() => PlanPeriod);
            RaisePropertyChanged(() => PlanStartDate);
            RaisePropertyChanged(() => PlanEndDate);
            RaisePropertyChanged(() => ShowPlanPeriod);

            RaisePropertyChanged(() => ShowClaimContact);
            RaisePropertyChanged(() => ShowAuthContact);
            RaisePropertyChanged(() => NoDataFound);
        }

        public int SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                RaisePropertyChanged(() => SelectedTab);
            }
        }

        /// <summary>
        /// Plan, GroupId and GroupName read straight from coverage and return "" when there is
        /// none, which hides their rows through the matching Show* flags.
        /// </summary>
        public string Plan
        {
            get
            {
                if (coverage != null)
                    return coverage.plan_description;
                return "";
            }
        }

        public string GroupId
        {
            get
            {
                if (coverage != null)
                    return coverage.group_number;
                return "";
            }
        }

        public string GroupName
        {
            get
            {
                if (coverage != null)
                    return coverage.group_description;
                return "";
            }
        }

        /// <summary>
        /// Uses the first deductible's benefit begin and end dates when both are present. Otherwise
        /// it falls back to the plan begin and end dates, and otherwise returns "". Each date goes
        /// through GetDateString, and the two are joined with " - ".
        /// </summary>
        public string PlanPeriod
        {
            get
            {
                if (coverage != null && coverage.deductibles != null && coverage.deductibles.Count > 0
                   && coverage.deductibles[0].benefit_begin_date != null && coverage.deductibles[0].benefit_end_date != null)
                    return GetDateString(coverage.deductibles[0].benefit_begin_date) + " - " + GetDateString(coverage.deductibles[0].benefit_end_date);
                else if (coverage != null && coverage.plan_begin_date != null && coverage.plan_end_date != null)
                    return GetDateString(coverage.plan_begin_date) + " - " + GetDateString(coverage.plan_end_date);
                return "";
            }
        }

        public string PlanStartDate
        {
            get
            {
                if (coverage != null && coverage.plan_begin_date != null)
                    return GetDateString(coverage.plan_begin_date);
                return "";
            }
        }

        public string PlanEndDate
        {
            get
            {
                if (coverage != null && coverage.plan_end_date != null)
                {
                    return GetDateString(coverage.plan_end_date);
                }
                return "";
            }
        }

        public string PlanType
        {
            get
            {
                // Returns Family when the summary has a family deductible. Otherwise it returns
                // Individual whenever coverage exists, and otherwise "".
                if (Response != null && Response.data != null && Response.data.summary != null && Response.data.summary.deductible != null && Response.data.summary.deductible.family != null)
                {
                    return AppResources.Family;
                }
                if (Response != null && coverage != null)
                {
                    return AppResources.Individual;
                }
                return "";
            }
        }

        public string GetDateString(string dateStr)
        {
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot parse. In the output format, each "/" is replaced by the current
            // culture's date separator.
            return Convert.ToDateTime(dateStr).ToString("MM/dd/yyyy");
        }

        public bool ShowInsuranceName
        {
            get
            {
                if (string.IsNullOrEmpty(User.UserInsuranceCompanyName))
                    return false;
                return true;
            }
        }
        public bool IsPassword
        {
            get
            {
                return _isPassword;
            }
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);
                RaisePropertyChanged(() => AccessKey);
            }
        }
        public string AccessKey
        {
            get
            {
                // Returns the asterisk mask while IsPassword is true, otherwise the real key.
                if (IsPassword)
                    return AccessKeyAsterick;
                else
                    return User.insuredAccessKey;
            }
        }
        public bool ShowInsuranceURL
        {
            get
            {
                if (string.IsNullOrEmpty(User.insuredURI))
                    return false;
                return true;
            }
        }

        public bool ShowInsuranceCredentials
        {
            get
            {
                // True only when both the username and the access key are present.
                // ShowInsurancePortal instead needs any one of URL, username or key.
                if (string.IsNullOrEmpty(User.insuredAccessKey) || string.IsNullOrEmpty(User.insuredUserName))
                    return false;

                return true;
            }
        }
        public bool ShowInsuranceUserName
        {
            get
            {
                if (string.IsNullOrEmpty(User.insuredUserName))
                    return false;
                return true;
            }
        }

        public bool ShowInsuranceAccessKey
        {
            get
            {
                if (string.IsNullOrEmpty(User.insuredAccessKey))
                    return false;
                return true;
            }
        }

        public bool ShowInsurancePortal
        {
            get {
                if (ShowInsuranceURL || ShowInsuranceUserName || ShowInsuranceAccessKey) {
                    return true;
                }
                return false; }
        }

        public bool ShowPlan
        {
            get
            {
                if (string.IsNullOrEmpty(Plan))
                    return false;
                return true;
            }
        }

        public bool ShowPlanType
        {
            get
            {
                if (string.IsNullOrEmpty(PlanType))
                    return false;
                return true;
            }
        }

        public bool ShowMemberID
        {
            get
            {
                if (string.IsNullOrEmpty(User.UserInsurancePlanId))
                    return false;
                return true;
            }
        }
        public bool ShowGroupID
        {
            get
            {
                if (string.IsNullOrEmpty(GroupId))
                    return false;
                return true;
            }
        }
        public bool ShowGroupName
        {
            get
            {
                if (string.IsNullOrEmpty(GroupName))
                    return false;
                return true;
            }
        }

        public bool ShowPlanPeriod
        {
            get
            {
                // Depends only on PlanEndDate, which means coverage must carry plan_end_date.
                if (string.IsNullOrEmpty(PlanEndDate))
                    return false;
                return true;
            }
        }

        public bool ShowClaimContact
        {
            get
            {
                if (string.IsNullOrEmpty(ClaimContact))
                    return false;
                return true;
            }
        }

        public bool ShowAuthContact
        {
            get
            {
                if (string.IsNullOrEmpty(AuthorizationContact))
                    return false;
                return true;
            }
        }

        public bool NoDataFound
        {
            get
            {
                // True only when _flag is clear and every section flag is false.
                if (!_flag && !ShowPlanType && !ShowPlanPeriod && !ShowGroupName && 
                    !ShowInsuranceName && !ShowPlan && !ShowMemberID && !ShowGroupID && !ShowClaimContact && !ShowAuthContact && !ShowInsurancePortal)
                    return true;
                return false;
            }
        }

        #endregion
    }
}
