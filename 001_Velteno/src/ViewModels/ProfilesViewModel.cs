/*
 * Backs the profile screen. Tab 0 shows the logged-in user, and any other tab shows the family
 * member at that index in DataHolder.Instance.FamilyMembersComplete. Setting SelectedTab derives
 * IsLoggedInUser, and TabCommand then swaps User. The User setter tidies the insurances and raises
 * change notices for every binding derived from it, such as email, address, editability and list
 * height. The add and edit commands first check the permissions in DataHolder and network access.
 * They then call LoadData, which starts the state and relationship loaders without awaiting them.
 * OnDataLoad counts their reports in _ApiCallCounter and navigates only on the second one.
 */
using Velteno.Models.FamilyMembers;
using Velteno.Utils;
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using Velteno.Services;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using GalaSoft.MvvmLight.Messaging;
using Acr.UserDialogs;
using Velteno.Resx;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Views.Profiles;
using Velteno.Views.PAM;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace Velteno.ViewModels
{
    public class ProfilesViewModel : VeltenoViewModelBase
    {
        #region Constructors 

        readonly INavigationService _navigationService;

        public ProfilesViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();

            AddNewCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Add, ScreenName.Profile);
                // The permission check runs before the network check, so a user without the
                // add-member action sees the permission alert even when offline.
                if (!DataHolder.Instance.amazeActions.AddFamilyMember)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageFamilyMembers)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // With no relationship names cached, LoadData fetches the lookup lists and
                // navigates once they arrive. Otherwise the add page opens at once.
                if (DataHolder.Instance.RelationshipNames.Count == 0)
                {
                    LoadData();
                }
                else
                {
                    GoToAddFamilyMemberPage();
                }
            });

            TakeSurveyCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Survey, ScreenName.Profile);
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // The shared SurveyViewModel is marked as not modal before PAMPage is opened.
                SimpleIoc.Default.GetInstance<SurveyViewModel>().IsModal = false;
                _navigationService.GoTo(typeof(PAMPage), false);
            });

            TabCommand = new RelayCommand(() =>
            {
                OnSelectedTabChanged();
            });

            EditCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Edit, ScreenName.Profile);

                if (!DataHolder.Instance.amazeActions.Profile)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProfile)), AppResources.Amaze, AppResources.Okay);
                    return;
                }

                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // The edit flow passes the displayed User, so OnDataLoad shows a load message
                // instead of navigating when User is null.
                LoadData(true, User);
            });


            ResendInviteCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.ResendInvitation, ScreenName.Profile);
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                await ResendInviteAsync();
            });

            // Setting SelectedTab to 0 also sets IsLoggedInUser to true before the logged-in user
            // is assigned.
            SelectedTab = 0;
            this.User = DataHolder.Instance.User;


        }

        #endregion

        #region Props and Commands





        #region Commands
        public ICommand AddNewCommand { get; set; }

        public ICommand TakeSurveyCommand { get; set; }

        public ICommand EditCommand { get; set; }

        public ICommand TabCommand { get; set; }

        public ICommand ResendInviteCommand { get; set; }
        #endregion

        #region View Binding Props

        bool _isLoggedInUser = true;
        /// <summary>
        /// Editability depends on this value, so IsEditable is notified as well.
        /// </summary>
        public bool IsLoggedInUser
        {
            get
            {
                return _isLoggedInUser;
            }
            set
            {
                _isLoggedInUser = value;
                RaisePropertyChanged(() => IsLoggedInUser);
                RaisePropertyChanged(() => IsEditable);
            }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
                RaisePropertyChanged(() => TextColor);
            }
        }

        Color _textColor = Color.Black;

        /// <summary>
        /// Each read recomputes NotEnglish. It is false with no user, with "English" as native
        /// language or with "Unknown" proficiency, and true otherwise. For example, "Spanish" with
        /// "Limited" gives true, and ProficiencyHeight becomes 45.
        /// </summary>
        public FamilyMemberResponse User
        {
            get
            {
                if (_user == null)
                {
                    this.NotEnglish = false;
                }
                else if (_user.nativeLanguage == "English" || _user.englishProficiency == "Unknown")
                {
                    this.NotEnglish = false;
                }
                else
                {
                    this.NotEnglish = true;
                }
                return _user;
            }
            // Empty insurances are purged and the rest indexed before ListHeight is notified, so
            // the height counts the cleaned list. The text turns IndianRed when the date of birth
            // is not mature. A user with a null dateOfBirth throws at .Value.
            set
            {
                _user = value;

                _user?.PurgeEmptyInsurances();
                _user?.IndexInsurances();
                             

                this.FirstName = _user?.firstName;
                this.TextColor = _user != null && !_user.dateOfBirth.Value.IsMature() ? Color.IndianRed : Color.Black;

                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => FirstName);
                RaisePropertyChanged(() => IsEditable);
                RaisePropertyChanged(() => UserEmail);
                RaisePropertyChanged(() => ResendInvite);
                RaisePropertyChanged(() => Address);
                RaisePropertyChanged(() => CanAddFamilyMember);
                RaisePropertyChanged(() => ListHeight);
            }
        }

        FamilyMemberResponse _user;
        public string FirstName { get; set; }

        /// <summary>
        /// Returns empty with no user. An insured user on their own tab always sees their email.
        /// Otherwise the email is shown only if at most one entry in FamilyMembersComplete has it,
        /// so two members sharing an address both show "". The setter writes straight to User and
        /// throws when User is null.
        /// </summary>
        public string UserEmail
        {
            get
            {
                if (User == null)
                {
                    return "";
                }
                if (DataHolder.Instance.IsUserInsured && IsLoggedInUser)
                {
                    return User.personalEmail;
                }

                bool unique_family_member_case = false;

                if (User != null)
                {
                    var unique = DataHolder.Instance.FamilyMembersComplete.FindAll(x => x.personalEmail == User.personalEmail).Count <= 1;
                    unique_family_member_case = unique;
                }

                if (unique_family_member_case)
                {
                    return User.personalEmail;
                }
                return "";
            }
            set
            {
                User.personalEmail = value;
                RaisePropertyChanged(() => UserEmail);
            }
        }

        /// <summary>
        /// Tab 0 is the logged-in user, so any other index sets IsLoggedInUser to false.
        /// </summary>
        public int SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                this.IsLoggedInUser = (value == 0);
                RaisePropertyChanged(() => SelectedTab);

            }
        }

        int _selectedTab;


        public bool NotEnglish
        {
            get { return _notEnglish; }
            set
            {
                _notEnglish = value;
                RaisePropertyChanged(() => NotEnglish);
                RaisePropertyChanged(() => ProficiencyHeight);
            }
        }

        bool _notEnglish;

        /// <summary>
        /// The alternate address wins when useAlternateAddress is true or alternateAddress is
        /// non-null. Otherwise the home address is used, falling back to work when home is null.
        /// </summary>
        public Address Address
        {
            get
            {
                if (User != null)
                {
                    return (User.useAlternateAddress == true || User.alternateAddress != null) ? User.alternateAddress : ((User.homeAddress == null) ? User.workAddress : User.homeAddress);
                }
                return null;
            }
        }

        #endregion


        #endregion

        #region Public Methods

        /// <summary>
        /// Tab n (n ≥ 1) shows FamilyMembersComplete[n] directly. An index past the end of the list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void OnSelectedTabChanged()
        {
            if (SelectedTab == 0)
            {
                AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.Profile);
                User = DataHolder.Instance.User;
            }
            else
            {
                AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.Profile);
                User = DataHolder.Instance.FamilyMembersComplete[SelectedTab];
            }
        }

        /// <summary>
        /// Only an insured user viewing their own tab may add family members.
        /// </summary>
        public bool CanAddFamilyMember
        {
            get
            {
                if (DataHolder.Instance.IsUserInsured && IsLoggedInUser)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// The logged-in user's tab is always editable. A family member's tab is editable only when
        /// the member's assignedPrivilege is STANDARD_Neutral.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                if (User == null)
                {
                    return IsLoggedInUser;
                }
                else
                {
                    return (IsLoggedInUser || User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral);
                }
            }
        }

        /// <summary>
        /// The left view is hidden here, so OnBackPressed does nothing unless ShowLeftView is later
        /// turned on.
        /// </summary>
        void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Profile);
                var app = Application.Current as App;
                app.showMenu();
            });

            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
        }

        public void OnBackPressed()
        {
            if (ShowLeftView)
            {
                _navigationService.GoBack(false);
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.Profile);
            }
        }

        /// <summary>
        /// Re-raises ListHeight so the view re-measures the insurance list each time the page
        /// appears.
        /// </summary>
        public void OnAppearing()
        {
            RaisePropertyChanged(() => ListHeight);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The counter is reset before both loaders start. Neither loader is awaited. Each reports
        /// to OnDataLoad once its list is cached or fetched successfully. A failed fetch never
        /// reports, so the counter stays below 2 and no navigation happens.
        /// </summary>
        public void LoadData(bool isEditOperation = false, FamilyMemberResponse profile = null)
        {
            _ApiCallCounter = 0;
            LoadStates(isEditOperation, profile);
            LoadRelationships(isEditOperation, profile);
        }

        async Task LoadRelationships(bool isEditOperation = false, FamilyMemberResponse profile = null)
        {
            // An already-populated cache reports at once without a network call.
            if (DataHolder.Instance.Relationships.Count > 0)
            {
                OnDataLoad(isEditOperation, profile);
            }
            else
            {
                // The fetched list replaces DataHolder.Instance.Relationships only when the call
                // reports success in Item2.
                var res = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/values/relationships", ApiType.Get, typeof(List<Relationship>), null, showProgress: true, viewModel: this);

                if (res.Item2)
                {
                    var transaction = (List<Relationship>)res.Item1;
                    DataHolder.Instance.Relationships = transaction;

                    OnDataLoad(isEditOperation, profile);
                }
            }
        }

        async Task LoadStates(bool isEditOperation = false, FamilyMemberResponse profile = null)
        {
            // Same cache-or-fetch pattern as LoadRelationships, for the state list.
            if (DataHolder.Instance.States.Count > 0)
            {
                OnDataLoad(isEditOperation, profile);
            }
            else
            {
                var res = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/values/states", ApiType.Get, typeof(List<State>), null, showProgress: true, viewModel: this);

                if (res.Item2)
                {
                    var transaction = (List<State>)res.Item1;
                    DataHolder.Instance.States = transaction;

                    OnDataLoad(isEditOperation, profile);
                }


            }
        }
        /// <summary>
        /// Only the second report acts. With isEditOperation, a null profile shows a message, and
        /// otherwise the edit page opens. Without it, the add-member page opens.
        /// </summary>
        void OnDataLoad(bool isEditOperation = false, FamilyMemberResponse profile = null)
        {
            _ApiCallCounter++;

            if (_ApiCallCounter == 2)
            {
                IsBusy = false;
                if (isEditOperation)
                {
                    if (profile == null)
                    {
                        ShowMessage(StringResources.GetFormattedMsg(40, AppResources.PROFILE_LOAD_0));
                    }
                    else
                    {
                        GoToEditProfile(profile);
                    }
                }
                else
                {
                    GoToAddFamilyMemberPage();
                }}
        }

        /// <summary>
        /// Serializes the current User as the request body and PUTs it to the reinvite endpoint for
        /// that user's id. The confirmation alert appears only on success. Alert errors are only
        /// written to the console.
        /// </summary>
        async Task ResendInviteAsync()
        {
            FamilyMemberResponse ep = (FamilyMemberResponse)User;
            string content = JsonConvert.SerializeObject(ep);
            var res = await ApiManager.Invoke(string.Format("{0}/mazapi/v1/members/profile/reinvite/{1}", Constants.BASE_URL, User.id), ApiType.Put, typeof(FamilyMemberResponse), content, showProgress: true);

            if (res.Item2)
            {
                try
                {
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(164, AppResources.RESEND_INVITE_1), AppResources.Amaze, AppResources.Okay);
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }
            }
        }

        /// <summary>
        /// The shared AddFamilyMemberViewModel gets its back button enabled before navigating.
        /// </summary>
        void GoToAddFamilyMemberPage()
        {
            SimpleIoc.Default.GetInstance<AddFamilyMemberViewModel>().ShowLeftView = true;
            _navigationService.GoTo(typeof(AddFamilyMemberPage));
        }

        /// <summary>
        /// Gives the shared EditProfileViewModel the profile, passed through ObjectExtensions.Copy,
        /// together with the current tab before navigating.
        /// </summary>
        public void GoToEditProfile(FamilyMemberResponse profile)
        {
            var vm = SimpleIoc.Default.GetInstance<EditProfileViewModel>();
            vm.Profile = ObjectExtensions.Copy<FamilyMemberResponse>(profile);
            vm.SelectedTab = SelectedTab;
            _navigationService.GoTo(typeof(EditProfilePage));
        }



        #endregion

        #region Private Variables for View Bindings

        /// <summary>
        /// The proficiency row takes 45 units for non-English users and collapses to 0 otherwise.
        /// </summary>
        public GridLength ProficiencyHeight
        {
            get { return NotEnglish ? 45 : 0; }
        }

        /// <summary>
        /// True only for an insured user viewing a member whose status is exactly "Invited".
        /// </summary>
        public bool ResendInvite
        {
            get
            {
                if (!DataHolder.Instance.IsUserInsured)
                {
                    return false;
                }
                if (this.User != null)
                {
                    if (this.User.status != null)
                    {
                        if (this.User.status == "Invited")
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        static double ListRowHeight = 290;

        /// <summary>
        /// One fixed-height row per insurance, so 3 insurances give 3 × 290 = 870. With no user or
        /// no insurance list the height is 0.
        /// </summary>
        public double ListHeight
        {
            get
            {
                if (User != null && User.userInsurance != null)
                {
                    return User.userInsurance.Count * ListRowHeight;
                }
                else
                {
                    return 0;
                }
            }
        }


        #region Privates
        /// <summary>
        /// Counts loader reports for OnDataLoad and is reset by each LoadData call.
        /// </summary>
        volatile int _ApiCallCounter = 0;

        #endregion

        #endregion
    }
}
