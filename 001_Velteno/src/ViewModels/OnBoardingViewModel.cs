/*
 * Runs the sign-up screen for a new member, either a regular insured sign-up or a family member
 * accepting an invitation. When the page appears it loads the state list and a server form
 * configuration that sets which fields are visible, required and enabled. It then loads either the
 * invited member's profile or the insurer list. Bound properties keep the birth-date pickers
 * consistent: the year limits the months and the month limits the days. Saving trims and checks
 * the inputs against that configuration, posts a JSON sign-up with an onboarding bearer token,
 * stores the returned tokens and login flags in Application properties, and then resets this view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using IdentityModel.Client;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Models.PokitDok;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views;
using Velteno.Views.Insurance;
using Newtonsoft.Json;
using Plugin.LatestVersion;
using Xamarin.Forms;
using AppResources = Velteno.Resx.AppResources;
using Xamarin.Essentials;
using Acr.UserDialogs;
using JWT;

namespace Velteno.ViewModels
{
    public class OnBoardingViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Server-supplied field configuration; every visibility, required and enabled check below
        /// reads it, and it stays null until LoadConfigurations succeeds.
        /// </summary>
        ActivationCodeForm _form;
        /// <summary>
        /// True only once a configuration with a Submit entry has arrived, so the view can hold
        /// back the form until then.
        /// </summary>
        public bool FormLoaded => _form != null && _form.Submit != null;
        /// <summary>
        /// When set, GoBack switches to the login page instead of popping the navigation stack.
        /// </summary>
        public bool launchedWithLink { get; set; }
        /// <summary>
        /// Set to false before leaving for the insurer picker or terms page, and when an insurer is
        /// picked, so that OnAppearing skips reloading and keeps what the user typed.
        /// </summary>
        bool RefreshPage { get; set; } = true;
        /// <summary>
        /// Screen name attached to every click log; it changes only in LogScreenEvent.
        /// </summary>
        ScreenName _screenName = ScreenName.OnBoarding;
        #region Backing Field

        /// <summary>
        /// Backing fields start as empty strings rather than null, so the IsNullOrEmpty checks and
        /// trimming work before the user types anything.
        /// </summary>
        string _mobileNumber = "", _email = "", _firstname = "", _middleName = "",
            _lastname = "", _ssn = "", _addressOne = "", _addressTwo = "", _city = "", _zip = "", _insuranceCompany = "", _insuranceID = "", _insuranceUsername = "", _insurancePassword = "", _insuranceUrl = "", _groupID = "", _userID = "", _password = "", _reEnterPassword = "";
        /// <summary>
        /// Holds a state code from the invited profile when the state list was not loaded yet; a
        /// later ProcessState call applies it to the picker.
        /// </summary>
        string _invitedUserState;
        /// <summary>
        /// Null until VerifyUsername has run, then true or false from the server's answer.
        /// </summary>
        bool? _isUserNameAvailable;
        bool _emailAsUsername;
        bool _agreeCheckbox;

        /// <summary>
        /// State index 0 counts as no state chosen: validation and GetHomeAddress both treat values
        /// of 0 or less as empty. MIN_YEAR bounds the Years list.
        /// </summary>
        int _stateSelectedIndex = 0,
                MIN_YEAR = 1900;

        /// <summary>
        /// Switches the whole flow to invitation handling: fixed configuration code, profile
        /// prefill, username check and the confirm endpoint instead of the insured sign-up.
        /// </summary>
        public bool IsFamilyMemberOnBoarding { get; set; } = false;
        public string InvitationCode { get; set; }
        public string InvitationUserId { get; set; }
        /// <summary>
        /// _maxDays is the number of day entries the day picker offers for the current month and
        /// year choice.
        /// </summary>
        int _selectedGenderIndex = 0, _monthCount = 0, _maxDays;
        /// <summary>
        /// Birth-date selection as picker indexes. The year is an offset back from the current year
        /// (0 is this year), and month and day are zero-based. For example, offset 30, month 4 and
        /// day 9 mean the 10th of May thirty years ago.
        /// </summary>
        public int _selectedMonth = 0, _selectedYear = 0, _selectedDay = 0;
        /// <summary>
        /// Gregorian calendar used for month lengths and the current month number.
        /// </summary>
        private readonly System.Globalization.Calendar calendar = new GregorianCalendar();

        /// <summary>
        /// Month labels the picker currently offers; MONTH_COUNT refills it as a prefix of
        /// _allmonths.
        /// </summary>
        string[] _months = new string[0];
        public string[] _allmonths = new string[] { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
        ObservableCollection<string> _days = new ObservableCollection<string>();

        bool _loginOnBehalf, _uninsuredCheckbox;
        bool _showActivationCode;
        string _activationCode, _referenceCode;
        bool _isPassword = true,
                _isPasswordConfirm = true;

        #endregion

        #region Controls Property

        public ICommand SaveCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand SelectCompanyCommand { get; set; }
        public ICommand RevealPasswordCommand { get; set; }
        public ICommand RevealConfirmPasswordCommand { get; set; }
        public ICommand RevealInsurancePasswordCommand { get; set; }
        public ICommand AgreeCheckboxCommand { get; set; }
        public ICommand AgreeCommand { get; set; }
        public ICommand EmailAsUsernameCommand { get; set; }
        public ICommand ClearInsuranceCommand { get; set; }
        public ICommand LoginOnBehalfCommand { get; set; }
        public OnBoardingPage page { get; set; }

        public ActivationCodeForm Form
        {
            get => _form;
            set
            {
                _form = value;
                RaisePropertyChanged(() => Form);
                RaisePropertyChanged(() => FormLoaded);
                RaisePropertyChanged(() => HomeAddressRowHeight);
                RaisePropertyChanged(() => DobAndGenderRowHeight);
                RaisePropertyChanged(() => StateAndZipRowHeight);
            }
        }

        /// <summary>
        /// Height of the home-address label row. It is the shared label height when any address
        /// field is visible, otherwise 0 to collapse the row. The catch also returns 0 while Form
        /// or one of its fields is still null.
        /// </summary>
        public GridLength HomeAddressRowHeight
        {
            get
            {
                try
                {
                    if (Form.State.IsVisible || Form.PostalCode.IsVisible || Form.Street1.IsVisible || Form.Street2.IsVisible || Form.City.IsVisible)
                        return ActivationCodeField._labelRowHeight;
                    return 0;
                }
                catch (Exception e) { return 0; }
            }
        }

        /// <summary>
        /// The date-of-birth row height is used when that field is visible, else the gender row
        /// height, else 0; it falls back to 0 while the form is incomplete.
        /// </summary>
        public GridLength DobAndGenderRowHeight
        {
            get
            {
                try
                {
                    return Form.DateOfBirth.IsVisible ? Form.DateOfBirth.JoinedRowHeight : Form.Gender.IsVisible ? Form.Gender.JoinedRowHeight : 0;
                }
                catch (Exception e) { return 0; }
            }
        }
        /// <summary>
        /// Shares one row between state and postal code: it takes the state's height if visible,
        /// otherwise the postal code's, otherwise 0.
        /// </summary>
        public GridLength StateAndZipRowHeight
        {
            get
            {
                try
                {
                    return Form.State.IsVisible ? Form.State.RowHeight : Form.PostalCode.IsVisible ? Form.PostalCode.RowHeight : 0;
                }
                catch (Exception e) { return 0; }
            }
        }

        /// <summary>
        /// Runs on each appearance. When RefreshPage is false (after the picker or terms page), it
        /// returns at once so loaded data and user input stay unchanged.
        /// </summary>
        public void OnAppearing()
        {
            if (!RefreshPage)
                return;

            RefreshPage = true;
            Configure();

            // Raised again so the insurer label picks up a name set while another page was
            // showing.
            RaisePropertyChanged(() => InsuranceCompany);
        }

        /// <summary>
        /// With an invitation code it logs the family-member screen visit, and with no activation
        /// code it logs the activation-code screen. In every case it then logs _screenName as well.
        /// </summary>
        public void LogScreenEvent()
        {
            if (!string.IsNullOrEmpty(InvitationCode))
                AmazeLogger.LogScreenVisit(ScreenName.OnBoardingFamilyMember);
            else if (string.IsNullOrEmpty(ActivationCode))
                AmazeLogger.LogScreenVisit(ScreenName.OnBoardingWithActivationCode);
            else
                _screenName = ScreenName.OnBoarding;
            AmazeLogger.LogScreenVisit(_screenName);
        }

        /// <summary>
        /// Starts the loaders without awaiting them, so they run at the same time. The
        /// trading-partner lookup is retried at the end of both LoadConfigurations and
        /// LoadTradingPartners, so whichever finishes second resolves the insurer name.
        /// </summary>
        void Configure()
        {
            LoadStates();
            LoadConfigurations();

            if (IsFamilyMemberOnBoarding)
                LoadData();
            else
                LoadTradingPartners();

        }

        /// <summary>
        /// Loads the form configuration for the current activation code. A family-member sign-up
        /// always uses the "confirmaccess" code. On failure it shows a connection message and
        /// leaves Form null, which later makes VerifyInputs refuse to submit.
        /// </summary>
        async Task LoadConfigurations()
        {
            IsBusy = true;

            if (IsFamilyMemberOnBoarding)
                ActivationCode = "confirmaccess";

            // Assigning Form raises the dependent row heights and FormLoaded, so the layout
            // updates once the configuration arrives.
            Form = await ApiManager.LoadActivationCodeConfigurations(ActivationCode, "onboarding");

            if (Form == null)
            {
                ShowMessage(AppResources.AmazeFailedToConnectTryAgain);
                IsBusy = false;
                return;
            }

            // Seeds the insurer from the configuration's default, then tries to turn that ID into
            // a payer name.
            InsuranceCompanyID = Form.InsuranceCompany.defaultValue;
            ProcessTradingPartner();
            IsBusy = false;
        }

        /// <summary>
        /// Fetches the state list once and keeps it in DataHolder; later visits return at once when
        /// states are already held.
        /// </summary>
        async Task LoadStates()
        {
            if (DataHolder.Instance.States.Count > 0)
                return;

            IsBusy = true;

            var resultTuple = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/values/states", ApiType.Get, typeof(List<State>), null, true, true, null, this, false);
            if (resultTuple.Item2)
            {
                DataHolder.Instance.States = (List<State>)resultTuple.Item1;
                // Applies any state code held back in _invitedUserState now that the list is
                // there.
                ProcessState();
            }

            IsBusy = false;
        }

        /// <summary>
        /// Loads the shared trading-partner list, then resolves the insurer name if an ID is
        /// already known.
        /// </summary>
        async Task LoadTradingPartners()
        {
            IsBusy = true;
            await PokitDokManager.Instance.LoadTradingPartners();
            IsBusy = false;
            ProcessTradingPartner();
        }

        /// <summary>
        /// Turns InsuranceCompanyID into a payer name from the cached trading partners. It does
        /// nothing without an ID or partners, or when both a name and an ID are already set, so a
        /// name chosen in the picker is not overwritten.
        /// </summary>
        void ProcessTradingPartner()
        {
            if (string.IsNullOrEmpty(InsuranceCompanyID) || DataHolder.Instance.TradingPartners == null || DataHolder.Instance.TradingPartners.Count == 0)
                return;

            if (!string.IsNullOrEmpty(InsuranceCompany) && !string.IsNullOrEmpty(InsuranceCompanyID))
                return;

            try
            {
                // First throws when no partner has this ID; the catch then clears both ID and
                // name, so an unknown default leaves no insurer selected.
                var tradingPartner = DataHolder.Instance.TradingPartners.First(tp => tp.pokitdokTPID.Equals(InsuranceCompanyID));
                InsuranceCompanyID = tradingPartner.pokitdokTPID;
                InsuranceCompany = tradingPartner.payerName;
            }
            catch (Exception e)
            {
                InsuranceCompany = "";
                InsuranceCompanyID = "";
                Console.Write("Don't find trading partner: " + e.Message);
            }
        }


        /// <summary>
        /// Prefills the form for an invited family member. It requests the new-profile record with
        /// the invitation user and URL-encoded code, then copies names, contact details, birth
        /// date, gender and the first non-blank address into the bound properties.
        /// </summary>
        async Task LoadData()
        {
            IsBusy = true;


            var user = InvitationUserId;
            var code = HttpUtility.UrlEncode(InvitationCode);
            var url = Constants.BASE_URL + "/mazapi/v1/members/profile/newprofile?user=" + user + "&code=" + code;
            // Uses the app's shared HttpClient, so the Authorization header set next stays on that
            // client for later requests through it.
            var httpClient = (Application.Current as App).getClient().Value as HttpClient;

            byte[] bytes = new UTF8Encoding().GetBytes("YOUR_CLIENT_ID:YOUR_CLIENT_SECRET");
            httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", System.Convert.ToBase64String(bytes));

            var response = await httpClient.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var strRes = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(strRes);
                    var obj = JsonConvert.DeserializeObject<FamilyMemberResponse>(strRes);

                    Firstname = obj.firstName;
                    MiddleName = obj.middleName;
                    Lastname = obj.lastName;
                    Email = obj.personalEmail;
                    MobileNumber = obj.mobileNumber;
                    // Username starts unlinked from email for invited members.
                    EmailAsUsername = false;

                    // Sets the year, month and day pickers from the returned birth date, or from
                    // the default year if none is given.
                    processDate(obj);
                    // An unknown gender string gives IndexOf -1; a null gender falls back to index
                    // 0.
                    SelectedGenderIndex = obj.gender != null ? Constants.Genders_Neutral.IndexOf(obj.gender) : 0;

                    // Address preference is alternate, then home, then work; the first non-null,
                    // non-blank one fills the address fields.
                    var address = obj.alternateAddress;
                    if (address == null || address.IsBlank())
                        address = obj.homeAddress;
                    if (address == null || address.IsBlank())
                        address = obj.workAddress;

                    if (address != null && !address.IsBlank())
                    {
                        AddressOne = address.address1;
                        AddressTwo = address.address2;
                        City = address.city;
                        Zip = address.postalCode;
                        ProcessState(address);
                    }
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }
            }
            else
            {
                var strRes = await response.Content.ReadAsStringAsync();
                Console.WriteLine(strRes);
                // An empty error body gives the generic message; otherwise the body text is shown
                // after an "Error:" prefix.
                ShowMessage(string.IsNullOrEmpty(strRes) ? StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED) : StringResources.GetFormattedMsg(157, "Error: " + strRes));
            }

            IsBusy = false;
        }

        /// <summary>
        /// Selects the state picker entry for an address's state code, or for the held-back invited
        /// state when no address is given. If DataHolder's StateNames has more than one entry, a
        /// missing or unknown code selects index 0. Otherwise a given code is saved in
        /// _invitedUserState so a later call after the list loads can apply it.
        /// </summary>
        void ProcessState(Address _address = null)
        {
            string _addressStateCode = _address != null ? _address.stateCode : null;

            if (DataHolder.Instance.StateNames.Count > 1)
            {
                if (string.IsNullOrEmpty(_addressStateCode) && string.IsNullOrEmpty(_invitedUserState))
                {
                    StateSelectedIndex = 0;
                }
                else
                {
                    // A null address code falls back to the held-back invited state, which covers
                    // the call from LoadStates with no argument.
                    _addressStateCode = _addressStateCode == null ? _invitedUserState : _addressStateCode;
                    int index = DataHolder.Instance.StateNames.IndexOf(_addressStateCode);
                    if (index >= 0)
                        StateSelectedIndex = index;
                    else
                        StateSelectedIndex = 0;
                }
            }
            else if (!string.IsNullOrEmpty(_addressStateCode))
            {
                _invitedUserState = _addressStateCode;
            }
        }

        /// <summary>
        /// Fills the date pickers from an invited member's birth date. The year offset is set first
        /// because the SelectedMonth setter uses it to size the day list. For a birth date of 3 Feb
        /// thirty years ago, the offset is 30, there are 28 or 29 days, month index 1 and day index
        /// 2.
        /// </summary>
        public void processDate(FamilyMemberResponse invitedMember)
        {
            // With no birth date it falls back to Constants.DefaultYear and the current month and
            // day indexes, and sizes the day list for that month.
            if (invitedMember == null || !invitedMember.dateOfBirth.HasValue)
            {
                int year = Constants.DefaultYear;
                SelectedYear = DateTime.Now.Year - year;
                int month = SelectedMonth + 1;
                int day = SelectedDay + 1;
                var startDate = new DateTime(year, month, day);
                MAX_DAYS = calendar.GetDaysInMonth(year, month);
            }
            else
            {
                var startDate = invitedMember.dateOfBirth.Value;
                SelectedYear = DateTime.Now.Year - startDate.Year;
                MAX_DAYS = calendar.GetDaysInMonth(startDate.Year, startDate.Month);
                SelectedMonth = startDate.Month - 1;
                SelectedDay = startDate.Day - 1;
            }
        }

        /// <summary>
        /// Bound to the username availability indicator; VerifyUsername sets it, and nothing here
        /// reads it back.
        /// </summary>
        public bool? IsUserNameAvailable
        {
            get => _isUserNameAvailable;
            set
            {
                _isUserNameAvailable = value;
                RaisePropertyChanged(() => IsUserNameAvailable);
            }
        }
        public bool EmailAsUsername
        {
            get => _emailAsUsername;
            set
            {
                _emailAsUsername = value;
                RaisePropertyChanged(() => EmailAsUsername);
            }
        }
        public bool AgreeCheckbox
        {
            get => _agreeCheckbox;
            set
            {
                _agreeCheckbox = value;
                RaisePropertyChanged(() => AgreeCheckbox);
            }
        }

        /// <summary>
        /// Username the server last reported as reserved for this invitation; it is cleared
        /// whenever a check fails.
        /// </summary>
        public string VerifiedUserName { get; set; }
        #endregion

        /// <summary>
        /// Wires the commands, then calls processDate so the year, month and day lists exist before
        /// the page binds. The page can still be null here, and the year, month and day setters
        /// guard for that.
        /// </summary>
        public OnBoardingViewModel(INavigationService navigationService) : base(navigationService, true)
        {
            _navigationService = navigationService;
            InitActionBar();
            LoginOnBehalfCommand = new RelayCommand(() =>
            {
                // Toggling through the property clears the portal credentials when turned off.
                LoginOnBehalf = !LoginOnBehalf;
            });
            SelectCompanyCommand = new RelayCommand(() =>
            {
                Velteno.Utils.AmazeLogger.LogClick(Velteno.Utils.MemberActions.SelectInsuranceProvider, _screenName);
                try
                {
                    // A disabled insurer field shakes its group as feedback instead of opening the
                    // picker.
                    if (!Form.InsuranceCompany.IsEnabled)
                    {
                        Utility.ShakeView(page.GetInsuranceCompanyGroup());
                        return;
                    }

                    // Tells the picker it is picking for sign-up, not for editing, and blocks the
                    // reload when this page appears again.
                    SimpleIoc.Default.GetInstance<InsuranceTPartnersViewModel>().isFromEdit = 0;
                    RefreshPage = false;
                    _navigationService.GoTo(typeof(InsuranceTPartnersPage), true);
                }
                catch (Exception e) { Console.WriteLine("Exception: " + e.Message); }

            });
            EmailAsUsernameCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.UseEmailAsUsername, _screenName);
                try
                {
                    // When the configuration locks the username, the checkbox is forced back off.
                    if (!Form.UserName.IsEnabled)
                    {
                        EmailAsUsername = false;
                        return;
                    }

                    // The email is copied once on check; later email edits do not follow into
                    // UserID.
                    if (EmailAsUsername)
                        UserID = Email;
                }
                catch (Exception e) { Console.WriteLine("Exception: " + e.Message); }
            });
            BackCommand = new RelayCommand(() => OnBackPressed());
            // Submit flow: trim, validate, pick an IP address, then build and post either an
            // insured sign-up or a family-member confirmation.
            SaveCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Submit, _screenName);
                // Trimming runs before validation so empty and length checks see the stored
                // values, for example "  ab " is checked as "ab".
                TrimInputs();
                if (!VerifyInputs())
                    return;

                string _ipAddress = "";
                try
                {
                    // Uses the first address the local host name resolves to; if the lookup throws
                    // or returns none, an empty string is sent.
                    var addresses = Dns.GetHostAddresses(Dns.GetHostName());
                    foreach (var ip in addresses)
                    {
                        _ipAddress = ip.ToString();
                        break;
                    }
                }
                catch (Exception e) { }

                if (!IsFamilyMemberOnBoarding)
                {
                    IsBusy = true;

                    ActivationCode _code = null;
                    // Without an activation code, a subscription is generated first and its code
                    // is used; a null result stops the submit here.
                    if (string.IsNullOrEmpty(ActivationCode))
                    {
                        _code = await IAPUtility.GenerateSubscription(null, null);
                        if (_code == null)
                            return;
                    }
                    // The date of birth is rebuilt from picker indexes as current year minus
                    // offset, month+1 and day+1. The gender text comes from Genders_Neutral by
                    // index, and the reference code and SSN are sent as null when empty.
                    var signUp = new InsuredSignup()
                    {
                        loginId = UserID,
                        mobileNumber = MobileNumber,
                        userEmail = Email,
                        password = Password,
                        firstName = Firstname,
                        lastName = Lastname,
                        middleName = MiddleName,
                        insurancePlanId = InsuranceID,
                        groupId = GroupID,
                        insuranceCompany = InsuranceCompany,
                        insuranceCompanyId = InsuranceCompanyID,
                        dateOfBirth = new DateTime(year: DateTime.Now.Year - SelectedYear, month: SelectedMonth + 1, day: SelectedDay + 1),
                        gender = Constants.Genders_Neutral[SelectedGenderIndex],
                        returnToken = true,
                        ActivationCode = string.IsNullOrEmpty(ActivationCode) ? _code.code : ActivationCode,
                        referenceCode = string.IsNullOrEmpty(ReferenceCode) ? null : ReferenceCode,
                        noInsurance = IsNoInsurance,
                        platform = Device.RuntimePlatform,
                        osVersion = DeviceInfo.VersionString,
                        ipAddress = _ipAddress,
                        Ssn = string.IsNullOrEmpty(SSN) ? null : SSN,

                        insuredUserName = InsuranceUsername,
                        insuredAccessKey = InsurancePassword,
                        insuredURI = InsuranceUrl,
                        ignoreNulls = true
                    };


                    //home address check
                    if (StateSelectedIndex > 0 || !string.IsNullOrEmpty(AddressOne) || !string.IsNullOrEmpty(AddressTwo) || !string.IsNullOrEmpty(City) || !string.IsNullOrEmpty(Zip))
                        signUp.homeAddress = GetHomeAddress();

                    // SignUp owns resetting IsBusy and showing messages on its own paths; this
                    // catch covers exceptions it throws out, such as a failed request.
                    var json = JsonConvert.SerializeObject(signUp);
                    try { await SignUp(json); }
                    catch (Exception e) { IsBusy = false; Console.Write(e.Message); ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED)); }
                }
                else
                {
                    // Same payload shape as the insured sign-up, except the email goes in
                    // personalEmail and there is no activation code, reference code or SSN.
                    var signUp = new FamilyMemberSignup()
                    {
                        loginId = UserID,
                        mobileNumber = MobileNumber,
                        personalEmail = Email,
                        password = Password,
                        firstName = Firstname,
                        lastName = Lastname,
                        middleName = MiddleName,
                        insurancePlanId = InsuranceID,
                        groupId = GroupID,
                        insuranceCompany = InsuranceCompany,
                        insuranceCompanyId = InsuranceCompanyID,
                        dateOfBirth = new DateTime(year: DateTime.Now.Year - SelectedYear, month: SelectedMonth + 1, day: SelectedDay + 1),
                        gender = Constants.Genders_Neutral[SelectedGenderIndex],
                        returnToken = true,
                        noInsurance = IsNoInsurance,
                        platform = Device.RuntimePlatform,
                        osVersion = DeviceInfo.VersionString,
                        ipAddress = _ipAddress,

                        insuredUserName = InsuranceUsername,
                        insuredAccessKey = InsurancePassword,
                        insuredURI = InsuranceUrl,
                        ignoreNulls = true
                    };

                    //home address check
                    if (StateSelectedIndex > 0 || !string.IsNullOrEmpty(AddressOne) || !string.IsNullOrEmpty(AddressTwo) || !string.IsNullOrEmpty(City) || !string.IsNullOrEmpty(Zip))
                        signUp.homeAddress = GetHomeAddress();


                    var json = JsonConvert.SerializeObject(signUp);
                    // Exceptions are handled inside ConfirmInvitation, so there is no catch here.
                    await ConfirmInvitation(json);
                }

            });
            RevealPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, _screenName);
                IsPassword = !IsPassword;
            });
            RevealConfirmPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, _screenName);

                IsPasswordConfirm = !IsPasswordConfirm;
            });
            RevealInsurancePasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, _screenName);

                IsInsurancePassword = !IsInsurancePassword;
            });
            AgreeCheckboxCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Agree, _screenName);
            });
            AgreeCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.TermsAndCondition, _screenName);

                // The terms page gets its URL and an agree button through the shared
                // TermsViewModel instance, set before navigating.
                TermsViewModel model = SimpleIoc.Default.GetInstance<TermsViewModel>();
                model.URL = Constants.TERMS_CONDITIONS_URL;
                model.ShowAgreeButton = true;
                RefreshPage = false;
                _navigationService.GoTo(typeof(TermsPage), true);
            });

            // Clears the chosen insurer unless the configuration locks the field.
            ClearInsuranceCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Clear, _screenName);
                try
                {
                    if (!Form.InsuranceCompany.IsEnabled)
                        return;

                    ResetInsuranceCompany();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Message: " + e.Message);
                }
            });

            processDate();
        }

        /// <summary>
        /// Asks before leaving because the form is not saved; only a confirmed answer goes back.
        /// </summary>
        public async Task OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, _screenName);

            var result = await UserDialogs.Instance.ConfirmAsync(AppResources.LEAVE_WITHOUT_SAVING, AppResources.Amaze, "Go Back", "Cancel");
            if (result)
                GoBack();
        }
        /// <summary>
        /// Leaves the flow and resets this view model in the locator, so the next visit starts with
        /// empty fields.
        /// </summary>
        public void GoBack()
        {
            if (!launchedWithLink)
                _navigationService.GoBack(true);
            else
                (Application.Current as App).SwitchToLoginPage();

            (Application.Current as App).ModelLocator.ResetOnBoardingViewModel();
        }


        /// <summary>
        /// Sent as noInsurance. It is false when company, plan ID and group are all filled; in
        /// every other case it follows the uninsured checkbox.
        /// </summary>
        bool IsNoInsurance
        {
            get
            {
                if (!string.IsNullOrEmpty(InsuranceCompany) && !string.IsNullOrEmpty(InsuranceID) && !string.IsNullOrEmpty(GroupID))
                    return false;

                return UninsuredCheckbox;
            }
        }

        /// <summary>
        /// Builds the home address for the payload. State index 0 or less sends a null state code
        /// and an empty zip sends null, with ignoreNulls set so nulls can be left out.
        /// </summary>
        Address GetHomeAddress()
        {
            var address = new Address()
            {
                address1 = AddressOne,
                address2 = AddressTwo,
                city = City,
                stateCode = StateSelectedIndex <= 0 ? null : DataHolder.Instance.States[StateSelectedIndex].stateCode,
                postalCode = string.IsNullOrEmpty(Zip) ? null : Zip,
                ignoreNulls = true
            };
            return address;
        }
        /// <summary>
        /// Runs each free-text input through Utility.TrimInput before checking. The password is
        /// trimmed too, so leading or trailing spaces are not part of it. The insurance portal
        /// fields are not trimmed here.
        /// </summary>
        void TrimInputs()
        {
            UserID = Utility.TrimInput(UserID);
            Email = Utility.TrimInput(Email);
            MobileNumber = Utility.TrimInput(MobileNumber);
            Firstname = Utility.TrimInput(Firstname);
            Lastname = Utility.TrimInput(Lastname);
            MiddleName = Utility.TrimInput(MiddleName);
            ActivationCode = Utility.TrimInput(ActivationCode);
            InsuranceID = Utility.TrimInput(InsuranceID);
            GroupID = Utility.TrimInput(GroupID);
            Password = Utility.TrimInput(Password);
            ReEnterPassword = Utility.TrimInput(ReEnterPassword);
            AddressOne = Utility.TrimInput(AddressOne);
            AddressTwo = Utility.TrimInput(AddressTwo);
            City = Utility.TrimInput(City);
            Zip = Utility.TrimInput(Zip);
            SSN = Utility.TrimInput(SSN);
        }

        /// <summary>
        /// Rebuilds the picked date the same way the payload does and accepts ages up to 120.
        /// </summary>
        bool IsValidDOB()
        {
            return Utility.GetAge(new DateTime(year: DateTime.Now.Year - SelectedYear, month: SelectedMonth + 1, day: SelectedDay + 1)) <= 120;
        }

        /// <summary>
        /// Checks the fields in screen order and stops at the first failure, showing one message
        /// and returning false. "Required visible" checks only reject empty values; "visible"
        /// checks only test the format of values that are filled. A null Form fails at once, so the
        /// payload is never built without a configuration.
        /// </summary>
        bool VerifyInputs()
        {
            if (Form == null)
            {
                ShowMessage(AppResources.ERROR_OCCURRED);
                return false;
            }
            if (Form.FirstName.IsRequiredVisible && string.IsNullOrEmpty(Firstname)) { ShowMissingParam(58, AppResources.FIRSTNAME_MISSING); return false; }
            if (Form.MiddleName.IsRequiredVisible && string.IsNullOrEmpty(MiddleName)) { ShowMissingParam(59, AppResources.MIDDLENAME_MISSING); return false; }
            if (Form.LastName.IsRequiredVisible && string.IsNullOrEmpty(Lastname)) { ShowMissingParam(59, AppResources.LASTNAME_MISSING); return false; }
            // Gender index 0 or less counts as not chosen.
            if (Form.Gender.IsRequiredVisible && SelectedGenderIndex <= 0) { ShowMessage(StringResources.GetFormattedMsg(48, AppResources.SELECT_GENDER)); return false; }
            if (Form.DateOfBirth.IsRequiredVisible && !IsValidDOB()) { ShowMessage(StringResources.GetFormattedMsg(126, AppResources.AGE_LIMIT)); return false; }
            if (Form.MobileNumber.IsRequiredVisible && string.IsNullOrEmpty(MobileNumber)) { ShowMissingParam(59, AppResources.MOBILE_MISSING); return false; }
            if (Form.MobileNumber.IsVisible && !string.IsNullOrEmpty(MobileNumber) && !Utility.IsValidPhoneNumber(MobileNumber)) { ShowMissingParam(195, AppResources.MOBILE_INVALID); return false; }
            if (Form.Email.IsRequiredVisible && string.IsNullOrEmpty(Email)) { ShowMissingParam(60, AppResources.EMAIL_MISSING); return false; }
            if (Form.Email.IsVisible && !string.IsNullOrEmpty(Email) && !Utility.IsValidEmail(Email)) { ShowMissingParam(195, AppResources.EMAIL_INVALID); return false; }
            if (Form.SocialSecurityNumber.IsRequiredVisible && string.IsNullOrEmpty(SSN)) { ShowMissingParam(60, AppResources.SSN_MISSING); return false; }
            if (Form.SocialSecurityNumber.IsVisible && !string.IsNullOrEmpty(SSN) && !Utility.IsValidSSN(SSN)) { ShowMissingParam(195, AppResources.SSN_INVALID); return false; }
            if (Form.Street1.IsRequiredVisible && string.IsNullOrEmpty(AddressOne)) { ShowMissingParam(60, AppResources.HOME_STREET_MISSING); return false; }
            if (Form.Street2.IsRequiredVisible && string.IsNullOrEmpty(AddressTwo)) { ShowMissingParam(60, AppResources.HOME_STREET_TWO_MISSING); return false; }
            if (Form.City.IsRequiredVisible && string.IsNullOrEmpty(City)) { ShowMissingParam(60, AppResources.HOME_CITY_MISSING); return false; }
            if (Form.State.IsRequiredVisible && StateSelectedIndex <= 0) { ShowMessage(StringResources.GetFormattedMsg(48, AppResources.HOME_STATE_MISSING)); return false; }
            if (Form.PostalCode.IsRequiredVisible && string.IsNullOrEmpty(Zip)) { ShowMissingParam(60, AppResources.HOME_ZIP_MISSING); return false; }
            if (Form.PostalCode.IsVisible && !string.IsNullOrEmpty(Zip) && !Utility.IsValidPostalCode(Zip)) { ShowMissingParam(195, AppResources.ZIP_INVALID); return false; }
            if (Form.UserName.IsRequiredVisible && string.IsNullOrEmpty(UserID)) { ShowMessage(StringResources.GetFormattedMsg(127, AppResources.ENTER_USER_NAME)); return false; }
            // Usernames need at least 8 characters, checked before the allowed-character rule.
            if (Form.UserName.IsVisible && !string.IsNullOrEmpty(UserID) && UserID.Length < 8) { ShowMessage(StringResources.GetFormattedMsg(128, AppResources.USER_NAME_LENGTH)); return false; }
            if (Form.UserName.IsVisible && !string.IsNullOrEmpty(UserID) && !Utility.IsValidUserName(UserID)) { ShowMessage(StringResources.GetFormattedMsg(129, AppResources.USER_NAME_CAN_CONTAIN)); return false; }
            if (Form.Password.IsRequiredVisible && string.IsNullOrEmpty(Password)) { ShowMessage(StringResources.GetFormattedMsg(130, AppResources.PASSWORD_MISSING)); return false; }
            if (Form.ConfirmPassword.IsRequiredVisible && string.IsNullOrEmpty(ReEnterPassword)) { ShowMessage(StringResources.GetFormattedMsg(12, AppResources.PASSWORD_UPDATE_RETYPE_EMPTY)); return false; }
            // Passwords need at least 8 characters and at least one digit; for example "abcdefgh"
            // fails the digit rule and "abc1" fails the length rule.
            if (Form.Password.IsVisible && !string.IsNullOrEmpty(Password) && Password.Length < 8) { ShowMessage(StringResources.GetFormattedMsg(13, AppResources.PASSWORD_UPDATE_LENGTH)); return false; }
            if (Form.Password.IsVisible && !string.IsNullOrEmpty(Password) && !Password.Any(c => char.IsDigit(c))) { ShowMessage(StringResources.GetFormattedMsg(15, AppResources.PASSWORD_UPDATE_ONE_DIGIT)); return false; }
            // The confirmation must match only when both password fields are required and visible.
            if (Form.Password.IsRequiredVisible && Form.ConfirmPassword.IsRequiredVisible && Password != ReEnterPassword) { ShowMessage(StringResources.GetFormattedMsg(17, AppResources.PASSWORD_UPDATE_RETYPE_MATCH)); return false; }
            // Insurer and plan messages put the configuration's own field title into the text.
            if (Form.InsuranceCompany.IsRequiredVisible && string.IsNullOrEmpty(InsuranceCompanyID)) { ShowMissingParam(60, AppResources.SELECT_PART_ONE + Form.InsuranceCompany.title + "."); return false; }
            if (Form.InsurancePlanId.IsRequiredVisible && string.IsNullOrEmpty(InsuranceID)) { ShowMissingParam(60, AppResources.ENTER_PART_ONE + Form.InsurancePlanId.title + "."); return false; }
            // The plan ID format comes from the configuration's validationFormula, applied only to
            // a filled value.
            if (Form.InsurancePlanId.IsVisible && !string.IsNullOrEmpty(InsuranceID) && !Utility.ValidateInput(InsuranceID, Form.InsurancePlanId.validationFormula)) { ShowMissingParam(195, AppResources.PleaseEnter + " " + AppResources.aValid + " " + Form.InsurancePlanId.title + "."); return false; }
            if (Form.GroupNumber.IsRequiredVisible && string.IsNullOrEmpty(GroupID)) { ShowMissingParam(60, AppResources.ENTER_PART_ONE + Form.GroupNumber.title + "."); return false; }
            if (Form.InsurancePortalUsername.IsRequiredVisible && string.IsNullOrEmpty(InsuranceUsername)) { ShowMissingParam(60, AppResources.ENTER_PART_ONE + Form.InsurancePortalUsername.title + "."); return false; }
            if (Form.InsurancePortalPassword.IsRequiredVisible && string.IsNullOrEmpty(InsurancePassword)) { ShowMissingParam(60, AppResources.ENTER_PART_ONE + Form.InsurancePortalPassword.title + "."); return false; }
            if (Form.InsurancePortalUrl.IsRequiredVisible && string.IsNullOrEmpty(InsuranceUrl)) { ShowMissingParam(60, AppResources.ENTER_PART_ONE + Form.InsurancePortalUrl.title + "."); return false; }
            if (Form.TermsAndConditions.IsRequiredVisible && !AgreeCheckbox) { ShowMessage(StringResources.GetFormattedMsg(122, AppResources.PRIVACY_POLICY)); return false; }

            return true;
        }

        /// <summary>
        /// Formats the message with the given number and shows it.
        /// </summary>
        public void ShowMissingParam(int number, string message)
        {
            ShowMessage(StringResources.GetFormattedMsg(number, message));
        }
        /// <summary>
        /// Shows only a back arrow on the action bar, and it goes through the same leave
        /// confirmation as the back command.
        /// </summary>
        void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() => OnBackPressed());
        }

        /// <summary>
        /// Checks a chosen username against the invitation, for family members only. A success
        /// status means the ID already exists, so the name is not available. A failure whose body
        /// contains "Reserved:" means the name was reserved for this user. Any other failure shows
        /// an error. Both failures also clear VerifiedUserName.
        /// </summary>
        public async Task VerifyUsername(string username)
        {
            if (!IsFamilyMemberOnBoarding)
                return;

            IsBusy = true;
            var url = Constants.BASE_URL + "/mazapi/v1/members/profile/getId/" + InvitationUserId + "/" + username;
            var response = await (Application.Current as App).getClient().Value.GetAsync(url);
            if (response.IsSuccessStatusCode)
            {
                IsUserNameAvailable = false;
                VerifiedUserName = null;
                ShowMessage(StringResources.GetFormattedMsg(123, AppResources.USERNAME_NOT_AVAILABLE));
            }
            else
            {
                var strRes = await response.Content.ReadAsStringAsync();
                Console.WriteLine(strRes);
                if (strRes.Contains("Reserved:"))
                {
                    IsUserNameAvailable = true;
                    VerifiedUserName = username;
                }
                else
                {
                    IsUserNameAvailable = false;
                    VerifiedUserName = null;
                    ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                }
            }

            IsBusy = false;
        }

        /// <summary>
        /// Posts the family-member payload to the confirm endpoint with the invitation user and
        /// URL-encoded code, using a fresh HttpClient with the onboarding bearer token. A success
        /// goes to ProcessSignUpResponse without reloading the user. Every failure path clears
        /// IsBusy and shows a message.
        /// </summary>
        async Task ConfirmInvitation(string json)
        {
            IsBusy = true;

            try
            {
                var code = HttpUtility.UrlEncode(InvitationCode);
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var url = Constants.BASE_URL + "/mazapi/v1/members/profile/confirm?user=" + InvitationUserId + "&code=" + code;
                var token = await IAPUtility.GetOnboardingAuthToken();
                HttpClient httpClient = new HttpClient();
                httpClient.SetBearerToken(token);
                var response = await httpClient.PostAsync(url, content);

                
                if (response.IsSuccessStatusCode)
                {
                    try
                    {
                        var strRes = await response.Content.ReadAsStringAsync();
                        await ProcessSignUpResponse(strRes);
                    }
                    catch (Exception e)
                    {
                        IsBusy = false;
                        Console.Write(e.Message);
                        ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                    }
                }
                else
                {
                    IsBusy = false;
                    var strRes = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(strRes);
                    // A failed response with a body shows that body after the generic apology; an
                    // empty body shows only the generic error.
                    ShowMessage(string.IsNullOrEmpty(strRes) ? StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED) : StringResources.GetFormattedMsg(157, AppResources.SorryAnErrorHasOccured + " " + strRes));
                }
            }
            catch (Exception e) { IsBusy = false; Console.Write(e.Message); ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED)); }

        }

        /// <summary>
        /// Posts the insured sign-up to the insured profile endpoint with the onboarding bearer
        /// token. On success it asks ProcessSignUpResponse to reload the full current-user profile.
        /// </summary>
        async Task SignUp(string json)
        {
            var url = Constants.BASE_URL + "/mazapi/v1/members/profile/insured";
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            var token = await IAPUtility.GetOnboardingAuthToken();
            HttpClient httpClient = new HttpClient();
            httpClient.SetBearerToken(token);
            var response = await httpClient.PostAsync(url, content);

            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var strRes = await response.Content.ReadAsStringAsync();
                    await ProcessSignUpResponse(strRes, true);
                }
                catch (Exception e)
                {
                    IsBusy = false;
                    Console.Write(e.Message);
                    ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                }
            }
            else
            {
                IsBusy = false;
                var strRes = await response.Content.ReadAsStringAsync();
                Console.WriteLine(strRes);
                ShowMessage(string.IsNullOrEmpty(strRes) ? StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED) : StringResources.GetFormattedMsg(157, AppResources.SorryAnErrorHasOccured + " " + strRes));
            }
        }

        /// <summary>
        /// Finishes sign-up. It saves the returned refresh token, trades it for an access token,
        /// and then sets the login properties. If the token refresh fails, the account still
        /// exists, so the user is told sign-up succeeded and is sent to the login page to sign in
        /// by hand.
        /// </summary>
        async Task ProcessSignUpResponse(string strRes, bool reloadUser = false)
        {
            var response = JsonConvert.DeserializeObject<UserOnBoardingResponse>(strRes);
            // The refresh token is saved to disk before RefreshAuthToken runs, so that call has it
            // to work with.
            Application.Current.Properties[Constants.KEY_REFRESH_TOKEN] = response.refreshToken;
            await Application.Current.SavePropertiesAsync();

            var success = await ApiManager.RefreshAuthToken(true);
            if (success)
            {
                try
                {
                    // Drops any pending complete-profile marker, since the profile was just
                    // created.
                    Application.Current.Properties.Remove(Constants.COMPLETE_PROFILE);

                    // Reads the claims of the access token that RefreshAuthToken stored under
                    // KEY_TOKEN, to find the insured flag.
                    var decoded = JsonWebToken.DecodeToObject(Application.Current.Properties[Constants.KEY_TOKEN] as string, string.Empty, false) as Dictionary<string, object>;
                    Application.Current.Properties[Constants.KEY_INSURED] = Utility.GetInsuredClaim(decoded);
                    Application.Current.Properties[Constants.KEY_LOGIN] = true;
                    Application.Current.Properties[Constants.KEY_CURRENT_USERNAME] = UserID;
                    // Records today as the last calendar scraping day.
                    string _today = DateTime.Now.ToShortDateString();
                    Application.Current.Properties[Constants.KEY_CALENDAR_SCRAPPING] = _today;
                    Application.Current.Properties[Constants.KEY_USER_PROFILE_ID] = response.id;
                    await Application.Current.SavePropertiesAsync();
                    if (reloadUser)
                    {
                        // After an insured sign-up, the full current-user record is fetched; if
                        // that fails, the sign-up response stands in as the user.
                        var result = await ApiManager.Invoke(URLManager.GetCurrentUserUrl(), ApiType.Get, typeof(FamilyMemberResponse), null, false, true, null, null, false);

                        if (result.Item2)
                            DataHolder.Instance.User = (FamilyMemberResponse)result.Item1;
                        else
                            DataHolder.Instance.User = response;
                    }
                    else
                        DataHolder.Instance.User = response;
                    // After the user is set, actions are refreshed, the hub connection starts, and
                    // the app moves to the logged-in state. The view model is reset last.
                    await DataHolder.Instance.UpdateAmazeActionsAsync(true, false);
                    HubManager.Instance.MakeConnectionWithHub();
                    IsBusy = false;
                    (Application.Current as App).LoggedIn(true);
                    await Utility.CheckCurrentPopupAsync(false);
                    (Application.Current as App).ModelLocator.ResetOnBoardingViewModel();
                }
                catch (Exception e)
                {
                    IsBusy = false;
                    Console.Write(e.Message);
                    ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                }
            }
            else
            {
                IsBusy = false;
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(120, AppResources.SIGNED_UP_SUCCESS), AppResources.Amaze, AppResources.Okay);
                (Application.Current as App).SwitchToLoginPage();
                (Application.Current as App).ModelLocator.ResetOnBoardingViewModel();
            }
        }

        /// <summary>
        /// Picker handlers store the index of the picked text; a label not found gives -1, which
        /// the setters treat as no selection.
        /// </summary>
        public void OnDaySelected(object sender, string e)
        {
            SelectedDay = Days.IndexOf(e);
        }

        public void OnMonthSelected(object sender, string e)
        {
            SelectedMonth = Array.FindIndex(Months, item => item == e);
        }

        public void OnYearSelected(object sender, string e)
        {
            // The index in Years equals the year offset, because Years lists the current year
            // first.
            SelectedYear = Array.FindIndex(Years, item => item == e);
        }
        public void OnGenderSelected(object sender, string e)
        {
            // Looks up the label in Constants.Genders, while the payload reads Genders_Neutral at
            // the same index.
            SelectedGenderIndex = Constants.Genders.IndexOf(e);
        }
        /// <summary>
        /// Scans every state and keeps the last one whose code matches; with no match the index
        /// stays unchanged.
        /// </summary>
        public void OnStateSelected(object sender, string e)
        {
            for (int i = 0; i < DataHolder.Instance.States.Count; i++)
            {
                if (e == DataHolder.Instance.States[i].stateCode)
                {
                    StateSelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Stores the index and pushes it into the page's state picker when it is in range. Values
        /// such as -1 are stored but not sent to the picker. The page must be set by the time an
        /// in-range value arrives.
        /// </summary>
        public int StateSelectedIndex
        {
            get => _stateSelectedIndex;
            set
            {
                _stateSelectedIndex = value;
                RaisePropertyChanged(() => StateSelectedIndex);

                if (StateSelectedIndex >= 0 && StateSelectedIndex < DataHolder.Instance.States.Count)
                {
                    page.GetStatesPicker().SelectedIndex = StateSelectedIndex;
                    page.GetStatesPicker().FireSelectedIndexChanged();
                }
            }
        }



        #region Insurance Picker
        /// <summary>
        /// Called by the insurer picker. It blocks the reload on return and sets ID and name
        /// together; the non-empty name also unticks the uninsured box.
        /// </summary>
        public void SetInsuranceCompany(TradingPartner item)
        {
            RefreshPage = false;
            InsuranceCompanyID = item.pokitdokTPID;
            InsuranceCompany = item.payerName;
        }

        public void ResetInsuranceCompany()
        {
            InsuranceCompanyID = "";
            InsuranceCompany = "";
        }

        #endregion
        #region Gender Picker

        /// <summary>
        /// On Android the index is also pushed into the gender picker, skipping negative values.
        /// </summary>
        public int SelectedGenderIndex
        {
            get => _selectedGenderIndex;
            set
            {
                _selectedGenderIndex = value;
                RaisePropertyChanged(() => SelectedGenderIndex);
                if (Device.RuntimePlatform == Device.Android && SelectedGenderIndex >= 0)
                {
                    page.GetGenderPicker().SelectedIndex = SelectedGenderIndex;
                    page.GetGenderPicker().FireSelectedIndexChanged();
                }
            }
        }

        #endregion
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                _mobileNumber = value;
                RaisePropertyChanged(() => MobileNumber);
            }
        }
        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public string Firstname
        {
            get => _firstname;
            set
            {
                _firstname = value;
                RaisePropertyChanged(() => Firstname);
            }
        }
        public string MiddleName
        {
            get => _middleName;
            set
            {
                _middleName = value;
                RaisePropertyChanged(() => MiddleName);
            }
        }
        public string Lastname
        {
            get => _lastname;
            set
            {
                _lastname = value;
                RaisePropertyChanged(() => Lastname);
            }
        }

        public string SSN
        {
            get => _ssn;
            set
            {
                _ssn = value;
                RaisePropertyChanged(() => SSN);
            }
        }

        public string AddressOne
        {
            get => _addressOne;
            set
            {
                _addressOne = value;
                RaisePropertyChanged(() => AddressOne);
            }
        }
        public string AddressTwo
        {
            get => _addressTwo;
            set
            {
                _addressTwo = value;
                RaisePropertyChanged(() => AddressTwo);
            }
        }
        public string City
        {
            get => _city;
            set
            {
                _city = value;
                RaisePropertyChanged(() => City);
            }
        }
        public string Zip
        {
            get => _zip;
            set
            {
                _zip = value;
                RaisePropertyChanged(() => Zip);
            }
        }

        #region Insurance Detail
        /// <summary>
        /// Any non-empty insurer name unticks the uninsured box. Empty values do not, so the
        /// clearing done by UninsuredCheckbox does not loop back.
        /// </summary>
        public string InsuranceCompany
        {
            get => _insuranceCompany;
            set
            {
                _insuranceCompany = value;
                RaisePropertyChanged(() => InsuranceCompany);

                if (!string.IsNullOrEmpty(value))
                    UninsuredCheckbox = false;
            }
        }

        /// <summary>
        /// Plain property without change notice; only the name shown in the view is bound.
        /// </summary>
        public string InsuranceCompanyID { get; set; }

        public string InsuranceID
        {
            get => _insuranceID;
            set
            {
                _insuranceID = value;
                RaisePropertyChanged(() => InsuranceID);

                if (!string.IsNullOrEmpty(value))
                    UninsuredCheckbox = false;
            }
        }

        /// <summary>
        /// A filled portal username, password or URL also unticks uninsured and turns on
        /// login-on-behalf. Clearing them to empty changes neither, which lets both toggles clear
        /// these fields safely.
        /// </summary>
        public string InsuranceUsername
        {
            get => _insuranceUsername;
            set
            {
                _insuranceUsername = value;
                RaisePropertyChanged(() => InsuranceUsername);

                if (!string.IsNullOrEmpty(value))
                {
                    UninsuredCheckbox = false;
                    LoginOnBehalf = true;
                }
            }
        }

        public string InsurancePassword
        {
            get => _insurancePassword;
            set
            {
                _insurancePassword = value;
                RaisePropertyChanged(() => InsurancePassword);

                if (!string.IsNullOrEmpty(value))
                {
                    UninsuredCheckbox = false;
                    LoginOnBehalf = true;
                }
            }
        }

        public string InsuranceUrl
        {
            get => _insuranceUrl;
            set
            {
                _insuranceUrl = value;
                RaisePropertyChanged(() => InsuranceUrl);

                if (!string.IsNullOrEmpty(value))
                {
                    UninsuredCheckbox = false;
                    LoginOnBehalf = true;
                }
            }
        }

        bool _isInsurancePassword = true;
        public bool IsInsurancePassword
        {
            get => _isInsurancePassword;
            set
            {
                _isInsurancePassword = value;
                RaisePropertyChanged(() => IsInsurancePassword);
            }
        }

        /// <summary>
        /// Also raises the activation code row heights, which depend on this flag.
        /// </summary>
        public bool ShowActivationCode
        {
            get => _showActivationCode;
            set
            {
                _showActivationCode = value;
                RaisePropertyChanged(() => ShowActivationCode);
                RaisePropertyChanged(() => ActivationCodeTitleRow);
                RaisePropertyChanged(() => ActivationCodeRow);
            }
        }
        /// <summary>
        /// Stores the code in upper case, and null or empty becomes ""; for example "ab12x" is
        /// stored as "AB12X".
        /// </summary>
        public string ActivationCode
        {
            get => _activationCode;
            set
            {
                _activationCode = string.IsNullOrEmpty(value) ? "" : value.ToUpper();
                RaisePropertyChanged(() => ActivationCode);
            }
        }
        public string ReferenceCode
        {
            get => _referenceCode;
            set
            {
                _referenceCode = value;
                RaisePropertyChanged(() => ReferenceCode);
            }
        }

        public string GroupID
        {
            get => _groupID;
            set
            {
                _groupID = value;
                RaisePropertyChanged(() => GroupID);

                if (!string.IsNullOrEmpty(value))
                    UninsuredCheckbox = false;
            }
        }

        #endregion


        #region Create Account

        public string UserID
        {
            get => _userID;
            set
            {
                _userID = value;
                RaisePropertyChanged(() => UserID);
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public string ReEnterPassword
        {
            get => _reEnterPassword;
            set
            {
                _reEnterPassword = value;
                RaisePropertyChanged(() => ReEnterPassword);
            }
        }

        #endregion

        #region DOB

        /// <summary>
        /// Starting date state for a new form: the day list for the current month index in
        /// Constants.DefaultYear, and a year offset pointing at that year. MAX_DAYS is set before
        /// SelectedYear so the list exists when the month list is rebuilt.
        /// </summary>
        public void processDate()
        {
            int year = Constants.DefaultYear;
            int month = SelectedMonth + 1;
            MAX_DAYS = calendar.GetDaysInMonth(year, month);
            SelectedYear = DateTime.Now.Year - year;
        }
        /// <summary>
        /// Stores the zero-based month and resizes the day list. For the current month of the
        /// current year, only days up to today are offered, for example 15 entries on the 15th;
        /// otherwise it uses the real month length, such as 29 for a leap February. Negative
        /// values, used while the list is swapped, skip resizing.
        /// </summary>
        public int SelectedMonth
        {
            get => _selectedMonth;
            set
            {
                _selectedMonth = value;
                if (value >= 0)
                {
                    if (value == DateTime.Now.Month - 1 && SelectedYear == 0)
                        MAX_DAYS = DateTime.Now.Day;
                    else
                        MAX_DAYS = calendar.GetDaysInMonth(DateTime.Now.Year - SelectedYear, value + 1);
                }
                RaisePropertyChanged(() => SelectedMonth);
                if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                {
                    // Android pickers are updated by hand and told to fire their change event so
                    // the shown value follows.
                    page.GetMonthPicker().SelectedIndex = SelectedMonth;
                    page.GetMonthPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Stores the year offset and limits the months. Offset 0, the current year, offers months
        /// up to the current one, for example JAN to MAR in March; any other offset offers all 12.
        /// Then it moves the page's year picker to the same index.
        /// </summary>
        public int SelectedYear
        {
            get => _selectedYear;
            set
            {
                _selectedYear = value;
                MONTH_COUNT = _selectedYear == 0 ? calendar.GetMonth(DateTime.Now) : 12;
                RaisePropertyChanged(() => SelectedYear);
                if (page != null && page.GetYearPicker() != null)
                {
                    page.GetYearPicker().SelectedIndex = SelectedYear;
                    if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                    {
                        page.GetYearPicker().FireSelectedIndexChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the zero-based day; on Android it also moves the day picker to match, skipping
        /// -1.
        /// </summary>
        public int SelectedDay
        {
            get => _selectedDay;
            set
            {
                _selectedDay = value;
                RaisePropertyChanged(() => SelectedDay);
                if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                {
                    page.GetDayPicker().SelectedIndex = SelectedDay;
                    page.GetDayPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Rebuilds Months as the first MONTH_COUNT entries of _allmonths each time it is set.
        /// </summary>
        public int MONTH_COUNT
        {
            get => _monthCount;
            set
            {
                _monthCount = value;
                RaisePropertyChanged(() => MONTH_COUNT);
                Months = _allmonths.Take(MONTH_COUNT).ToArray();
            }
        }

        /// <summary>
        /// Replaces the month list and swaps the picker's source. The selection is parked at -1
        /// during the swap, then restored, moving to the last month if the old one is now out of
        /// range. For example, index 10 (NOV) with MONTH_COUNT 3 becomes 2 (MAR).
        /// </summary>
        public string[] Months
        {
            get => _months;
            set
            {
                _months = value;

                if (page != null && page.GetMonthPicker() != null)
                {
                    var previousMonth = SelectedMonth;
                    SelectedMonth = -1;
                    page.GetMonthPicker().ItemsSource = null;
                    page.GetMonthPicker().ItemsSource = Months;
                    if (previousMonth >= MONTH_COUNT)
                        SelectedMonth = MONTH_COUNT - 1;
                    else
                        SelectedMonth = previousMonth;
                }
            }
        }

        /// <summary>
        /// Replaces the day list and the picker's source the same way as Months. A day past the new
        /// length moves to the last day, so day index 30 (the 31st) in a 30-day month becomes 29.
        /// </summary>
        public ObservableCollection<string> Days
        {
            get => _days;
            set
            {
                _days = value;
                RaisePropertyChanged(() => Days);
                if (page != null && page.GetDayPicker() != null)
                {
                    var previousDay = SelectedDay;
                    SelectedDay = -1;
                    page.GetDayPicker().ItemsSource = null;
                    page.GetDayPicker().ItemsSource = Days;
                    if (previousDay >= MAX_DAYS)
                        SelectedDay = MAX_DAYS - 1;
                    else
                        SelectedDay = previousDay;
                }
            }
        }

        /// <summary>
        /// Year labels from the current year down to MIN_YEAR+1, so the index equals the year
        /// offset. With the current year 120 after MIN_YEAR there are 120 entries, and MIN_YEAR
        /// itself is left out.
        /// </summary>
        public string[] Years
        {
            get
            {
                var currentYear = DateTime.Now.Year;
                var years = currentYear - MIN_YEAR;
                var list = new string[years];
                for (int i = 0; i < years; i++)
                    list[i] = (currentYear - i).ToString();
                return list;
            }
        }

        /// <summary>
        /// Number of selectable days. Setting it rebuilds Days as "1" to the value, which in turn
        /// clamps SelectedDay through the Days setter.
        /// </summary>
        int MAX_DAYS
        {
            get => _maxDays;
            set
            {
                _maxDays = value;
                RaisePropertyChanged(() => MAX_DAYS);
                var days = new string[value];
                for (int i = 0; i < value; i++)
                    days[i] = (i + 1).ToString();
                Days = new ObservableCollection<string>(days);
            }
        }

        #endregion


        #region Show Password
        public bool IsPassword
        {
            get => _isPassword;
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);
            }
        }

        public bool IsPasswordConfirm
        {
            get => _isPasswordConfirm;
            set
            {
                _isPasswordConfirm = value;
                RaisePropertyChanged(() => IsPasswordConfirm);
            }
        }
        #endregion

        /// <summary>
        /// Turning it off clears the portal username, password and URL, then raises the enabled
        /// flags of those fields. Every set logs a click, including sets made from the portal field
        /// setters.
        /// </summary>
        public bool LoginOnBehalf
        {
            get => _loginOnBehalf;
            set
            {
                _loginOnBehalf = value;
                AmazeLogger.LogClick(MemberActions.LoginOnBehalf, _screenName);
                RaisePropertyChanged(() => LoginOnBehalf);

                if (!LoginOnBehalf)
                {
                    InsuranceUsername = "";
                    InsurancePassword = "";
                    InsuranceUrl = "";
                }

                RaisePropertyChanged(() => IsInsuranceUsernameEnabled);
                RaisePropertyChanged(() => IsInsurancePasswordEnabled);
                RaisePropertyChanged(() => IsInsuranceUrlEnabled);
            }
        }

        /// <summary>
        /// Ticking it clears every insurance field, including the ID, and raises all insurance
        /// enabled flags. Unticking clears nothing. A click is logged on every set, including the
        /// automatic unticking done by the insurance setters.
        /// </summary>
        public bool UninsuredCheckbox
        {
            get => _uninsuredCheckbox;
            set
            {
                _uninsuredCheckbox = value;
                AmazeLogger.LogClick(MemberActions.Uninsured, _screenName);
                RaisePropertyChanged(() => UninsuredCheckbox);
                if (value)
                {
                    InsuranceCompany = "";
                    InsuranceCompanyID = "";
                    InsuranceID = "";
                    GroupID = "";
                    InsuranceUsername = "";
                    InsurancePassword = "";
                    InsuranceUrl = "";
                }

                RaisePropertyChanged(() => IsInsuranceCompanyEnabled);
                RaisePropertyChanged(() => IsInsuranceIDEnabled);
                RaisePropertyChanged(() => IsInsuranceGroupEnabled);
                RaisePropertyChanged(() => IsInsuranceUsernameEnabled);
                RaisePropertyChanged(() => IsInsurancePasswordEnabled);
                RaisePropertyChanged(() => IsInsuranceUrlEnabled);
            }
        }

        /// <summary>
        /// The activation code title and entry rows collapse to 0 when the code is hidden.
        /// </summary>
        public GridLength ActivationCodeTitleRow => ShowActivationCode ? 25 : 0;
        public GridLength ActivationCodeRow => ShowActivationCode ? 35 : 0;

        /// <summary>
        /// Each insurance enabled flag defaults to true when the configuration or field is missing.
        /// It follows the field's IsEnabled otherwise, and is always false while the uninsured box
        /// is ticked.
        /// </summary>
        public bool IsInsuranceCompanyEnabled
        {
            get
            {
                bool value=true;
                if (Form != null && Form.InsuranceCompany != null)
                    value = Form.InsuranceCompany.IsEnabled;
                return value && !UninsuredCheckbox;

            }
        }
        public bool IsInsuranceGroupEnabled
        {
            get
            {
                bool value = true;
                if (Form != null && Form.GroupNumber != null)
                    value = Form.GroupNumber.IsEnabled;
                return value && !UninsuredCheckbox;
            }
        }
        public bool IsInsuranceIDEnabled
        {
            get
            {
                bool value = true;
                if (Form != null && Form.InsurancePlanId != null)
                    value = Form.InsurancePlanId.IsEnabled;
                return value && !UninsuredCheckbox;
            }
        }
        public bool IsInsuranceUsernameEnabled
        {
            get
            {
                bool value = true;
                if (Form != null && Form.InsurancePortalUsername != null)
                    value = Form.InsurancePortalUsername.IsEnabled;
                return value && !UninsuredCheckbox;
            }
        }
        public bool IsInsurancePasswordEnabled
        {
            get
            {
                bool value = true;
                if (Form != null && Form.InsurancePortalPassword != null)
                    value = Form.InsurancePortalPassword.IsEnabled;
                return value && !UninsuredCheckbox;
            }
        }
        public bool IsInsuranceUrlEnabled
        {
            get
            {
                bool value = true;
                if (Form != null && Form.InsurancePortalUrl != null)
                    value = Form.InsurancePortalUrl.IsEnabled;

                return value && !UninsuredCheckbox;
            }
        }
    }
}
