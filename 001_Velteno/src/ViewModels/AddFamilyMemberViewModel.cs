/*
 * Backs a Xamarin.Forms screen that collects a new family member's name, birth date, relationship,
 * contact, home address, work address and insurance details, then posts them as a profile.
 * OnAppearing fetches an ActivationCodeForm whose field settings drive both the required-field
 * checks in ValidateInputs and the row heights the view binds to. Picker choices arrive through
 * the On...Selected handlers as indexes, and the index setters push each value back to the
 * matching picker on profilePage. The birth date fields are chained: the year index sets the month
 * count, the month sets the day count, and each list rebuild clamps the current selection. Saving
 * trims and validates the inputs, builds a BaseUser, posts it, then adds the reply to DataHolder's
 * family list and its cache.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Insurance;
using Velteno.Views.Profiles;
using Newtonsoft.Json;
using Xamarin.Forms;

#endregion

namespace Velteno.ViewModels
{
    /// <summary>
    /// View model for the add-member screen; the birth date fields hold picker indexes rather than
    /// calendar values, and most text fields start as empty strings.
    /// </summary>
    public class AddFamilyMemberViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        private string _firstname = "";
        private string _middlename = "";
        private string _lastname = "";
        private string _email = "";
        private string _mobileNumber = "";
        private string _ssn = "";
        private int _stateSelectedIndex;
        private int _relationSelectedIndex;
        private int _selectedGenderIndex;
        private int _selectedSuffixIndex;
        private int _selectedTitleIndex;
        private string _streetOne = "";
        private string _streetTwo = "";
        private string _city = "";
        private string _zip = "";
        private string _workStreetOne = "";
        private string _workStreetTwo = "";
        private string _workCity = "";
        private string _workZip = "";
        private int _workStateSelectedIndex;
        /// <summary>
        /// Oldest year bound for the Years list; the list itself stops one year after it, at 1901.
        /// </summary>
        private readonly int MIN_YEAR = 1900;
        /// <summary>
        /// Month labels in calendar order; MONTH_COUNT takes a prefix of this array, so index 0
        /// must stay January for SelectedMonth + 1 to give the month number.
        /// </summary>
        public string[] _allmonths = new[]
        {
            "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV",
            "DEC"
        };

        /// <summary>
        /// Zero-based index into Months, so 0 is January; it is -1 while the month list is being
        /// swapped or when a picked label is not found.
        /// </summary>
        public int _selectedMonth;

        /// <summary>
        /// Index into Years, where index 0 is the current year, so the value is also the number of
        /// years back from now; IsAdult uses it as the starting age.
        /// </summary>
        public int _selectedYear;

        /// <summary>
        /// Zero-based index into Days, so the day of the month is SelectedDay + 1.
        /// </summary>
        public int _selectedDay;

        /// <summary>
        /// Counts the days of a given month and year, including 29 for February in leap years.
        /// </summary>
        private Calendar calendar = new GregorianCalendar();
        /// <summary>
        /// How many months the month picker offers: the current month number when the current year
        /// is chosen, otherwise 12.
        /// </summary>
        private int _monthCount;
        private string[] _months = new string[0];

        private ObservableCollection<string> _days = new ObservableCollection<string>();
        /// <summary>
        /// Number of days the day picker offers for the chosen month and year.
        /// </summary>
        private int _maxDays;
        private bool _sameAddress;
        private bool _sameWorkAddress;
        private bool _sameInsurance;
        private string _insuranceCompany = "";
        private string _insurancePlanId = "";
        private string _groupId = "";
        private string _insuranceCompanyId = "";
        private string _insuredUserName = "";
        private string _insuredAccessKey = "";
        /// <summary>
        /// Field configuration set by LoadConfiguration; it is null until that call completes, and
        /// the height properties return 0 meanwhile.
        /// </summary>
        private ActivationCodeForm _form;

        /// <summary>
        /// Raised alongside Form so bindings can tell when the configuration has arrived.
        /// </summary>
        private bool _isFormLoaded;

        public ICommand SaveCommand { get; set; }
        public ICommand SameAddressCommand { get; set; }
        public ICommand SameWorkAddressCommand { get; set; }

        public ICommand EmailHelpCommand { get; set; }


        public ICommand SSNHelpCommand { get; set; }


        public ICommand NameHelpCommand { get; set; }

        /// <summary>
        /// The setters for state, relation, gender, suffix, title, month and day reach this page's
        /// pickers directly, so it has to be set before any of them runs; SelectedYear, Months and
        /// Days check it for null first.
        /// </summary>
        public AddFamilyMemberPage profilePage { get; set; }

        public ICommand SameInsuranceCommand { get; set; }

        public ICommand SelectCompanyCommand { get; set; }

        public ICommand ClearInsuranceCommand { get; set; }

        /// <summary>
        /// Wires the action bar and every command, and calls processDate so the year, month and day
        /// lists start at the default year before the view binds.
        /// </summary>
        public AddFamilyMemberViewModel(INavigationService navigationService) : base(navigationService,
            false)
        {
            _navigationService = navigationService;
            InitActionBar();
            SelectCompanyCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SelectInsuranceProvider, ScreenName.AddFamilyMember);
                // SimpleIoc's GetInstance returns the container's shared instance, so the value
                // set here is what the partner screen's view model holds when it opens;
                // SetInsuranceCompany takes a partner chosen later.
                SimpleIoc.Default.GetInstance<InsuranceTPartnersViewModel>().isFromEdit = 2;
                _navigationService.GoTo(typeof(InsuranceTPartnersPage));
            });
            SaveCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Save, ScreenName.AddFamilyMember);
                // Validation, the post and the follow-up dialog all happen inside
                // AddFamilyMemberPage; nothing is sent if validation fails.
                await AddFamilyMemberPage();
            });
            SameAddressCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SameAsMeAddress, ScreenName.AddFamilyMember);
                // Copies the signed-in user's home address only when the box is checked;
                // unchecking leaves the copied values in place.
                if (SameAddress) PopulateHomeAddress();
            });
            SameWorkAddressCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SameAsMeAddress, ScreenName.AddFamilyMember);
                // Same as above for the work address; unchecking does not clear the work fields.
                if (SameWorkAddress) PopulateWordAddress();
            });
            SSNHelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SSNHelp, ScreenName.AddFamilyMember);
                // The number passed to GetFormattedMsg travels with the help text; the alert only
                // shows it and changes no state.
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(46, AppResources.SSN_HELP_TEXT),
                    AppResources.Amaze, AppResources.Okay);
            });
            NameHelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.NameHelp, ScreenName.AddFamilyMember);
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(168, AppResources.NAME_HELP_TEXT),
                    AppResources.Amaze, AppResources.Okay);
            });
            EmailHelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.EmailHelp, ScreenName.AddFamilyMember);
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(47, AppResources.EMAIL_HELP_TEXT),
                    AppResources.Amaze, AppResources.Okay);
            });
            // Runs before the page is attached; SelectedYear, Months and Days skip their picker
            // work while profilePage is still null.
            processDate();

            SameInsuranceCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SameAsMeInsurance, ScreenName.AddFamilyMember);
                // Copies the user's insurer name, plan, group and company id; the insured user
                // name and access key are not copied.
                if (SameInsurance) PopulateInsuranceData();
            });
            ClearInsuranceCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Clear, ScreenName.AddFamilyMember);
                // Clears only the company name and id; plan, group and credentials stay as
                // entered.
                ResetInsuranceCompany();
            });
        }

        /// <summary>
        /// Fetches the form configuration on every appearance and replaces the previous Form.
        /// </summary>
        public void OnAppearing()
        {
            LoadConfiguration();
        }

        /// <summary>
        /// Reads DataHolder.Instance.User and overwrites the four insurance fields, even with empty
        /// values.
        /// </summary>
        private void PopulateInsuranceData()
        {
            FamilyMemberResponse response = DataHolder.Instance.User;
            InsuranceCompany = response.UserInsuranceCompanyName;
            InsurancePlanId = response.UserInsurancePlanId;
            GroupId = response.UserInsuranceGroupNumber;
            InsuranceCompanyId = response.UserInsuranceCompanyId;
        }

        /// <summary>
        /// Takes a chosen trading partner: its pokitdokTPID becomes the company id and its
        /// payerName the displayed company.
        /// </summary>
        public void SetInsuranceCompany(Velteno.Models.PokitDok.TradingPartner item)
        {
            InsuranceCompanyId = item.pokitdokTPID;
            InsuranceCompany = item.payerName;
        }

        public void ResetInsuranceCompany()
        {
            InsuranceCompanyId = "";
            InsuranceCompany = "";
        }

        private void InitActionBar()
        {
            LeftViewImage = ImageSource.FromFile("ic_back.png");
            ShowLeftView = true;
            // The back arrow goes through OnBackPressed, so leaving by the arrow asks for
            // confirmation first.
            LeftMenuItemCommand = new RelayCommand(async () => { await OnBackPressed(); });
        }

        private void PopulateHomeAddress()
        {
            try
            {
                // Any exception while copying, such as a missing User, is swallowed, and fields
                // assigned before it keep their new values.
                var address = DataHolder.Instance.User.homeAddress;
                if (address != null)
                {
                    StreetOne = address.address1;
                    StreetTwo = address.address2;
                    City = address.city;
                    Zip = address.postalCode;
                    // A state code not found in DataHolder.Instance.States yields -1; the setter
                    // then leaves the picker alone and the payload treats it as no state.
                    if (!string.IsNullOrEmpty(address.stateCode))
                        StateSelectedIndex =
                            DataHolder.Instance.States.FindIndex(val => val.stateCode == address.stateCode);
                }
            }
            catch (Exception e)
            {
            }
        }

        private void PopulateWordAddress()
        {
            // Same copy as PopulateHomeAddress, but from the user's work address into the Work
            // fields.
            var address = DataHolder.Instance.User.workAddress;
            try
            {
                if (address != null)
                {
                    WorkStreetOne = address.address1;
                    WorkStreetTwo = address.address2;
                    WorkCity = address.city;
                    WorkZip = address.postalCode;
                    if (!string.IsNullOrEmpty(address.stateCode))
                        WorkStateSelectedIndex =
                            DataHolder.Instance.States.FindIndex(val => val.stateCode == address.stateCode);
                }
            }
            catch (Exception e)
            {
            }
        }

        public void OnDisappearing()
        {
        }

        /// <summary>
        /// Asks for confirmation; on Leave every field is cleared before going back, so this view
        /// model is empty if shown again, and on Stay nothing changes.
        /// </summary>
        public async Task OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.AddFamilyMember);
            var response = await UserDialogs.Instance.ConfirmAsync(
                StringResources.GetFormattedMsg(34, AppResources.LEAVE_WITHOUT_SAVING), AppResources.Amaze,
                AppResources.Leave, AppResources.Stay);
            if (response)
            {
                ResetModel();
                _navigationService.GoBack();
            }
        }

        /// <summary>
        /// Returns every input to its starting value; SelectedYear 0 is only transient, because the
        /// final processDate sets it back to the default year and rebuilds the day list.
        /// </summary>
        private void ResetModel()
        {
            Firstname = "";
            Middlename = "";
            Lastname = "";
            SelectedDay = 0;
            SelectedMonth = 0;
            // With year index 0 the month list briefly shrinks to the months elapsed this year
            // until processDate below restores the default year.
            SelectedYear = 0;
            SelectedGenderIndex = 0;

            StreetOne = "";
            StreetTwo = "";
            City = "";
            Zip = "";
            SSN = "";
            SameAddress = false;

            WorkStreetOne = "";
            WorkStreetTwo = "";
            WorkCity = "";
            WorkZip = "";
            WorkStateSelectedIndex = 0;

            Email = "";
            MobileNumber = "";
            RelationSelectedIndex = 0;
            StateSelectedIndex = 0;
            SameAddress = false;
            SameWorkAddress = false;
            SelectedSuffixIndex = 0;
            SelectedTitleIndex = 0;

            InsuranceCompany = "";
            InsurancePlanId = "";
            InsuranceCompanyId = "";
            GroupId = "";
            InsuredUserName = "";
            InsuredAccessKey = "";
            SameInsurance = false;
            processDate();
        }

        /// <summary>
        /// An address counts as empty only when street one, city and zip are all empty and no real
        /// state is picked; street two alone does not make it non-empty, and index 0 or -1 both
        /// mean no state.
        /// </summary>
        private bool IsEmptyAddress()
        {
            if (string.IsNullOrEmpty(StreetOne) && string.IsNullOrEmpty(City) && string.IsNullOrEmpty(Zip) &&
                StateSelectedIndex <= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Same emptiness rule for the work fields.
        /// </summary>
        private bool IsEmptyWorkAddress()
        {
            if (string.IsNullOrEmpty(WorkStreetOne) && string.IsNullOrEmpty(WorkCity) && string.IsNullOrEmpty(WorkZip) &&
                WorkStateSelectedIndex <= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Saves the member: validates, builds the payload, posts it, and on success updates the
        /// local family list and its cache before asking whether to add another; when Item2 is
        /// false nothing further happens here.
        /// </summary>
        public async Task AddFamilyMemberPage()
        {
            if (ValidateInputs())
            {
                // dateOfBirth turns the three indexes back into a date, e.g. year index 30, month
                // index 1 and day index 14 give month 2, day 15 of the year 30 years back. Child
                // relationships send empty SSN and insurance fields even if filled, email goes
                // only for adults, and gender and title use the neutral lists at the same index as
                // the displayed Genders and Titles, so those lists must stay aligned.
                var payload = new BaseUser
                {
                    firstName = Firstname,
                    middleName = Middlename,
                    lastName = Lastname,
                    personalEmail = IsAdult ? Email : "",
                    mobileNumber = MobileNumber,
                    assignedPrivilege = "View",
                    gender = Constants.Genders_Neutral[SelectedGenderIndex],
                    dateOfBirth = new DateTime(DateTime.Now.Year - SelectedYear, SelectedMonth + 1, SelectedDay + 1),
                    relationship = DataHolder.Instance.RelationshipNames[RelationSelectedIndex],
                    ssn = IsChildSelected ? "" : SSN,
                    insuranceCompany = IsChildSelected ? "" : InsuranceCompany,
                    insurancePlanId = IsChildSelected ? "" : InsurancePlanId,
                    insuranceCompanyId = IsChildSelected ? "" : InsuranceCompanyId,
                    groupId = IsChildSelected ? "" : GroupId,
                    insuredUserName = IsChildSelected ? "" : InsuredUserName,
                    insuredAccessKey = IsChildSelected ? "" : InsuredAccessKey,
                    title = SelectedTitleIndex > 0 && SelectedTitleIndex < Constants.Titles.Count
                        ? Constants.Titles_Neutral[SelectedTitleIndex]
                        : ""
                };
                // A non-empty home address goes out as alternateAddress with useAlternateAddress
                // set; a state index of 0 or below and an empty zip are sent as null rather than
                // empty text.
                if (!IsEmptyAddress())
                {
                    payload.alternateAddress = new Address
                    {
                        id = null,
                        address1 = StreetOne,
                        address2 = StreetTwo,
                        city = City,
                        stateCode = StateSelectedIndex <= 0 ? null : DataHolder.Instance.States[StateSelectedIndex].stateCode,
                        postalCode = string.IsNullOrEmpty(Zip) ? null : Zip
                    };
                    payload.useAlternateAddress = true;
                }

                // The work address is sent when any of its main fields is filled; the relationship
                // does not gate it here, and empty state and zip again become null.
                if (!IsEmptyWorkAddress())
                {
                    payload.workAddress = new Address
                    {
                        id = null,
                        address1 = WorkStreetOne,
                        address2 = WorkStreetTwo,
                        city = WorkCity,
                        stateCode = WorkStateSelectedIndex <= 0 ? null : DataHolder.Instance.States[WorkStateSelectedIndex].stateCode,
                        postalCode = string.IsNullOrEmpty(WorkZip) ? null : WorkZip
                    };
                }
                var json = JsonConvert.SerializeObject(payload);

                // Invoke returns a tuple whose Item1 is the deserialized FamilyMemberResponse and
                // whose Item2 is the success flag checked below.
                var response = await ApiManager.Invoke(Constants.BASE_URL + "/mazapi/v1/members/profile",
                    ApiType.Post, typeof(FamilyMemberResponse), json, true);
                if (response.Item2)
                {
                    var data = (FamilyMemberResponse) response.Item1;
                    // Falls back to the relationship that was sent when the reply leaves it empty,
                    // so the cached entry carries one.
                    if (string.IsNullOrEmpty(data.relationship))
                    {
                        data.relationship = payload.relationship;
                    }
                    DataHolder.Instance.FamilyMembers.Add(data);
                    // Reassigns a new List copy that already holds the added member.
                    DataHolder.Instance.FamilyMembers = DataHolder.Instance.FamilyMembers.ToList();

                    // Rewrites the cached family-details response for the current user so a later
                    // cached read includes the new member; -1 stands in as the id when the user
                    // has none.
                    UpdateCacheResponse(DataHolder.Instance.User.id ?? -1, DataHolder.Instance.FamilyMembers);

                    var response2 = await UserDialogs.Instance.ConfirmAsync(
                        StringResources.GetFormattedMsg(45, AppResources.PROFILE_ADDED_1), AppResources.Amaze,
                        AppResources.YesAddAnother, AppResources.DoneAdding);
                    // Yes clears the form for another entry; otherwise GoBack is called and the
                    // form is cleared afterwards.
                    if (response2)
                    {
                        ResetModel();
                    }
                    else
                    {
                        _navigationService.GoBack();
                        ResetModel();
                    }
                }
            }
        }

        /// <summary>
        /// Serializes the whole list and stores it under the cache key of the family-details URL
        /// for that user id, replacing what was cached there.
        /// </summary>
        protected void UpdateCacheResponse(int userId, System.Collections.Generic.List<FamilyMemberResponse> _data)
        {
            var source = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(
                ApiManager.GetCacheKey(URLManager.GetFamilyDetailsUrl(userId)), source);
        }

        /// <summary>
        /// Passes each free-text field through Utility.TrimInput before validation so the emptiness
        /// checks and the payload see processed text; SSN and the insurance fields are not
        /// included.
        /// </summary>
        private void TrimInputs()
        {
            Email = Utility.TrimInput(Email);
            MobileNumber = Utility.TrimInput(MobileNumber);
            Firstname = Utility.TrimInput(Firstname);
            Middlename = Utility.TrimInput(Middlename);
            Lastname = Utility.TrimInput(Lastname);
            StreetOne = Utility.TrimInput(StreetOne);
            StreetTwo = Utility.TrimInput(StreetTwo);
            City = Utility.TrimInput(City);
            Zip = Utility.TrimInput(Zip);
            WorkStreetOne = Utility.TrimInput(WorkStreetOne);
            WorkStreetTwo = Utility.TrimInput(WorkStreetTwo);
            WorkCity = Utility.TrimInput(WorkCity);
            WorkZip = Utility.TrimInput(WorkZip);
        }

        /// <summary>
        /// Checks fields in screen order and stops at the first failure, showing one message for
        /// it; a field is required only when its form entry reports IsRequiredVisible, so Form must
        /// be loaded first. Returns true only when every check passes.
        /// </summary>
        private bool ValidateInputs()
        {
            TrimInputs();
            if (Form.FirstName.IsRequiredVisible && string.IsNullOrEmpty(Firstname))
            {
                ShowMissingParam(41, Form.FirstName.title);
                return false;
            }

            if (Form.MiddleName.IsRequiredVisible && string.IsNullOrEmpty(Middlename))
            {
                ShowMissingParam(42, Form.MiddleName.title);
                return false;
            }

            if (Form.LastName.IsRequiredVisible && string.IsNullOrEmpty(Lastname))
            {
                ShowMissingParam(42, Form.LastName.title);
                return false;
            }

            if (Form.Gender.IsRequiredVisible && SelectedGenderIndex <= 0)
            {
                ShowMessage(StringResources.GetFormattedMsg(48, AppResources.SELECT_GENDER));
                return false;
            }

            // -1 in any part marks no choice, which is what the selection handlers store when the
            // picked text is not in the list.
            if (Form.DateOfBirth.IsRequiredVisible)
            {
                if (SelectedDay == -1 || SelectedMonth == -1 || SelectedYear == -1)
                {
                    ShowMissingParam(43, Form.DateOfBirth.title);
                    return false;
                }
            }

            // An empty optional number passes; a non-empty one must satisfy
            // Utility.IsValidPhoneNumber whenever the field is visible, required or not.
            if (Form.MobileNumber.IsRequiredVisible && string.IsNullOrEmpty(MobileNumber))
            {
                ShowMissingParam(43, Form.MobileNumber.title);
                return false;
            }
            else if (Form.MobileNumber.IsVisible && !string.IsNullOrEmpty(MobileNumber) &&
                     !Utility.IsValidPhoneNumber(MobileNumber))
            {
                ShowMissingParam(44, AppResources.aValid + " " + Form.MobileNumber.title);
                return false;
            }

            // Email is required only for adults, matching EmailHeight hiding the row for minors,
            // but any entered email must be valid regardless of age.
            if (IsAdult && Form.Email.IsRequiredVisible && string.IsNullOrEmpty(Email))
            {
                ShowMissingParam(43, Form.Email.title);
                return false;
            }
            else if (!string.IsNullOrEmpty(Email) && !Utility.IsValidEmail(Email))
            {
                ShowMissingParam(195, AppResources.ENTER_VALID_EMAIL);
                return false;
            }

            if (Form.Relationship.IsRequiredVisible && RelationSelectedIndex <= 0)
            {
                ShowMessage(StringResources.GetFormattedMsg(49, AppResources.SELECT_RELATIONSHIP));
                return false;
            }

            // SSN is skipped for child relationships; when required it must be exactly 4
            // characters, so 3 or 9 characters fail.
            if (!IsChildSelected)
            {
                if (Form.SocialSecurityNumber.IsRequiredVisible && string.IsNullOrEmpty(SSN))
                {
                    ShowMissingParam(195, Form.SocialSecurityNumber.title);
                    return false;
                }
                else if (Form.SocialSecurityNumber.IsRequiredVisible && SSN.Length > 0 && SSN.Length != 4)
                {
                    ShowMessage(StringResources.GetFormattedMsg(49, AppResources.SSN_INVALID_TEXT));
                    return false;
                }
            }

            if (Form.Street1.IsRequiredVisible && string.IsNullOrEmpty(StreetOne))
            {
                ShowMissingParam(43, Form.Street1.title);
                return false;
            }

            if (Form.Street2.IsRequiredVisible && string.IsNullOrEmpty(StreetTwo))
            {
                ShowMissingParam(43, Form.Street2.title);
                return false;
            }

            if (Form.City.IsRequiredVisible && string.IsNullOrEmpty(City))
            {
                ShowMissingParam(43, Form.City.title);
                return false;
            }

            if (Form.State.IsRequiredVisible && StateSelectedIndex <= 0)
            {
                ShowMissingParam(43, Form.State.title);
                return false;
            }

            // Zip format is checked with Utility.IsValidPostalCode whenever text is present, even
            // if the field is optional; the work zip below follows the same rule.
            if (Form.PostalCode.IsRequiredVisible && string.IsNullOrEmpty(Zip))
            {
                ShowMissingParam(43, Form.PostalCode.title);
                return false;
            }
            else if (!string.IsNullOrEmpty(Zip) && !Utility.IsValidPostalCode(Zip))
            {
                ShowMissingParam(43, AppResources.aValid + " " + Form.PostalCode.title);
                return false;
            }

            if (Form.WorkStreet1.IsRequiredVisible && string.IsNullOrEmpty(WorkStreetOne))
            {
                ShowMissingParam(43, Form.WorkStreet1.title);
                return false;
            }

            if (Form.WorkStreet2.IsRequiredVisible && string.IsNullOrEmpty(WorkStreetTwo))
            {
                ShowMissingParam(43, Form.WorkStreet2.title);
                return false;
            }

            if (Form.WorkCity.IsRequiredVisible && string.IsNullOrEmpty(WorkCity))
            {
                ShowMissingParam(43, Form.WorkCity.title);
                return false;
            }

            if (Form.WorkState.IsRequiredVisible && WorkStateSelectedIndex <= 0)
            {
                ShowMissingParam(43, Form.WorkState.title);
                return false;
            }

            if (Form.WorkPostalCode.IsRequiredVisible && string.IsNullOrEmpty(WorkZip))
            {
                ShowMissingParam(43, Form.WorkPostalCode.title);
                return false;
            }
            else if (!string.IsNullOrEmpty(WorkZip) && !Utility.IsValidPostalCode(WorkZip))
            {
                ShowMissingParam(43, AppResources.aValid + " " + Form.WorkPostalCode.title);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Builds the text as the PleaseEnter resource, the field name and a period, and passes it
        /// with the message number to GetFormattedMsg before showing it.
        /// </summary>
        public void ShowMissingParam(int number, string param)
        {
            ShowMessage(StringResources.GetFormattedMsg(number, AppResources.PleaseEnter + " " + param + "."));
        }

        /// <summary>
        /// Maps the picked relationship text to its index in RelationshipNames, stopping at the
        /// first match; unmatched text leaves the index as it was.
        /// </summary>
        public void OnRelationSelected(object sender, string e)
        {
            for (var i = 0; i < DataHolder.Instance.RelationshipNames.Count; i++)
            {
                if (e == DataHolder.Instance.RelationshipNames[i])
                {
                    RelationSelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// IndexOf gives -1 for an unknown title; the setter then leaves the picker alone and the
        /// payload sends an empty title.
        /// </summary>
        public void OnTitleSelected(object sender, string e)
        {
            SelectedTitleIndex = Constants.Titles.IndexOf(e);
        }

        /// <summary>
        /// Index into Constants.Genders; an unknown value gives -1, which ValidateInputs treats
        /// like no choice when gender is required.
        /// </summary>
        public void OnGenderSelected(object sender, string e)
        {
            SelectedGenderIndex = Constants.Genders.IndexOf(e);
        }


        /// <summary>
        /// Days holds the texts 1 to MAX_DAYS, so the index is the day minus one; text not in the
        /// list gives -1.
        /// </summary>
        public void OnDaySelected(object sender, string e)
        {
            SelectedDay = Days.IndexOf(e);
        }

        /// <summary>
        /// A label beyond MONTH_COUNT is not in Months and gives -1.
        /// </summary>
        public void OnMonthSelected(object sender, string e)
        {
            SelectedMonth = System.Array.FindIndex(Months, item => item == e);
        }

        /// <summary>
        /// Years runs from the current year downward, so picking the year three back gives index 3.
        /// </summary>
        public void OnYearSelected(object sender, string e)
        {
            SelectedYear = System.Array.FindIndex(Years, item => item == e);
        }

        /// <summary>
        /// Matches on state code and keeps scanning, so with repeated codes the last match wins; no
        /// match leaves the index unchanged.
        /// </summary>
        public void OnStateSelected(object sender, string e)
        {
            for (var i = 0; i < DataHolder.Instance.States.Count; i++)
            {
                if (e == DataHolder.Instance.States[i].stateCode)
                {
                    StateSelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Also moves the states picker and fires its change event, but only for in-range values;
        /// -1 is stored without touching the picker.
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
                    profilePage.GetStatesPicker().SelectedIndex = StateSelectedIndex;
                    profilePage.GetStatesPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Besides syncing the relations picker, a change re-raises IsChildSelected and every
        /// work-address height, since those rows collapse for child relationships.
        /// </summary>
        public int RelationSelectedIndex
        {
            get => _relationSelectedIndex;
            set
            {
                _relationSelectedIndex = value;
                RaisePropertyChanged(() => RelationSelectedIndex);
                if (RelationSelectedIndex >= 0 && RelationSelectedIndex < DataHolder.Instance.Relationships.Count)
                {
                    profilePage.GetRelationsPicker().SelectedIndex = RelationSelectedIndex;
                    profilePage.GetRelationsPicker().FireSelectedIndexChanged();
                }
                RaisePropertyChanged(() => IsChildSelected);
                RaisePropertyChanged(() => WorkAddressLabelHeight);
                RaisePropertyChanged(() => WorkAddressStreetOneRowHeight);
                RaisePropertyChanged(() => WorkAddressStreetTwoRowHeight);
                RaisePropertyChanged(() => WorkAddressCityRowHeight);
                RaisePropertyChanged(() => WorkStateAndZipRowHeight);
            }
        }

        /// <summary>
        /// Out-of-range values, including -1, are stored but not pushed to the gender picker.
        /// </summary>
        public int SelectedGenderIndex
        {
            get => _selectedGenderIndex;
            set
            {
                _selectedGenderIndex = value;
                RaisePropertyChanged(() => SelectedGenderIndex);
                if (SelectedGenderIndex >= 0 && SelectedGenderIndex < Constants.Genders.Count)
                {
                    profilePage.GetGenderPicker().SelectedIndex = SelectedGenderIndex;
                    profilePage.GetGenderPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// The suffix is tracked and synced to its picker but is not part of the saved payload.
        /// </summary>
        public int SelectedSuffixIndex
        {
            get => _selectedSuffixIndex;
            set
            {
                _selectedSuffixIndex = value;
                RaisePropertyChanged(() => SelectedSuffixIndex);
                if (SelectedSuffixIndex >= 0 && SelectedSuffixIndex < Constants.Suffixes.Count)
                {
                    profilePage.GetSuffixPicker().SelectedIndex = SelectedSuffixIndex;
                    profilePage.GetSuffixPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Out-of-range values are stored but not pushed to the title picker.
        /// </summary>
        public int SelectedTitleIndex
        {
            get => _selectedTitleIndex;
            set
            {
                _selectedTitleIndex = value;
                RaisePropertyChanged(() => SelectedTitleIndex);
                if (SelectedTitleIndex >= 0 && SelectedTitleIndex < Constants.Titles.Count)
                {
                    profilePage.GetTitlePicker().SelectedIndex = SelectedTitleIndex;
                    profilePage.GetTitlePicker().FireSelectedIndexChanged();
                }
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

        public string Middlename
        {
            get => _middlename;
            set
            {
                _middlename = value;
                RaisePropertyChanged(() => Middlename);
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

        /// <summary>
        /// Trims on every set, so assigning null throws a NullReferenceException; TrimInputs later
        /// applies Utility.TrimInput as well.
        /// </summary>
        public string Email
        {
            get => _email;
            set
            {
                _email = value.Trim();
                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// Trims on set like Email, so null cannot be assigned.
        /// </summary>
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                _mobileNumber = value.Trim();
                RaisePropertyChanged(() => MobileNumber);
            }
        }

        /// <summary>
        /// Trims on set; the 4-character rule in ValidateInputs is checked on the trimmed value.
        /// </summary>
        public string SSN
        {
            get => _ssn;
            set
            {
                _ssn = value.Trim();
                RaisePropertyChanged(() => SSN);
            }
        }

        public string StreetOne
        {
            get => _streetOne;
            set
            {
                _streetOne = value;
                RaisePropertyChanged(() => StreetOne);
            }
        }

        public string StreetTwo
        {
            get => _streetTwo;
            set
            {
                _streetTwo = value;
                RaisePropertyChanged(() => StreetTwo);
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

        /// <summary>
        /// Trims on set like Email, before the postal code check in ValidateInputs sees it.
        /// </summary>
        public string Zip
        {
            get => _zip;
            set
            {
                _zip = value.Trim();
                RaisePropertyChanged(() => Zip);
            }
        }

        public string WorkStreetOne
        {
            get => _workStreetOne;
            set
            {
                _workStreetOne = value;
                RaisePropertyChanged(() => WorkStreetOne);
            }
        }

        public string WorkStreetTwo
        {
            get => _workStreetTwo;
            set
            {
                _workStreetTwo = value;
                RaisePropertyChanged(() => WorkStreetTwo);
            }
        }

        public string WorkCity
        {
            get => _workCity;
            set
            {
                _workCity = value;
                RaisePropertyChanged(() => WorkCity);
            }
        }

        /// <summary>
        /// Trims on set like Zip.
        /// </summary>
        public string WorkZip
        {
            get => _workZip;
            set
            {
                _workZip = value.Trim();
                RaisePropertyChanged(() => WorkZip);
            }
        }

        /// <summary>
        /// Same matching as OnStateSelected, but for the work state.
        /// </summary>
        public void OnWorkStateSelected(object sender, string e)
        {
            for (var i = 0; i < DataHolder.Instance.States.Count; i++)
            {
                if (e == DataHolder.Instance.States[i].stateCode)
                {
                    WorkStateSelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// In-range values also move the work states picker and fire its change event.
        /// </summary>
        public int WorkStateSelectedIndex
        {
            get => _workStateSelectedIndex;
            set
            {
                _workStateSelectedIndex = value;
                RaisePropertyChanged(() => WorkStateSelectedIndex);
                if (WorkStateSelectedIndex >= 0 && WorkStateSelectedIndex < DataHolder.Instance.States.Count)
                {
                    profilePage.GetWorkStatesPicker().SelectedIndex = WorkStateSelectedIndex;
                    profilePage.GetWorkStatesPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Places the birth date at Constants.DefaultYear: the day count comes from the selected
        /// month in that year, and the year index becomes the years between now and it, which
        /// through SelectedYear's setter also resets the month list.
        /// </summary>
        public void processDate()
        {
            var curYear = Constants.DefaultYear;
            var curMonth = SelectedMonth + 1;
            MAX_DAYS = calendar.GetDaysInMonth(curYear, curMonth);
            SelectedYear = DateTime.Now.Year - curYear;
        }

        /// <summary>
        /// Recomputes the day count before raising events: for the current month of the current
        /// year, year index 0, only days up to today are offered, so on the 9th the list is 1 to 9;
        /// otherwise it is the month's length in the chosen year. Negative values, used while lists
        /// are swapped, skip this.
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
                    {
                        MAX_DAYS = DateTime.Now.Day;
                    }
                    else
                    {
                        MAX_DAYS = calendar.GetDaysInMonth(DateTime.Now.Year - SelectedYear, value + 1);
                    }
                }

                RaisePropertyChanged(() => SelectedMonth);
                RaisePropertyChanged(() => IsAdult);
                // Android-only sync, skipped while SelectedDay is -1, which the Days setter sets
                // while it swaps the day list.
                if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                {
                    profilePage.GetMonthPicker().SelectedIndex = SelectedMonth;
                    profilePage.GetMonthPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Index 0 is the current year, which limits months to those elapsed so far, e.g. in month
        /// 5 only JAN to MAY; any other year offers all 12. Setting MONTH_COUNT rebuilds Months,
        /// which may clamp SelectedMonth and through it the day list.
        /// </summary>
        public int SelectedYear
        {
            get => _selectedYear;
            set
            {
                _selectedYear = value;
                MONTH_COUNT = _selectedYear == 0 ? calendar.GetMonth(DateTime.Now) : 12;
                
                RaisePropertyChanged(() => SelectedYear);
                RaisePropertyChanged(() => IsAdult);
                RaisePropertyChanged(() => EmailHeight);
                 // The year picker index is set on every platform, but its change event fires only
                 // on Android with a day selected.
                 if (profilePage != null && profilePage.GetYearPicker() != null) {
                    profilePage.GetYearPicker().SelectedIndex = SelectedYear;
                    if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                    {
                        profilePage.GetYearPicker().FireSelectedIndexChanged();
                    }
                 }
            }
        }

        /// <summary>
        /// Starts from the year difference and subtracts one when this year's birthday has not come
        /// yet. Example: year index 18 with birth month index 5 while the current month index is 2
        /// gives 17, so not an adult; in the current month the day index decides.
        /// </summary>
        public bool IsAdult
        {
            get
            {
                var age = SelectedYear;
                if (SelectedMonth > DateTime.Now.Month - 1)
                {
                    age--;
                }
                else if (SelectedMonth == DateTime.Now.Month - 1)
                {
                    if (SelectedDay > DateTime.Now.Day - 1)
                        age--;
                }

                
                return age >= 18;
            }
        }

        /// <summary>
        /// The email row shows only for adults; 0 collapses it.
        /// </summary>
        public float EmailHeight => IsAdult ? 30 : 0;

        /// <summary>
        /// Raises IsAdult because the day decides it when the birth month is the current month.
        /// </summary>
        public int SelectedDay
        {
            get => _selectedDay;
            set
            {
                _selectedDay = value;
                RaisePropertyChanged(() => SelectedDay);
                RaisePropertyChanged(() => IsAdult);
                if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                {
                    profilePage.GetDayPicker().SelectedIndex = SelectedDay;
                    profilePage.GetDayPicker().FireSelectedIndexChanged();
                }
            }
        }

        /// <summary>
        /// Rebuilds Months from the first MONTH_COUNT labels on every set, e.g. 4 gives JAN to APR.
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
        /// Swaps the picker's source by clearing it first, then restores the month index, clamped
        /// to the last entry if it no longer fits: index 7 with 5 months becomes 4. Setting -1
        /// first skips the day recount in SelectedMonth's setter during the swap, and nothing
        /// happens to the picker while profilePage or its month picker is missing.
        /// </summary>
        public string[] Months
        {
            get => _months;
            set
            {
                _months = value;
                if (profilePage != null && profilePage.GetMonthPicker() != null) {
                var index = SelectedMonth;
                SelectedMonth = -1;
                profilePage.GetMonthPicker().ItemsSource = null;
                profilePage.GetMonthPicker().ItemsSource = Months;
                if (index >= MONTH_COUNT)
                {
                    SelectedMonth = MONTH_COUNT - 1;
                }
                else
                {
                    SelectedMonth = index;
                }
                }
            }
        }

        /// <summary>
        /// Same pattern for days: clear, reattach, then restore the day index clamped to the last
        /// day, so day index 30, the 31st, with 30 days becomes 29.
        /// </summary>
        public ObservableCollection<string> Days
        {
            get => _days;
            set
            {
                _days = value;
                RaisePropertyChanged(() => Days);
                if (profilePage != null && profilePage.GetDayPicker() != null) {
                var index = SelectedDay;
                SelectedDay = -1;
                profilePage.GetDayPicker().ItemsSource = null;
                profilePage.GetDayPicker().ItemsSource = Days;
                if (index >= MAX_DAYS)
                {
                    SelectedDay = MAX_DAYS - 1;
                }
                else
                {
                    SelectedDay = index;
                }
                }
            }
        }

        /// <summary>
        /// Rebuilt on every read: entry i is the current year minus i, for current year minus 1900
        /// entries, so the list ends at 1901 and its index doubles as years back.
        /// </summary>
        public string[] Years
        {
            get
            {
                var startYear = DateTime.Now.Year;
                var limit = startYear - MIN_YEAR;
                var years = new string[limit];
                for (var i = 0; i < limit; i++)
                {
                    years[i] = (startYear - i).ToString();
                }

                return years;
            }
        }

        /// <summary>
        /// Each set rebuilds Days as the texts 1 through the count, e.g. 28 gives 1 to 28, and
        /// assigning Days then clamps the selected day.
        /// </summary>
        private int MAX_DAYS
        {
            get => _maxDays;
            set
            {
                _maxDays = value;
                RaisePropertyChanged(() => MAX_DAYS);
                var days = new string[value];
                for (var i = 0; i < value; i++)
                {
                    days[i] = (i + 1).ToString();
                }


                Days = new ObservableCollection<string>(days);
            }
        }
        
        public bool SameAddress
        {
            get => _sameAddress;
            set
            {
                _sameAddress = value;
                RaisePropertyChanged(() => SameAddress);
            }
        }

        public bool SameWorkAddress
        {
            get => _sameWorkAddress;
            set
            {
                _sameWorkAddress = value;
                RaisePropertyChanged(() => SameWorkAddress);
            }
        }

        /// <summary>
        /// Label text for the same-as options: the signed-in user's first name with a possessive
        /// when present, otherwise the generic resource text.
        /// </summary>
        public string SameAsMe
        {
            get
            {
                if (DataHolder.Instance.User != null && !string.IsNullOrEmpty(DataHolder.Instance.User.firstName))
                {
                    return AppResources.SameAs + " " + DataHolder.Instance.User.firstName + "'s";
                } else {
                    return AppResources.SameAsMe;
                }
            }
        }

        public bool SameInsurance
        {
            get => _sameInsurance;
            set
            {
                _sameInsurance = value;
                RaisePropertyChanged(() => SameInsurance);
            }
        }

        public string InsuranceCompany
        {
            get => _insuranceCompany;
            set
            {
                _insuranceCompany = value;
                RaisePropertyChanged(() => InsuranceCompany);
            }
        }

        public string InsurancePlanId
        {
            get => _insurancePlanId;
            set
            {
                _insurancePlanId = value;
                RaisePropertyChanged(() => InsurancePlanId);
            }
        }


        public string GroupId
        {
            get => _groupId;
            set
            {
                _groupId = value;
                RaisePropertyChanged(() => GroupId);
            }
        }

        public string InsuranceCompanyId
        {
            get => _insuranceCompanyId;
            set
            {
                _insuranceCompanyId = value;
                RaisePropertyChanged(() => InsuranceCompanyId);
            }
        }


        public string InsuredUserName
        {
            get => _insuredUserName;
            set
            {
                _insuredUserName = value;
                RaisePropertyChanged(() => InsuredUserName);
            }
        }

        public string InsuredAccessKey
        {
            get => _insuredAccessKey;
            set
            {
                _insuredAccessKey = value;
                RaisePropertyChanged(() => InsuredAccessKey);
            }
        }
        
        /// <summary>
        /// Work rows collapse to 0 for child relationships or before Form loads; otherwise they
        /// take the form's heights.
        /// </summary>
        public GridLength WorkAddressLabelHeight => Form == null ? 0 : !IsChildSelected ? FormWorkAddressLabelHeight : 0;

        public GridLength WorkAddressStreetOneRowHeight => Form == null ? 0 : !IsChildSelected ? Form.WorkStreet1.RowHeight : 0;
        public GridLength WorkAddressStreetTwoRowHeight => Form == null ? 0 : !IsChildSelected ? Form.WorkStreet2.RowHeight : 0;
        public GridLength WorkAddressCityRowHeight =>  Form == null ? 0 : !IsChildSelected ? Form.WorkCity.RowHeight : 0;
        /// <summary>
        /// True when the selected relationship name contains child in any letter case; an index
        /// past the end of RelationshipNames counts as not a child.
        /// </summary>
        public bool IsChildSelected
        {
            get
            {
                if (DataHolder.Instance.RelationshipNames.Count <= RelationSelectedIndex) return false;
                return DataHolder.Instance.RelationshipNames[RelationSelectedIndex].ToLower().Contains("child");
            }
        }

        /// <summary>
        /// Also updates IsFormLoaded and re-raises every height that reads the form, so the view
        /// picks up field visibility once the configuration arrives.
        /// </summary>
        public ActivationCodeForm Form
        {
            get => _form;
            set
            {
                _form = value;
                IsFormLoaded = _form != null;
                RaisePropertyChanged(() => Form);
                RaisePropertyChanged(() => DobAndGenderRowHeight);
                RaisePropertyChanged(() => AddressLabelHeight);
                RaisePropertyChanged(() => StateAndZipRowHeight);
                RaisePropertyChanged(() => WorkAddressLabelHeight);
                RaisePropertyChanged(() => WorkAddressStreetOneRowHeight);
                RaisePropertyChanged(() => WorkAddressStreetTwoRowHeight);
                RaisePropertyChanged(() => WorkAddressCityRowHeight);
                RaisePropertyChanged(() => WorkStateAndZipRowHeight);
            }
        }

        public bool IsFormLoaded
        {
            get => _isFormLoaded;
            set
            {
                _isFormLoaded = value;
                RaisePropertyChanged(() => IsFormLoaded);
            }
        }

        /// <summary>
        /// Runs as async void, so OnAppearing returns before the form arrives; the request uses the
        /// user's activation code and the addmember key.
        /// </summary>
        private async void LoadConfiguration()
        {
            IsBusy = true;
            UserDialogs.Instance.ShowLoading(AppResources.PleaseWaitWithDots);
            Form = await ApiManager.LoadActivationCodeConfigurations(
                DataHolder.Instance.User.activationCode, "addmember");
            IsBusy = false;
        }

        /// <summary>
        /// Uses the birth date row height when that field is visible, else the gender's, else 0;
        /// any exception while reading the form also gives 0.
        /// </summary>
        public GridLength DobAndGenderRowHeight
        {
            get
            {
                try
                {
                    if (Form == null) return 0;
                    return Form.DateOfBirth.IsVisible
                        ? Form.DateOfBirth.AddFamilyMemberJoinedRowHeight
                        : Form.Gender.IsVisible
                            ? Form.Gender.AddFamilyMemberJoinedRowHeight
                            : 0;
                }
                catch (Exception e)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The state height takes precedence over the zip height; 0 when neither is visible or
        /// reading fails.
        /// </summary>
        public GridLength StateAndZipRowHeight
        {
            get
            {
                try
                {
                    if (Form == null) return 0;
                    return Form.State.IsVisible ? Form.State.RowHeight : Form.PostalCode.IsVisible ? Form.PostalCode.RowHeight : (GridLength) 0;
                }
                catch (Exception e)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same choice as StateAndZipRowHeight, using the work state and work zip entries.
        /// </summary>
        public GridLength WorkStateAndZipRowHeight {
            get
            {
                try
                {
                    if (Form == null) return 0;
                    return Form.WorkState.IsVisible
                        ? Form.WorkState.RowHeight
                        : Form.WorkPostalCode.IsVisible ? Form.WorkPostalCode.RowHeight : (GridLength) 0;
                }
                catch (Exception e)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 25 when any home-address field is visible, so the section label shows only above at
        /// least one field.
        /// </summary>
        public GridLength AddressLabelHeight
        {
            get
            {
                try
                {
                    if (Form == null) return 0;
                    if (Form.Street1.IsVisible || Form.Street2.IsVisible || Form.City.IsVisible ||
                        Form.State.IsVisible ||
                        Form.PostalCode.IsVisible)
                    {
                        return 25;
                    }
                    return 0;
                }
                catch (Exception e)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Work label height from the form alone; WorkAddressLabelHeight also collapses it for
        /// child relationships.
        /// </summary>
        public GridLength FormWorkAddressLabelHeight
        {
            get
            {
                try
                {
                    if (Form == null) return 0;
                    if (Form.WorkStreet1.IsVisible || Form.WorkStreet2.IsVisible || Form.WorkCity.IsVisible ||
                        Form.WorkState.IsVisible ||
                        Form.WorkPostalCode.IsVisible)
                    {
                        return 25;
                    }
                    return 0;
                }
                catch (Exception e)
                {
                    return 0;
                }
            }
        }
    }
}
