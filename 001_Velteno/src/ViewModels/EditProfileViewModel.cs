/*
 * Backs a screen that edits either the signed-in user's profile or a family member's profile.
 * Assigning Profile (TabCommand passes a DataHolder entry through ObjectExtensions.Copy) runs
 * SetupProfile, which turns the profile's stored values into picker indexes and pushes each index
 * into the pickers on profilePage. SaveCommand runs UpdateProfile. UpdateProfile trims and checks
 * the inputs in ValidateInputs, writes the indexes back into the profile, PUTs the result, and
 * refreshes DataHolder, the response cache and ProfilesViewModel. The date of birth is held as
 * three zero-based indexes, and changing one of them rebuilds the month and day picker lists.
 * Form, loaded by LoadConfiguration on each appearance, decides which fields are required and how
 * tall each layout row is.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

using Xamarin.Forms;

using Velteno.Resx;
using Velteno.Services;
using Velteno.Models.FamilyMembers;
using Velteno.Models;
using Velteno.Models.PokitDok;
using Velteno.Views.Insurance;
using Velteno.Views.Profiles;
using Velteno.Utils;

using Acr.UserDialogs;

using Newtonsoft.Json;

using ObjectExtensions = System.ObjectExtensions;
using Xamarin.Essentials;

namespace Velteno.ViewModels
{
    /// <summary>
    /// Keeps the editable state as picker indexes plus the address objects taken from the profile.
    /// ShowMessage, IsBusy, the action bar properties and RaisePropertyChanged are not declared in
    /// this class, so they come from the base class.
    /// </summary>
    public class EditProfileViewModel : VeltenoViewModelBase
    {
        public ICommand SaveCommand { get; set; }
        public ICommand DeleteCommand { get; set; }
        public ICommand TabCommand { get; set; }
        public ICommand SelectCompanyCommand { get; set; }
        public ICommand RevealPasswordCommand { get; set; }

        /// <summary>
        /// The page whose pickers and insurance list the setters below drive directly. SetupProfile
        /// does nothing until both this and Profile are set. RelationSelectedIndex,
        /// SelectedTitleIndex, SelectedSuffixIndex, SelectedMonth, SelectedDay and
        /// RefreshInsuranceListview use it without a null check, so assign it before any of those
        /// run.
        /// </summary>
        public EditProfilePage profilePage { get; set; }
        public ICommand MakeDefaultCommand { get; set; }
        public ICommand NameHelpCommand { get; set; }
        public ICommand SameInsuranceCommand { get; set; }
        public ICommand EmailHelpCommand { get; set; }
        public ICommand ClearInsuranceCommand { get; set; }

        private FamilyMemberResponse _profile;
        private ScreenName _screenName;

        /// <summary>
        /// The profile being edited. Its setter dereferences the new value right away, so it needs
        /// a non-null profile.
        /// </summary>
        public FamilyMemberResponse Profile
        {
            get { return _profile; }
            set
            {
                _profile = value;
                // InitAddress has to run before SetupProfile, because ProcessAddress hands
                // homeAddress and workAddress to the Address and WorkAddress properties, and the
                // state lookup then reads their stateCode.
                InitAddress();
                SetupProfile();
                // The edited profile counts as the insured user when its id equals the signed-in
                // user's id. Setting this raises every layout property that depends on it.
                IsInsuredUser = _profile.id == DataHolder.Instance.User.id;
                UserEmail = GetUserPersonalEmail();
                RaisePropertyChanged(() => Profile);
            }
        }

        /// <summary>
        /// Makes sure the home and work addresses are never null while the form is open.
        /// UpdateProfile nulls out empty addresses before sending them, so a failed save calls this
        /// again to restore editable objects.
        /// </summary>
        private void InitAddress()
        {
            if (_profile.homeAddress == null)
            {
                _profile.homeAddress = new Address();
            }

            if (_profile.workAddress == null)
            {
                _profile.workAddress = new Address();
            }
        }

        private string _userEmail = "";

        /// <summary>
        /// Shows the email typed for this profile. A non-insured profile that shares the insured
        /// member's email shows a blank field, so the field does not suggest the member owns that
        /// address.
        /// </summary>
        public string UserEmail
        {
            get
            {
                if (string.IsNullOrEmpty(_userEmail) && Profile != null && Profile.assignedPrivilege != PRIVILEDGES.INSURED_Neutral)
                {
                    var insured = DataHolder.Instance.FamilyMembers.Find(x => x.assignedPrivilege == PRIVILEDGES.INSURED_Neutral);

                    if (insured != null && insured.personalEmail == Profile.personalEmail)
                    {
                        return "";
                    }
                }
                return _userEmail;
            }
            set
            {
                _userEmail = value?.Replace(" ", string.Empty);

                RaisePropertyChanged(() => UserEmail);
            }
        }

        private readonly INavigationService _navigationService;
        public EditProfileViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();

            // Each insurance command works on the InsuranceInfo row it is bound to, and logs the
            // click under the screen name chosen by LogScreenEvent.
            RemoveInsuranceCommand = new RelayCommand<InsuranceInfo>((item) => {
				AmazeLogger.LogClick(MemberActions.RemoveInsurance, _screenName);
				RemoveInsurance(item);
			});
            AddInsuranceCommand = new RelayCommand(() => {
				AmazeLogger.LogClick(MemberActions.AddInsurance, _screenName);
				AddNewInsurance();
			});
            SelectCompanyCommand = new RelayCommand<InsuranceInfo>((item) =>
            {
                AmazeLogger.LogClick(MemberActions.SelectInsuranceProvider, _screenName);
                // ReloadView is cleared so that when the partner page returns, OnAppearning skips
                // SetupProfile and keeps the unsaved edits on the form. The row is passed by its
                // position in userInsurance; IndexOf gives -1 when the item is not in the list.
                ReloadView = false;
                InsuranceTPartnersViewModel viewModel = SimpleIoc.Default.GetInstance<InsuranceTPartnersViewModel>();
                viewModel.isFromEdit = 1;
                viewModel.InsuranceIndex = Profile.userInsurance.IndexOf(item);
                _navigationService.GoTo(typeof(InsuranceTPartnersPage));
            });

            SaveCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Save, _screenName);
                // The profiles screen's selected tab is read before the save and written back
                // afterwards, so whatever UpdateProfile does to ProfilesViewModel leaves that
                // screen on the same tab.
                ProfilesViewModel _model = SimpleIoc.Default.GetInstance<ProfilesViewModel>();
                int profileSelectedTab = _model.SelectedTab;
                await UpdateProfile();
                _model.SelectedTab = profileSelectedTab;
            });

            DeleteCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Delete, _screenName);
                // The profile is archived only after the user confirms the dialog; Cancel does
                // nothing.
                if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(57, AppResources.PROFILE_DELETE_CONFIRMATION), AppResources.Amaze, AppResources.Delete, AppResources.Cancel))
                {
                    await DeleteProfile();
                }
            });
            TabCommand = new RelayCommand(() =>
            {
                // Tab 0 is the signed-in user. Any other tab n loads FamilyMembers[n], so tab
                // numbers and list positions must stay aligned; DeleteProfile and UpdateProfile
                // rely on the same mapping.
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, _screenName);
                    Profile = ObjectExtensions.Copy(DataHolder.Instance.User);
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, _screenName);
                    Profile = ObjectExtensions.Copy(DataHolder.Instance.FamilyMembers[SelectedTab]);
                }
                // The "same as me" checkbox is cleared on every tab switch, so insurance data from
                // the last member is not copied onto the next one.
                SameInsurance = false;
            });
            RevealPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, _screenName);
                IsPassword = !IsPassword;
            });
            // This command only logs the click; it changes no state.
            MakeDefaultCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.MakeDefault, _screenName);
            });
            NameHelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.NameHelp, _screenName);
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(168, AppResources.NAME_HELP_TEXT), AppResources.Amaze, AppResources.Okay);
            });
            EmailHelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.EmailHelp, _screenName);
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(47, AppResources.EMAIL_HELP_TEXT), AppResources.Amaze, AppResources.Okay);
            });
            SameInsuranceCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SameAsMeInsurance, _screenName);
                // Insurance is copied only when the checkbox has just become checked. Unchecking
                // it leaves the copied values in place.
                if (SameInsurance)
                {
                    PopulateInsuranceData();
                }
            });
            ClearInsuranceCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Clear, _screenName);
                ResetInsuranceCompany();
            });
        }
        /// <summary>
        /// Copies the signed-in user's plan id, group number, company id and company name into the
        /// edited profile and the displayed company name. RaisePropertyChanged on Profile then
        /// refreshes bindings to the nested fields.
        /// </summary>
        private void PopulateInsuranceData()
        {
            var user = DataHolder.Instance.User;
            InsuranceCompany = user.UserInsuranceCompanyName;
            Profile.insurancePlanId = user.UserInsurancePlanId;
            Profile.groupId = user.UserInsuranceGroupNumber;
            Profile.insuranceCompanyId = user.UserInsuranceCompanyId;
            Profile.insuranceCompany = user.UserInsuranceCompanyName;
            RaisePropertyChanged(() => Profile);
        }

        /// <summary>
        /// Takes the partner chosen on the insurance partners page. It stores the partner's id and
        /// name on the profile, and sets the same name as the displayed company.
        /// </summary>
        public void SetInsuranceCompany(TradingPartner item)
        {
            Profile.insuranceCompanyId = item.pokitdokTPID;
            Profile.insuranceCompany = item.payerName;
            InsuranceCompany = item.payerName;
        }

        /// <summary>
        /// Clears the company to empty strings, not null, both on the profile and on the display
        /// property.
        /// </summary>
        public void ResetInsuranceCompany()
        {
            Profile.insuranceCompanyId = "";
            Profile.insuranceCompany = "";
            InsuranceCompany = "";
        }

        private void InitActionBar()
        {

            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(async () => { await OnBackPressed(); });
        }

        /// <summary>
        /// Leaving only happens on the Leave answer. Choosing Stay keeps the page and its unsaved
        /// edits.
        /// </summary>
        public async System.Threading.Tasks.Task OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, _screenName);
            if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(34, AppResources.LEAVE_WITHOUT_SAVING), AppResources.Amaze, AppResources.Leave, AppResources.Stay))
            {
                _navigationService.GoBack();
            }
        }
        /// <summary>
        /// Picks the screen name from IsLoggedInUser and logs the visit. Every LogClick call in the
        /// commands uses this name, so it holds the enum's default value until this method runs.
        /// </summary>
        public void LogScreenEvent()
        {
            if (IsLoggedInUser)
            {
                _screenName = ScreenName.EditProfile;
            } else
            {
                _screenName = ScreenName.EditFamilyMemberProfile;
            }
            AmazeLogger.LogScreenVisit(_screenName);
        }

        /// <summary>
        /// When false, the next OnAppearning skips SetupProfile. It is reset to true on every
        /// appearance, so only one appearance is skipped.
        /// </summary>
        public bool ReloadView = true;
        public void OnAppearning()
        {
            if(ReloadView)
            {
                SetupProfile();
            }
            ReloadView = true;

            // The insurance list and the form configuration are reloaded on every appearance, even
            // when ReloadView skipped SetupProfile.
            RefreshInsuranceListview();
            LoadConfiguration();
        }

        /// <summary>
        /// Converts the stored profile values into picker indexes. Each index setter also pushes
        /// its value into the matching picker on profilePage.
        /// </summary>
        private void SetupProfile()
        {
            if (Profile != null && profilePage != null)
            {
                SameInsurance = false;

                processDate();
                ProcessAddress();

                // Index 0 of States is treated as "no state". The loop below only overwrites an
                // index while it is still 0 or less, so the first matching entry wins.
                StateSelectedIndex = 0;
                WorkStateSelectedIndex = 0;

                for (int i = 0; i < DataHolder.Instance.States.Count; i++)
                {
                    if (DataHolder.Instance.States[i].stateCode == Address.stateCode && StateSelectedIndex <= 0)
                    {
                        StateSelectedIndex = i;
                    }
                    if (DataHolder.Instance.States[i].stateCode == WorkAddress.stateCode && WorkStateSelectedIndex <= 0)
                    {
                        WorkStateSelectedIndex = i;
                    }
                    // The scan stops once both addresses have matched. For example, with home at 5
                    // and work at 12 it stops at i = 12. If one address has no match, the scan
                    // runs to the end of the list.
                    if (WorkStateSelectedIndex > 0 && StateSelectedIndex > 0)
                    {
                        break;
                    }
                }

                // When a relationship is stored but no name matches it, RelationSelectedIndex
                // keeps the value it already held.
                if (Profile.relationship != null && Profile.relationship.Length > 0)
                {
                    for (int i = 0; i < DataHolder.Instance.RelationshipNames.Count; i++)
                    {
                        if (DataHolder.Instance.RelationshipNames[i] == Profile.relationship)
                        {
                            RelationSelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    RelationSelectedIndex = 0;
                }

                // A language that is not in Constants.Languages falls back to index 0. Setting the
                // language index to 0 or 1 also forces SelectedProficiencyIndex to 1, which the
                // proficiency lines below then overwrite.
                SelectedLanguageIndex = Constants.Languages.FindIndex(val => val == Profile.nativeLanguage);
                if (SelectedLanguageIndex < 0)
                {
                    SelectedLanguageIndex = 0;
                }
                SelectedTitleIndex = Constants.Titles_Neutral.FindIndex(val => val == Profile.title);
                if (SelectedTitleIndex < 0)
                {
                    SelectedTitleIndex = 0;
                }
                // "Unknown" maps to index 0. Any other value not found in Proficiencies_Neutral
                // gives -1, which the setter stores but does not push to the picker.
                if(Profile.englishProficiency == "Unknown")
                {
                    SelectedProficiencyIndex = 0;
                }
                else
                {
                    SelectedProficiencyIndex = Constants.Proficiencies_Neutral.FindIndex(val => val == Profile.englishProficiency);
                }

                // A null or empty gender maps to 0. A gender that is not in the list gives -1, and
                // UpdateProfile then keeps the stored gender.
                SelectedGenderIndex = Profile.gender != null ? Constants.Genders_Neutral.IndexOf(Profile.gender) : 0;
                if (string.IsNullOrEmpty(Profile.gender))
                {
                    SelectedGenderIndex = 0;
                }

                InsuranceCompany = Profile.insuranceCompany;
            }
        }

        private int _selectedTab;
        public int SelectedTab
        {
            // Setting the tab also sets IsLoggedInUser, because tab 0 is always the signed-in
            // user.
            set
            {
                _selectedTab = value;

                IsLoggedInUser = value == 0;

                RaisePropertyChanged(() => SelectedTab);
            }
            get { return _selectedTab; }
        }

        /// <summary>
        /// A family member can be deleted only when it is not the signed-in user's tab and the
        /// signed-in user is insured.
        /// </summary>
        public bool CanDeleteFamilyMember { get => !IsLoggedInUser && DataHolder.Instance.IsUserInsured;
        }

        private bool _isLoggedInUser = true;

        public bool IsLoggedInUser
        {
            set
            {
                // CanDeleteFamilyMember is raised here because it depends on this value.
                _isLoggedInUser = value;

                RaisePropertyChanged(() => IsLoggedInUser);
                RaisePropertyChanged(() => CanDeleteFamilyMember);
            }
            get { return _isLoggedInUser; }
        }

        /// <summary>
        /// A null address counts as empty. Otherwise the address is empty when street, city and
        /// postal code are all blank and the state is blank or equal to the first entry of
        /// StateNames. For example, { city = "", stateCode = StateNames[0] } counts as empty.
        /// </summary>
        private bool IsEmpty(Address address)
        {
            if (address != null)
            {
                return (string.IsNullOrEmpty(address.address1) && string.IsNullOrEmpty(address.city) && string.IsNullOrEmpty(address.postalCode) && (string.IsNullOrEmpty(address.stateCode) || address.stateCode == DataHolder.Instance.StateNames[0]));
            }
            return true;
        }

        /// <summary>
        /// A primary profile edits its home address. Any other profile edits its alternate address
        /// when there is one, and its home address otherwise. Address is a reference type (its
        /// members are assigned through these properties elsewhere), so edits on the form change
        /// the profile's own address objects.
        /// </summary>
        private void ProcessAddress()
        {
            if (Profile.isPrimary != null && (bool)Profile.isPrimary)
            {
                Address = Profile.homeAddress;
                WorkAddress = Profile.workAddress;
            }
            else
            {
                if (Profile.alternateAddress != null)
                {
                    Address = Profile.alternateAddress;
                }
                else
                {
                    Address = Profile.homeAddress;
                }
                WorkAddress = Profile.workAddress;
            }
        }
        private Address _address;

        public Address Address
        {
            set
            {
                _address = value;
                RaisePropertyChanged(() => Address);
            }
            get
            {
                return _address;
            }
        }

        private Address _workAddress;

        public Address WorkAddress
        {
            set
            {
                _workAddress = value;
                RaisePropertyChanged(() => WorkAddress);
            }
            get
            {
                return _workAddress;
            }
        }

        private bool _isInsuredUser = true;

        /// <summary>
        /// Setting this raises every row height and the save button title, because each of them is
        /// computed from it.
        /// </summary>
        public bool IsInsuredUser
        {
            set
            {
                _isInsuredUser = value;

                RaisePropertyChanged(() => IsInsuredUser);
				RaisePropertyChanged(() => BottomRowGridHeight);
				RaisePropertyChanged(() => RelationshipRowHeight);
                RaisePropertyChanged(() => PhoneEntryGridLength);
				RaisePropertyChanged(() => PasswordGridHeight);
				RaisePropertyChanged(() => PasswordTitleGridHeight);
				RaisePropertyChanged(() => SaveButtonTitle);
            }
            get { return _isInsuredUser; }
        }

        private bool _notEnglish;

        public bool NotEnglish
        {
            set
            {
                _notEnglish = value;

                RaisePropertyChanged(() => NotEnglish);
            }
            get { return _notEnglish; }
        }

        /// <summary>
        /// The save button reads as saving the profile for the insured user and as saving a family
        /// member otherwise.
        /// </summary>
        public string SaveButtonTitle { get => IsInsuredUser ? AppResources.SaveProfile : AppResources.SaveFamilyMember; }

        public GridLength PasswordTitleGridHeight { get => IsInsuredUser ? 0 : 0; }

        /// <summary>
        /// The insured user gets a 20-unit bottom row and no relationship row. A family member gets
        /// no bottom row and a 59-unit relationship row.
        /// </summary>
        public GridLength BottomRowGridHeight { get => IsInsuredUser ? 20 : 0; }

        public GridLength PasswordGridHeight { get => IsInsuredUser ? 0 : 0; }

        public GridLength RelationshipRowHeight { get => IsInsuredUser ? 0 : 59; }

        public GridLength PhoneEntryGridLength { get => IsInsuredUser ? 30 : 30; }

        /// <summary>
        /// SelectedYear is already an age in whole years. It is lowered by one while the selected
        /// month and day are still ahead of the current month and day, and an age below 18
        /// counts as a minor. This value drives EmailRowHeight and the email choice in TrimInputs.
        /// </summary>
        public bool IsAdult
        {
            get
            {
                int calYear = SelectedYear;

                // Both sides are zero-based month indexes. Example: in the third month (Now.Month
                // - 1 = 2), SelectedYear 18 with SelectedMonth 4 drops calYear to 17, so the
                // profile counts as a minor.
                if (SelectedMonth > DateTime.Now.Month - 1)
                {
                    calYear--;
                }
                else if (SelectedMonth == DateTime.Now.Month - 1)
                {
                    // In the current month the day decides. When today's zero-based day is 9, a
                    // SelectedDay of 10 lowers the age by one, and 9 or less keeps it.
                    if (SelectedDay > DateTime.Now.Day - 1)
                    {
                        calYear--;
                    }
                }

                if (calYear < 18)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Archives the profile with a DELETE call to the archive endpoint for Profile.id. Only a
        /// successful response changes local state. A failed call just shows the failure message.
        /// </summary>
        public async System.Threading.Tasks.Task DeleteProfile()
        {
            var response = await ApiManager.Invoke(String.Format("{0}/mazapi/v2/members/profile/{1}/archive", Constants.BASE_URL, Profile.id), ApiType.Delete, typeof(FamilyMemberResponse));

            if (response.Item2)
            {
                try
                {
                    // Removes the entry by tab position, relying on tab n matching
                    // FamilyMembers[n]. The list is then copied with ToList and assigned back
                    // through the FamilyMembers property, and the cache entry for the user's
                    // family list is rewritten (user id -1 when the id is null).
                    DataHolder.Instance.FamilyMembers.RemoveAt(SelectedTab);
                    DataHolder.Instance.FamilyMembers = DataHolder.Instance.FamilyMembers.ToList();

                    UpdateCacheResponse(DataHolder.Instance.User.id ?? -1, DataHolder.Instance.FamilyMembers);

					await ShowMessageAsync(StringResources.GetFormattedMsg(60, AppResources.PROFILE_DELETED_1));
                    ProfilesViewModel profileViewModel = SimpleIoc.Default.GetInstance<ProfilesViewModel>();
                    // After deleting, the profiles screen moves to the previous tab and is told
                    // that its tab changed, and then this page is closed. An exception in this
                    // block is only written to the console.
                    profileViewModel.SelectedTab = SelectedTab - 1;
                    profileViewModel.OnSelectedTabChanged();
                    _navigationService.GoBack();
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
            }
            else
            {
                ShowMessage(StringResources.GetFormattedMsg(60, AppResources.PROFILE_DELETE_FAILED));
            }
        }

        public async System.Threading.Tasks.Task UpdateProfile()
        {
            // The email is kept here because TrimInputs, run by ValidateInputs, overwrites
            // Profile.personalEmail. The failure path below puts it back.
            var _personalEmail = Profile.personalEmail;
            if (ValidateInputs())
			{
				IsBusy = true;
                // Rebuilds the birth date from the three indexes. Example: SelectedYear 30,
                // SelectedMonth 4 and SelectedDay 14 give the 15th day of the 5th month, 30 years
                // before the current year.
                Profile.dateOfBirth = new DateTime(DateTime.Now.Year - SelectedYear, SelectedMonth + 1, SelectedDay + 1);
				// Index 0, or any index outside States, clears the state code instead of storing a
				// placeholder.
				if (StateSelectedIndex > 0 && StateSelectedIndex < DataHolder.Instance.States.Count)
				{
					Address.stateCode = DataHolder.Instance.States[StateSelectedIndex].stateCode;
				}
				else
				{
					Address.stateCode = null;
				}

				if (WorkStateSelectedIndex > 0 && WorkStateSelectedIndex < DataHolder.Instance.States.Count)
				{
					WorkAddress.stateCode = DataHolder.Instance.States[WorkStateSelectedIndex].stateCode;
				}
				else
				{
					WorkAddress.stateCode = null;
				}

				// Language and title are written only for an index above 0, so index 0 leaves the
				// stored value unchanged. The title's range is checked against Constants.Titles,
				// but the value is read from Titles_Neutral at the same index.
				if (SelectedLanguageIndex > 0 && SelectedLanguageIndex < Constants.Languages.Count)
				{
					Profile.nativeLanguage = Constants.Languages[SelectedLanguageIndex];
				}

				if (SelectedTitleIndex > 0 && SelectedTitleIndex < Constants.Titles.Count)
				{
					Profile.title = Constants.Titles_Neutral[SelectedTitleIndex];
				}
                // Proficiency defaults to "Unknown" and is replaced only for an index of 1 or more
                // within Proficiencies.
                Profile.englishProficiency = "Unknown";
                if (SelectedProficiencyIndex >= 1 && SelectedProficiencyIndex < Constants.Proficiencies.Count)
				{
					Profile.englishProficiency = Constants.Proficiencies_Neutral[SelectedProficiencyIndex];
				}

				// A primary profile writes both edited addresses back directly. For any other
				// profile, an edited address that is not equal to homeAddress by Address.Equals
				// becomes the alternate address, taking alternateAddressId or -1 as its id. The
				// work address is handled the same way with workAddressId.
				if (Profile.isPrimary != null && (bool)Profile.isPrimary)
				{
					Profile.homeAddress = Address;
					Profile.workAddress = WorkAddress;
				}
				else
				{
					if (!Profile.homeAddress.Equals(Address))
					{
						Address.id = Profile.alternateAddressId ?? -1;
						Profile.alternateAddress = Address;
					}

					if (!Profile.workAddress.Equals(WorkAddress))
					{
						WorkAddress.id = Profile.workAddressId ?? -1;
						Profile.workAddress = WorkAddress;
					}
				}

				// Empty addresses are sent as null together with their ids, so blank address
				// objects are not submitted.
				if (IsEmpty(Profile.homeAddress))
				{
					Profile.homeAddress = null;
					Profile.homeAddressId = null;
				}

				if (IsEmpty(Profile.alternateAddress))
				{
					Profile.alternateAddress = null;
					Profile.alternateAddressId = null;
				}

				if (IsEmpty(Profile.workAddress))
				{
					Profile.workAddress = null;
					Profile.workAddressId = null;
				}

				// Only a family member has a relationship. The insured user's stored relationship
				// is left as it is.
				if (!IsInsuredUser)
				{
					Profile.relationship = DataHolder.Instance.RelationshipNames[RelationSelectedIndex];
				}

                // A gender that is not in the list (index -1) keeps the stored value.
                Profile.gender = SelectedGenderIndex >= 0 ? Constants.Genders_Neutral[SelectedGenderIndex] : Profile.gender;
				Profile.insuranceCompany = InsuranceCompany;

                // Empty insurance rows are removed before the profile is serialized.
                Profile.PurgeEmptyInsurances();
                // The profile is serialized, read back as BaseUser, and serialized again. By
                // default Json.NET skips JSON members the target type does not declare, so the
                // request body only carries BaseUser's members.
                string json = JsonConvert.SerializeObject(JsonConvert.DeserializeObject<BaseUser>(JsonConvert.SerializeObject(Profile)));
                var response = await ApiManager.Invoke(String.Format("{0}/mazapi/v2/members/profile/{1}", Constants.BASE_URL, Profile.id), ApiType.Put, typeof(FamilyMemberResponse), json);
				if (response.Item2)
				{
					try
					{
						FamilyMemberResponse updatedProvider = (FamilyMemberResponse)response.Item1;

						List<FamilyMemberResponse> members = DataHolder.Instance.FamilyMembers.ToList();
						// The member with the returned id is replaced in a copy of the list, and
						// the copy becomes the new FamilyMembers and is written to the cache.
						// Position 0 is the signed-in user, so that case also updates
						// DataHolder.User and the current-user cache.
						for (int i = 0; i < members.Count; i++)
						{
							if (updatedProvider.id == members[i].id)
							{
                                members[i] = updatedProvider;
                                DataHolder.Instance.FamilyMembers = members;
								UpdateCacheResponse(DataHolder.Instance.User.id ?? -1, DataHolder.Instance.FamilyMembers);
								if (i == 0)
								{									
									DataHolder.Instance.User = updatedProvider;
									UpdateCurrentUserCacheResponse(DataHolder.Instance.User);
								}
								ProfilesViewModel profileViewModel = SimpleIoc.Default.GetInstance<ProfilesViewModel>();
								// ProfilesViewModel.User is updated only when that screen shows
								// the same tab as this page. Either way the loop stops at the
								// first match.
								if (profileViewModel.SelectedTab != SelectedTab)
								{
									break;
								}
								profileViewModel.User = updatedProvider;
								break;
							}
						}
						// ResetProvider runs for the current tab after the loop, whether or not an
						// id matched. The confirmation alert is awaited, so the page only closes
						// after the user dismisses it.
						PokitDokManager.Instance.ResetProvider(SelectedTab);
						await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(59, AppResources.PROFILE_UPDATED_1), AppResources.Amaze, AppResources.Okay);
                        _navigationService.GoBack();
					}
					catch (Exception ex)
					{
						Console.Write(ex.Message);
					}
				}
				else
				{
                    // On failure the original email is restored, and InitAddress recreates any
                    // address nulled above, so the user can edit the form and save again.
                    Profile.personalEmail = _personalEmail;
                    InitAddress();
				}
			}
        }
        
        /// <summary>
        /// Stores the serialized family list under the cache key built from the family-details URL
        /// for userId. The next cached read of that URL then returns this list.
        /// </summary>
        protected void UpdateCacheResponse(int userId, List<FamilyMemberResponse> _data)
        {
            var serializedData = JsonConvert.SerializeObject(_data);
            var cacheKey = URLManager.GetFamilyDetailsUrl(userId);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(cacheKey), serializedData);
        }

        /// <summary>
        /// Does the same for the current-user URL, so the cached signed-in user matches the updated
        /// DataHolder.User.
        /// </summary>
        protected void UpdateCurrentUserCacheResponse(FamilyMemberResponse _data)
        {
            var serializedData = JsonConvert.SerializeObject(_data);
            var cacheKey = URLManager.GetCurrentUserUrl();
            ApiManager.CacheResponse(ApiManager.GetCacheKey(cacheKey), serializedData);
        }

        /// <summary>
        /// For a profile that is not the insured member, returns the insured member's email when it
        /// is non-empty. In every other case it returns the profile's own email. TrimInputs uses it
        /// to fill the email of minors and of profiles left without one.
        /// </summary>
        private string GetInsuredEmail()
        {
            if (Profile != null && Profile.assignedPrivilege != PRIVILEDGES.INSURED_Neutral)
            {
                var insuredUser = DataHolder.Instance.FamilyMembers.Find(x => x.assignedPrivilege == PRIVILEDGES.INSURED_Neutral);
                if (insuredUser != null && !string.IsNullOrEmpty(insuredUser.personalEmail))
                {
                    return insuredUser.personalEmail;
                }
            }

            return Profile.personalEmail;
        }

        /// <summary>
        /// Returns a blank value when a non-insured profile shares the insured member's email, so
        /// the email field starts empty instead of showing the shared address.
        /// </summary>
        private string GetUserPersonalEmail()
        {
            if (Profile != null && Profile.assignedPrivilege != PRIVILEDGES.INSURED_Neutral)
            {
                var insuredUser = DataHolder.Instance.FamilyMembers.Find(x => x.assignedPrivilege == PRIVILEDGES.INSURED_Neutral);
                if (insuredUser != null && insuredUser.personalEmail == Profile.personalEmail)
                {
                    return "";
                }
            }

            return Profile.personalEmail;
        }

        private void TrimInputs()
        {
            Profile.firstName = Utility.TrimInput(Profile.firstName);
            Profile.lastName = Utility.TrimInput(Profile.lastName);
            Profile.middleName = Utility.TrimInput(Profile.middleName);

            Profile.personalEmail = (!IsAdult || string.IsNullOrEmpty(UserEmail) ? GetInsuredEmail() : UserEmail);

            Profile.homeAddress.address1 = Utility.TrimInput(Profile.homeAddress.address1);
            Profile.homeAddress.address2 = Utility.TrimInput(Profile.homeAddress.address2);
            Profile.homeAddress.city = Utility.TrimInput(Profile.homeAddress.city);
            Profile.insurancePlanId = Utility.TrimInput(Profile.insurancePlanId);
            Profile.groupId = Utility.TrimInput(Profile.groupId);

            // Address and WorkAddress may be the same objects as the profile's own addresses, so
            // some fields are trimmed twice; TrimInput is applied again to an already trimmed
            // value.
            Address.address1 = Utility.TrimInput(Address.address1);
            Address.address2 = Utility.TrimInput(Address.address2);
            Address.city = Utility.TrimInput(Address.city);
            Address.postalCode = Utility.TrimInput(Address.postalCode);

            WorkAddress.address1 = Utility.TrimInput(WorkAddress.address1);
            WorkAddress.address2 = Utility.TrimInput(WorkAddress.address2);
            WorkAddress.city = Utility.TrimInput(WorkAddress.city);
            WorkAddress.postalCode = Utility.TrimInput(WorkAddress.postalCode);

            Profile.mobileNumber = Utility.TrimInput(Profile.mobileNumber);
            Profile.insuredAccessKey = Utility.TrimInput(Profile.insuredAccessKey);
            Profile.insuredUserName = Utility.TrimInput(Profile.insuredUserName);

            Password = Utility.TrimInput(Password);
            RetryPassword = Utility.TrimInput(RetryPassword);
        }
        /// <summary>
        /// Builds the same birth date as UpdateProfile and passes it to Utility.IsMature.
        /// </summary>
        private bool IsMature()
        {
            return Utility.IsMature(new DateTime(DateTime.Now.Year - SelectedYear, SelectedMonth + 1, SelectedDay + 1));
        }
        /// <summary>
        /// Trims first, then checks the fields in a fixed order and stops at the first failure,
        /// showing exactly one message. Form is dereferenced without a null check, so
        /// LoadConfiguration must have finished before this runs.
        /// </summary>
        private bool ValidateInputs()
        {
            TrimInputs();

			if (Form.FirstName.IsRequiredVisible && string.IsNullOrEmpty(Profile.firstName))
			{
				ShowMissingParam(41, AppResources.FIRSTNAME_MISSING);
				return false;
			}

			if (Form.MiddleName.IsRequiredVisible && string.IsNullOrEmpty(Profile.middleName))
			{
				ShowMissingParam(42, AppResources.MIDDLENAME_MISSING);
				return false;
			}
			
			if (Form.LastName.IsRequiredVisible && string.IsNullOrEmpty(Profile.lastName))
			{
				ShowMissingParam(42, AppResources.LASTNAME_MISSING);
				return false;
			}

			if (Form.Title.IsRequiredVisible && SelectedTitleIndex <= 0)
			{
				ShowMessage(StringResources.GetFormattedMsg(42, AppResources.SELECT_TITLE));
				return false;
			}

			if (Form.Suffix.IsRequiredVisible && SelectedSuffixIndex <= 0)
			{
				ShowMessage(StringResources.GetFormattedMsg(42, AppResources.SELECT_SUFFIX));
				return false;
			}

			// A value of -1 marks a date part that has not been picked. The Months and Days
			// setters use the same value while they rebuild a picker.
			if (Form.DateOfBirth.IsRequiredVisible && (SelectedDay == -1 || SelectedMonth == -1 || SelectedYear == -1))
			{
				ShowMessage(StringResources.GetFormattedMsg(126, AppResources.AGE_LIMIT));
				return false;
			}

			if (Form.Gender.IsRequiredVisible && SelectedGenderIndex <= 0)
			{
				ShowMessage(StringResources.GetFormattedMsg(48, AppResources.SELECT_GENDER));
				return false;
			}

			if (Form.NativeLanguage.IsRequiredVisible && SelectedLanguageIndex <= 0)
			{
                ShowMessage(StringResources.GetFormattedMsg(48, AppResources.SelectNativeLanguageMsg));
				return false;
			}

            // When the language index is exactly 1, a proficiency must be chosen, whether or not
            // the field is marked required.
            if (SelectedLanguageIndex == 1 && SelectedProficiencyIndex <= 0)
            {
				ShowMessage(StringResources.GetFormattedMsg(48, AppResources.SelectProficiencyMsg));
				return false;
			}

            if (Form.Street1.IsRequiredVisible && string.IsNullOrEmpty(Address.address1))
            {
                ShowMissingParam(43, AppResources.HOME_STREET_MISSING);
                return false;
            }

            if (Form.Street2.IsRequiredVisible && string.IsNullOrEmpty(Address.address2))
            {
                ShowMissingParam(43, AppResources.HOME_STREET_TWO_MISSING);
                return false;
            }

            if (Form.City.IsRequiredVisible && string.IsNullOrEmpty(Address.city))
            {
                ShowMissingParam(43, AppResources.HOME_CITY_MISSING);
                return false;
            }

            if (Form.State.IsRequiredVisible && StateSelectedIndex <= 0)
            {
                ShowMessage(StringResources.GetFormattedMsg(48, AppResources.HOME_STATE_MISSING));
                return false;
            }

            if (Form.PostalCode.IsRequiredVisible && string.IsNullOrEmpty(Address.postalCode))
            {
                ShowMissingParam(60, AppResources.HOME_ZIP_MISSING);
                return false;
            }

            // A postal code that is entered is checked for format even when the field is optional.
            if (!string.IsNullOrEmpty(Address.postalCode) && !Utility.IsValidPostalCode(Address.postalCode))
            {
                ShowMissingParam(195, AppResources.ZIP_INVALID);
                return false;
            }

            if (Form.WorkStreet1.IsRequiredVisible && string.IsNullOrEmpty(WorkAddress.address1))
            {
                ShowMissingParam(43, AppResources.WORK_STREET_MISSING);
                return false;
            }
            if (Form.WorkStreet2.IsRequiredVisible && string.IsNullOrEmpty(WorkAddress.address2))
            {
                ShowMissingParam(43, AppResources.WORK_STREET_TWO_MISSING);
                return false;
            }

            if (Form.WorkCity.IsRequiredVisible && string.IsNullOrEmpty(WorkAddress.city))
            {
                ShowMissingParam(43, AppResources.WORK_CITY_MISSING);
                return false;
            }

            if (Form.WorkState.IsRequiredVisible && WorkStateSelectedIndex <= 0)
            {
                ShowMessage(StringResources.GetFormattedMsg(48, AppResources.WORK_STATE_MISSING));
                return false;
            }

            if (Form.WorkPostalCode.IsRequiredVisible && string.IsNullOrEmpty(WorkAddress.postalCode))
            {
                ShowMissingParam(60, AppResources.WORK_ZIP_MISSING);
                return false;
            }
            if (!string.IsNullOrEmpty(WorkAddress.postalCode) && !Utility.IsValidPostalCode(WorkAddress.postalCode))
            {
                ShowMissingParam(195, AppResources.WORK_ZIP_INVALID);
                return false;
            }

			if (Form.MobileNumber.IsRequiredVisible && string.IsNullOrEmpty(Profile.mobileNumber))
			{
				ShowMissingParam(59, AppResources.MOBILE_MISSING);
				return false;
			}

            // The mobile number's format is checked only when the field is visible and not empty.
            if (Form.MobileNumber.IsVisible && !string.IsNullOrEmpty(Profile.mobileNumber) && !Utility.IsValidPhoneNumber(Profile.mobileNumber)) 
            {
                ShowMissingParam(195, AppResources.MOBILE_INVALID);
				return false;
            }

            if (Form.Email.IsRequiredVisible && string.IsNullOrEmpty(UserEmail))
            {
                ShowMissingParam(60, AppResources.EMAIL_MISSING);
                return false;
            }

            // A typed email must be valid even when the email field is optional.
            if (!string.IsNullOrEmpty(UserEmail) && !Utility.IsValidEmail(UserEmail))
            {
                ShowMissingParam(195, AppResources.EMAIL_INVALID);
                return false;
            }

            if (Form.Relationship.IsRequiredVisible && !IsInsuredUser && RelationSelectedIndex <= 0)
            {
                ShowMessage(StringResources.GetFormattedMsg(49, AppResources.SELECT_RELATIONSHIP));
                return false;
            }

			// A non-empty URI must parse as an HTTP URL. If it does, it is replaced with the
			// parsed Uri's OriginalString.
			if (!string.IsNullOrEmpty(Profile.insuredURI))
			{
				Uri webUri;
				if (!Utility.ValidHttpURL(Profile.insuredURI, out webUri))
				{
					ShowMessage(StringResources.GetFormattedMsg(62, AppResources.ENTER_VALID_URL));
					return false;
				}
				Profile.insuredURI = webUri.OriginalString;
			}

			return true;
        }

        private int _stateSelectedIndex;

        /// <summary>
        /// Pushes the index into the page's states picker and calls FireSelectedIndexChanged, so a
        /// value set from code is reflected on the page. Values outside States, or a missing page,
        /// update only the field.
        /// </summary>
        public int StateSelectedIndex
        {
            set
            {
                _stateSelectedIndex = value;
                RaisePropertyChanged(() => StateSelectedIndex);
                if (StateSelectedIndex >= 0 && StateSelectedIndex < DataHolder.Instance.States.Count && profilePage != null)
                {
                    profilePage.GetStatesPicker().SelectedIndex = StateSelectedIndex;
                    profilePage.GetStatesPicker().FireSelectedIndexChanged();
                }
            }
            get
            {
                return _stateSelectedIndex;
            }
        }

        private int _workStateSelectedIndex;

        public int WorkStateSelectedIndex
        {
            set
            {
                _workStateSelectedIndex = value;
                RaisePropertyChanged(() => WorkStateSelectedIndex);
                if (WorkStateSelectedIndex >= 0 && WorkStateSelectedIndex < DataHolder.Instance.States.Count && profilePage != null)
                {
                    profilePage.GetWorkStatesPicker().SelectedIndex = WorkStateSelectedIndex;
                    profilePage.GetWorkStatesPicker().FireSelectedIndexChanged();
                }
            }
            get
            {
                return _workStateSelectedIndex;
            }
        }

        /// <summary>
        /// Formats the message with the given number through StringResources.GetFormattedMsg and
        /// shows it.
        /// </summary>
        public void ShowMissingParam(int number, string message)
        {
            ShowMessage(StringResources.GetFormattedMsg(number, message));
        }
        /// <summary>
        /// The picked text is turned back into its position in Days; text that is not found gives
        /// -1.
        /// </summary>
        public void OnDaySelected(object sender, string e)
        {
            int val = Days.IndexOf(e);

            SelectedDay = val;
        }
        public void OnMonthSelected(object sender, string e)
        {
            int val = Array.FindIndex(Months, item => item == e);

            SelectedMonth = val;
        }
        /// <summary>
        /// Years lists the newest year first, so the position found here is the number of years
        /// before the current year. That is why SelectedYear can be read as an age.
        /// </summary>
        public void OnYearSelected(object sender, string e)
        {
            int val = Array.FindIndex(Years, item => item == e);

            SelectedYear = val;
        }

        /// <summary>
        /// The loop has no break, so if several entries share the state code, the last matching
        /// index is used.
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

        public void OnLanguageSelected(object sender, string e)
        {
            for (int i = 0; i < Constants.Languages.Count; i++)
            {
                if (e == Constants.Languages[i])
                {
                    SelectedLanguageIndex = i;
                }
            }
        }

        public void OnTitleSelected(object sender, string e)
        {
            // The picker shows Constants.Titles, while SetupProfile and UpdateProfile use
            // Titles_Neutral. The same index is used in both lists. Gender works the same way with
            // Genders and Genders_Neutral.
            SelectedTitleIndex = Constants.Titles.IndexOf(e);
        }

        public void OnProficiencySelected(object sender, string e)
        {
            for (int i = 0; i < Constants.Proficiencies.Count; i++)
            {
                if (e == Constants.Proficiencies[i])
                {
                    SelectedProficiencyIndex = i;
                }
            }
        }

        public void OnWorkStateSelected(object sender, string e)
        {
            for (int i = 0; i < DataHolder.Instance.States.Count; i++)
            {
                if (e == DataHolder.Instance.States[i].stateCode)
                {
                    WorkStateSelectedIndex = i;
                }
            }
        }
        public void OnGenderSelected(object sender, string e)
        {
            SelectedGenderIndex = Constants.Genders.IndexOf(e);
        }

        public void OnRelationSelected(object sender, string e)
        {
            for (int i = 0; i < DataHolder.Instance.RelationshipNames.Count; i++)
            {
                if (e == DataHolder.Instance.RelationshipNames[i])
                {
                    RelationSelectedIndex = i;
                    break;
                }
            }
        }

        private int _relationSelectedIndex;

        /// <summary>
        /// Unlike most index setters, this one uses profilePage without checking it for null.
        /// </summary>
        public int RelationSelectedIndex
        {
            set
            {
                _relationSelectedIndex = value;
                RaisePropertyChanged(() => RelationSelectedIndex);
                if (RelationSelectedIndex >= 0 && RelationSelectedIndex < DataHolder.Instance.RelationshipNames.Count)
                {
                    profilePage.GetRelationPicker().SelectedIndex = RelationSelectedIndex;
                    profilePage.GetRelationPicker().FireSelectedIndexChanged();
                }
            }
            get
            {
                return _relationSelectedIndex;
            }
        }

        /// <summary>
        /// Starts at -1 so that no gender is selected before SetupProfile runs.
        /// </summary>
        public int _selectedGenderIndex { get; set; } = -1;
        public int _selectedMonth;
        public int _selectedYear;
        public int _selectedDay;
        /// <summary>
        /// Converts the stored birth date into the three indexes. The year is set first, so the
        /// month list is rebuilt before the day count and the month are applied. With no birth
        /// date, the year comes from Constants.DefaultYear and the current month and day indexes
        /// are kept.
        /// </summary>
        public void processDate()
        {
            if (Profile != null && Profile.dateOfBirth != null)
            {
                DateTime date = (DateTime)Profile.dateOfBirth;
                // The year index is the difference in calendar years. For a birth year 25 years
                // before the current year, it selects Years[25].
                SelectedYear = DateTime.Now.Year - date.Year;

                MAX_DAYS = calendar.GetDaysInMonth(date.Year, date.Month);

                SelectedMonth = date.Month - 1;
                SelectedDay = date.Day - 1;
            }
            else
            {
                int year = Constants.DefaultYear;
                SelectedYear = DateTime.Now.Year - year;
                int month = SelectedMonth + 1;
                int day = SelectedDay + 1;
                DateTime date = new DateTime(year, month, day);

                MAX_DAYS = calendar.GetDaysInMonth(year, month);
            }

            // IsAdult and EmailRowHeight are computed properties, so they are raised explicitly
            // after the date changes.
            RaisePropertyChanged(() => IsAdult);
            RaisePropertyChanged(() => EmailRowHeight);
        }
        public int SelectedGenderIndex
        {
            set
            {
                _selectedGenderIndex = value;
                RaisePropertyChanged(() => SelectedGenderIndex);
                if (SelectedGenderIndex >= 0 && SelectedGenderIndex < Constants.Genders.Count && profilePage != null)
                {
                    profilePage.GetGenderPicker().SelectedIndex = SelectedGenderIndex;
                    profilePage.GetGenderPicker().FireSelectedIndexChanged();
                }
            }
            get
            {
                return _selectedGenderIndex;
            }
        }

        public int _selectedProficiencyIndex { get; set; }
		public int SelectedProficiencyIndex
		{
			set
			{
				_selectedProficiencyIndex = value;
				RaisePropertyChanged(() => SelectedProficiencyIndex);
                if (SelectedProficiencyIndex >= 0 && SelectedProficiencyIndex < Constants.Languages.Count && profilePage != null)
				{
					profilePage.GetProficiencyPicker().SelectedIndex = SelectedProficiencyIndex;
					profilePage.GetProficiencyPicker().FireSelectedIndexChanged();
				}
			}
			get
			{
				return _selectedProficiencyIndex;
			}
        }

		public int _selectedLanguageIndex  { get; set; }
		/// <summary>
		/// An index above 1 sets NotEnglish. Any other index forces proficiency index 1 and clears
		/// NotEnglish.
		/// </summary>
		public int SelectedLanguageIndex
		{
			set
			{
				_selectedLanguageIndex = value;
				RaisePropertyChanged(() => SelectedLanguageIndex);
				if (SelectedLanguageIndex > 1)
				{
                    NotEnglish = true;
				}
				else
				{
                    SelectedProficiencyIndex = 1;
					NotEnglish = false;
				}
			}
			get
			{
				return _selectedLanguageIndex;
			}
		}

		public int SelectedStudentIndex { get; set; }

		public int SelectedMonth
		{
			set
			{
				_selectedMonth = value;
				// A negative month, which the Months setter uses while it swaps lists, skips the
				// day-count update.
				if (value >= 0)
				{
					// In the current year, the current month allows days only up to today. For
					// example, on the 10th it allows 10 days. Every other month gets its full
					// length in the year Now.Year - SelectedYear.
					if (value == DateTime.Now.Month - 1 && SelectedYear == 0)
					{
						MAX_DAYS = DateTime.Now.Day;
					} else
					{
						MAX_DAYS = calendar.GetDaysInMonth(DateTime.Now.Year - SelectedYear, value + 1);
					}
				}
				RaisePropertyChanged(() => SelectedMonth);
                RaisePropertyChanged(() => IsAdult);
                RaisePropertyChanged(() => EmailRowHeight);
                // Only on Android is the month picker itself updated from here, and only when a
                // day is selected.
                if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                {
                    profilePage.GetMonthPicker().SelectedIndex = SelectedMonth;
                    profilePage.GetMonthPicker().FireSelectedIndexChanged();
                }
			}
			get
			{
				return _selectedMonth;
			}
		}
        public int SelectedYear
        {
            set
            {
                _selectedYear = value;
                // Year index 0 is the current year, so only the months up to now are offered. In
                // the fourth month, for example, MONTH_COUNT becomes 4. Setting MONTH_COUNT
                // rebuilds Months, which re-applies SelectedMonth, which in turn rebuilds Days.
                MONTH_COUNT = _selectedYear == 0 ? calendar.GetMonth(DateTime.Now) : 12;
                RaisePropertyChanged(() => SelectedYear);
                RaisePropertyChanged(() => IsAdult);
                RaisePropertyChanged(() => EmailRowHeight);
                if (profilePage != null && profilePage.GetYearPicker() != null)
                {
                    profilePage.GetYearPicker().SelectedIndex = SelectedYear;
                    if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                    {
                        profilePage.GetYearPicker().FireSelectedIndexChanged();
                    }
                }
            }
            get
            {
                return _selectedYear;
            }
        }

        public int SelectedDay
        {
            set
            {
                _selectedDay = value;
                RaisePropertyChanged(() => SelectedDay);
                RaisePropertyChanged(() => IsAdult);
                RaisePropertyChanged(() => EmailRowHeight);
                // On Android the day picker is updated from here only when the index is not
                // negative.
                if (Device.RuntimePlatform == Device.Android && SelectedDay >= 0)
                {
                    profilePage.GetDayPicker().SelectedIndex = SelectedDay;
                    profilePage.GetDayPicker().FireSelectedIndexChanged();
                }
            }
            get
            {
                return _selectedDay;
            }
        }

        private int _monthCount;
        public int MONTH_COUNT
        {
            get
            {
                return _monthCount;
            }
            // Rebuilding Months from the first MONTH_COUNT entries of _allmonths makes the month
            // picker offer only that many months.
            set
            {
                _monthCount = value;
                RaisePropertyChanged(() => MONTH_COUNT);
                Months = _allmonths.Take(MONTH_COUNT).ToArray();
            }
        }
        private int MIN_YEAR = 1900;
        public string[] Students { get; set; } = { "YES", "NO" };
        public string[] _allmonths = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
        private System.Globalization.Calendar calendar = new System.Globalization.GregorianCalendar();
        private string[] _months = { };
        /// <summary>
        /// Swaps the month picker's items while keeping the selection. The selection is cleared to
        /// -1, the source is replaced, and the old index is restored, clamped to the new count.
        /// Example: index 10 with MONTH_COUNT 4 becomes 3.
        /// </summary>
        public string[] Months
        {
            set
            {
                _months = value;
                if (profilePage != null && profilePage.GetMonthPicker() != null)
                {
                    int selIndex = SelectedMonth;
                    SelectedMonth = -1;

                    profilePage.GetMonthPicker().ItemsSource = null;
                    profilePage.GetMonthPicker().ItemsSource = Months;

                    if (selIndex >= MONTH_COUNT)
                    {
                        SelectedMonth = MONTH_COUNT - 1;
                    } else
                    {
                        SelectedMonth = selIndex;
                    }
                }
            }
            get
            {
                return _months;
            }
        }

        private ObservableCollection<string> _days = new ObservableCollection<string>();
        /// <summary>
        /// Works the same way for days, clamped by MAX_DAYS. Example: index 30 with MAX_DAYS 28
        /// becomes 27.
        /// </summary>
        public ObservableCollection<string>  Days
        {
            set
            {
                _days = value;
                RaisePropertyChanged(() => Days);
                if (profilePage != null && profilePage.GetDayPicker() != null)
                {
                    int selIndex = SelectedDay;
                    SelectedDay = -1;

                    profilePage.GetDayPicker().ItemsSource = null;
                    profilePage.GetDayPicker().ItemsSource = Days;

                    if (selIndex >= MAX_DAYS)
                    {
                        SelectedDay = MAX_DAYS - 1;
                    }
                    else
                    {
                        SelectedDay = selIndex;
                    }
                }
            }
            get
            {
                return _days;
            }
        }

		/// <summary>
		/// Builds the list newest first. Entry i is the current year minus i, and there are
		/// currentYear - MIN_YEAR entries, so the oldest year offered is MIN_YEAR + 1.
		/// </summary>
		public string[] Years
        {
            get
			{
				int currentYear = DateTime.Now.Year;
				int numberOfDaysInYear = currentYear - MIN_YEAR;
                var years = new string[numberOfDaysInYear];
                for (int i = 0; i < numberOfDaysInYear; i++)
				{
					years[i] = (currentYear - i).ToString();
				}
				return years;
            }
        }

        private int _maxDays;
        /// <summary>
        /// Setting the day count rebuilds Days as "1" to the given count. For example, 28 gives "1"
        /// to "28", and the Days setter then clamps the selected day.
        /// </summary>
        private int MAX_DAYS
        {
            set
            {
                _maxDays = value;
                RaisePropertyChanged(() => MAX_DAYS);
                string[] days = new string[value];
                for (int i = 0; i < value; i++)
                {
                    days[i] = (i + 1).ToString();
                }
                Days = new ObservableCollection<string>(days);
            }
            get
            {
                return _maxDays;
            }
        }

        private string _password = "";
        public string Password
        {
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
            get
            {
                return _password;
            }
        }

        private string _retryPassword = "";
        public string RetryPassword
        {
            set
            {
                _retryPassword = value;
                RaisePropertyChanged(() => RetryPassword);
            }
            get
            {
                return _retryPassword;
            }
        }

        private string _insuranceCompany = "";
        public string InsuranceCompany
        {
            set
            {
                _insuranceCompany = value;
                RaisePropertyChanged(() => InsuranceCompany);
            }
            get
            {
                return _insuranceCompany;
            }
        }

        private bool _isPassword = true;
        public bool IsPassword
        {
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);
            }
            get
            {
                return _isPassword;
            }
        }

        private bool _makeDefault;
        public bool MakeDefault
        {
            set
            {
                _makeDefault = value;
            }
            get
            {
                return _makeDefault;
            }
        }

        private bool _sameInsurance;
        public bool SameInsurance
        {
            set
            {
                _sameInsurance = value;
                RaisePropertyChanged(() => SameInsurance);
            }
            get
            {
                return _sameInsurance;
            }
        }

        private int _selectedSuffixIndex;
        /// <summary>
        /// Names the signed-in user, as in "SameAs Ann's", when a first name is known, and uses the
        /// generic label otherwise.
        /// </summary>
        public string SameAsMe
        {
            get
            {
                if (DataHolder.Instance.User != null && !string.IsNullOrEmpty(DataHolder.Instance.User.firstName))
                {
                    return AppResources.SameAs + " " + DataHolder.Instance.User.firstName + "'s";
                }
                return AppResources.SameAsMe;
            }
        }

        /// <summary>
        /// This setter, like SelectedTitleIndex, uses profilePage without checking it for null.
        /// </summary>
        public int SelectedSuffixIndex
        {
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
            get { return _selectedSuffixIndex; }
        }

		private int _selectedTitleIndex;
		public int SelectedTitleIndex
		{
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
			get { return _selectedTitleIndex; }
		}

		private bool _uninsuredCheckbox;
		public bool UninsuredCheckbox
		{
			set
			{
				_uninsuredCheckbox = value;
				RaisePropertyChanged(() => UninsuredCheckbox);
            }
			get { return _uninsuredCheckbox; }
		}

        /// <summary>
        /// Fixed height of one insurance row, used to size the list so it does not scroll on its
        /// own.
        /// </summary>
        private static double ListRowHeight = 270;

        /// <summary>
        /// The list height is the row count times the row height, so three rows give 810. It is 0
        /// while there is no insurance list.
        /// </summary>
        public double ListHeight
        {
            get
            {
                if (Profile.userInsurance != null)
                {
                    return Profile.userInsurance.Count * ListRowHeight;
                }
                return 0;
            }
        }

        public ICommand AddInsuranceCommand { get; set; }
		public ICommand RemoveInsuranceCommand { get; set; }

        private void AddNewInsurance()
        {
            if (Profile.userInsurance == null)
            {
                Profile.userInsurance = new ObservableCollection<InsuranceInfo>() { new InsuranceInfo() {index = 1, userProfileId = DataHolder.Instance.User.id} };
            }
            // The row is added on the main thread because the list view is bound to this
            // collection. New rows are numbered from 1, so with two rows the new one gets index 3.
            Device.InvokeOnMainThreadAsync(() => {
                Profile.userInsurance.Add(new InsuranceInfo()
                {
                    index = Profile.userInsurance == null || Profile.userInsurance.Count == 0 ? 1 : Profile.userInsurance.Count + 1,
                    userProfileId = DataHolder.Instance.User.id
                });
                RaisePropertyChanged(() => ListHeight);
                RefreshInsuranceListview();
			});
        }

		/// <summary>
		/// Does nothing for a null item or an empty list. Otherwise it removes the row, calls
		/// Profile.IndexInsurances on the rows that remain, and rebinds the list.
		/// </summary>
		private void RemoveInsurance(InsuranceInfo _insurance)
		{
			if (null == _insurance || null == _profile.userInsurance || _profile.userInsurance.Count == 0)
			{
				return;
			}

            Profile.userInsurance.Remove(_insurance);
            Profile.IndexInsurances();

            RefreshInsuranceListview();
        }

		/// <summary>
		/// Setting ItemsSource to null first means assigning the same collection again still counts
		/// as a change, so the list view rebinds and shows added or removed rows.
		/// </summary>
		private void RefreshInsuranceListview()
		{
			profilePage.GetInsuranceListView().ItemsSource = null;
			profilePage.GetInsuranceListView().ItemsSource = Profile.userInsurance;
			RaisePropertyChanged(() => ListHeight);
		}

		
		private bool _isFormLoaded = false;
		public bool IsFormLoaded { get => _isFormLoaded; set { _isFormLoaded = value; RaisePropertyChanged(() => IsFormLoaded); } }

		private ActivationCodeForm _form;
		/// <summary>
		/// Every row height that reads Form is raised here. IsFormLoaded becomes true only for a
		/// non-null configuration.
		/// </summary>
		public ActivationCodeForm Form { get => _form; set
			{
				_form = value;
				IsFormLoaded = _form != null;
				RaisePropertyChanged(() => Form);

				RaisePropertyChanged(() => DobAndGenderRowHeight);
                RaisePropertyChanged(() => AddressLabelHeight);
                RaisePropertyChanged(() => StateAndZipRowHeight);
                RaisePropertyChanged(() => WorkAddressLabelHeight);
                RaisePropertyChanged(() => WorkStateAndZipRowHeight);
                RaisePropertyChanged(() => TitleAndSuffixRowHeight);
                RaisePropertyChanged(() => EmailRowHeight);


            }
        }

        /// <summary>
        /// Loads the field configuration for the signed-in user's activation code under
        /// "editprofile". It shows a loading dialog and sets IsBusy while waiting.
        /// </summary>
        private async void LoadConfiguration()
        {
			IsBusy = true;
			UserDialogs.Instance.ShowLoading(AppResources.PleaseWaitWithDots);

			Form = await ApiManager.LoadActivationCodeConfigurations(DataHolder.Instance.User.activationCode, "editprofile");
			IsBusy = false;
        }

        /// <summary>
        /// Uses the date-of-birth row height when that field is visible, the gender row height
        /// otherwise, and 0 when neither is visible. Any exception, such as a Form that is not
        /// loaded yet, also gives 0. The state, work state and title rows below follow the same
        /// pattern.
        /// </summary>
        public GridLength DobAndGenderRowHeight
		{ 
			get
			{
				try
				{
                    return Form.DateOfBirth.IsVisible ? Form.DateOfBirth.AddFamilyMemberJoinedRowHeight : (Form.Gender.IsVisible ? Form.Gender.AddFamilyMemberJoinedRowHeight : new GridLength(0));
				}
				catch (Exception)
				{
					return 0;
				}
			}
        }

        public GridLength StateAndZipRowHeight
        {
            get
            {
                try
                {
                    return Form.State.IsVisible ? Form.State.RowHeight : (Form.PostalCode.IsVisible ? Form.PostalCode.RowHeight : new GridLength(0));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

		public GridLength WorkStateAndZipRowHeight
        {
            get
            {
                try
                {
					return Form.WorkState.IsVisible ? Form.WorkState.RowHeight : (Form.WorkPostalCode.IsVisible ? Form.WorkPostalCode.RowHeight : new GridLength(0));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

		public GridLength TitleAndSuffixRowHeight
        {
            get
            {
                try
                {
					return Form.Title.IsVisible ? Form.Title.AddFamilyMemberJoinedRowHeight : (Form.Suffix.IsVisible ? Form.Suffix.AddFamilyMemberJoinedRowHeight : new GridLength(0));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The home address heading gets 25 units when any home address field is visible, and 0
        /// otherwise.
        /// </summary>
        public GridLength AddressLabelHeight
        {
            get
            {
                try
                {
                    if (Form.Street1.IsVisible || Form.Street2.IsVisible || Form.City.IsVisible || Form.State.IsVisible || Form.PostalCode.IsVisible)
                    {
                        return 25;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// A minor never sees the email row. Before Form has loaded, an adult gets the default
        /// family-member row height from ActivationCodeField; after that, the email field's
        /// visibility decides.
        /// </summary>
        public GridLength EmailRowHeight
        {
            get
            {
                return IsAdult ? (Form == null ? ActivationCodeField._addFamilyMemberRowHeight : (Form.Email.IsVisible ? Form.Email.AddFamilyMemberJoinedRowHeight : new GridLength(0))) : new GridLength(0) ;
            } 
        }

        /// <summary>
        /// The work address heading gets 25 units when any work address field is visible, and 0
        /// otherwise, including while Form is not loaded.
        /// </summary>
        public GridLength WorkAddressLabelHeight
        {
            get
            {
                try
                {
                    if (Form.WorkStreet1.IsVisible || Form.WorkStreet2.IsVisible || Form.WorkCity.IsVisible || Form.WorkState.IsVisible || Form.WorkPostalCode.IsVisible)
                    {
                        return 25;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }
}
