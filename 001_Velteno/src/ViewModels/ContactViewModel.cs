/*
 * Drives the contact screen, which offers call, chat and message actions, lists member messages
 * and loads the signed-in user's data. The constructor builds the commands and subscribes to the
 * app start message. On start, a logged-in user triggers LoadUserData and then
 * LoadUserAndContinue, which loads the user, family members and working hours. It then starts the
 * message load, the terms check, the optional calendar import and location monitoring, and
 * finishes with a background refresh. State is shared through the DataHolder.Instance singleton,
 * the persisted App.Current.Properties keys and view models resolved from SimpleIoc. Page
 * refreshes run only when Page has been assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.Appointments;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Plugin.Permissions.Abstractions;
using Permission = Plugin.Permissions.Abstractions.Permission;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class ContactViewModel : VeltenoViewModelBase
    {
        readonly INavigationService _navigationService;
        /// <summary>
        /// Height of one contact row; ListHeight multiplies it by the number of Resources entries.
        /// </summary>
        static double ListRowHeight = 60;

        /// <summary>
        /// Written by ShowCallPopup and read later by callback, so the tapped item's title reaches
        /// CallPhysician after the action sheet closes.
        /// </summary>
        private string ACTION_NAME;

        public ICommand ItemClicked { get; set; }

        public ICommand ScheduleCommand { get; set; }

        public ICommand RefreshMessagesCommand { get; set; }

        public Views.Contact.ContactPage Page { get; set; }

        /// <summary>
        /// Guards SubscribeOnStart so the constructor and each OnAppearing add at most one
        /// MSG_ON_START subscription between unsubscribes.
        /// </summary>
        public bool IsOnStartSubscribed { get; private set; }

        /// <summary>
        /// When non-empty once the user has loaded, LoadUserAndContinue either calls a physician or
        /// opens the ER info page; only the office-hours branch clears it.
        /// </summary>
        private string _notificationData = "";

        public string NotificationData
        {
            get { return _notificationData; }
            set
            {
                _notificationData = value;
                RaisePropertyChanged(() => NotificationData);
            }
        }

        private bool _loadingMessages;
        /// <summary>
        /// Also serves as a reentrancy guard in LoadMessagesFromServer. Setting it true calls
        /// Page.RotateElement, so Page is expected to be assigned before a load starts; no property
        /// change is raised.
        /// </summary>
        public bool LoadingMessages
        {
            get { return _loadingMessages; }
            set
            {
                _loadingMessages = value;
                if (value)
                    Page.RotateElement();
            }
        }

        /// <summary>
        /// The constructor subscribes to the start message at once, so OnStart is heard even before
        /// the page first appears.
        /// </summary>
        public ContactViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            this._navigationService = navigationService;
            InitActionBar();
            ItemClicked = new RelayCommand<ContactCellModel>(cellModel =>
            {
                OnItemClicked(cellModel);
            });
            // Passes false so the cached-messages shortcut is skipped and the list is always
            // fetched from the network.
            RefreshMessagesCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Refresh, ScreenName.Dashboard);
                await LoadMessagesFromServer(false);
            }, true);
            ScheduleCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.LiveSupportSchedule, ScreenName.Dashboard);
                // The Url is set on the WebViewModel instance from SimpleIoc before GoTo, so that
                // instance already holds the schedule address when the page is shown.
                SimpleIoc.Default.GetInstance<WebViewModel>().Url = Constants.SCHEDULE_URL;
                navigationService.GoTo(typeof(Views.General.WebPage));
            }, true);
            SubscribeOnStart();
        }

        void SubscribeOnStart()
        {
            if (IsOnStartSubscribed)
                return;

            MessagingCenter.Subscribe<App>(this, Constants.MSG_ON_START, OnStart);
            IsOnStartSubscribed = true;
        }

        /// <summary>
        /// Called when the page disappears, so app starts while the screen is hidden are ignored
        /// here until OnAppearing subscribes again.
        /// </summary>
        void UnsubscribeOnStart()
        {
            IsOnStartSubscribed = false;
            MessagingCenter.Unsubscribe<App>(this, Constants.MSG_ON_START);
        }

        /// <summary>
        /// Acts only for a logged-in user: it reloads user data and redraws the contacts list if a
        /// page is attached.
        /// </summary>
        void OnStart(object sender)
        {
            if ((Application.Current as App).IsUserLoggedIn())
            {
                LoadUserData();
                if (Page != null)
                {
                    Page.RefreshContactsList();
                }
            }
        }


        void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;

            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Dashboard);
                (Application.Current as App).showMenu();
            });
        }



        /// <summary>
        /// A new list is built on every access. OnItemClicked compares titles against indexes 0, 1
        /// and 2, so the order must stay call, chat, then message.
        /// </summary>
        public List<ContactCellModel> Resources => new List<ContactCellModel>
        {
            new ContactCellModel(AppResources.CallAmaze, AppResources.VideoOrVoiceCall,
                "ic_call.png",true),
            new ContactCellModel(AppResources.ChatWithUs, AppResources.ChatWithAmaze,
                "ic_chat.png",true),
            new ContactCellModel(AppResources.SendUsAMessage, AppResources.GetBackToYouWithin24Hours,
                "ic_feedback.png",false)
        };

        /// <summary>
        /// The first entry has an empty number and is only a placeholder. ShowCallPopup overwrites
        /// it, and callback dispatches on its title rather than on a number.
        /// </summary>
        private List<PhoneNumberModel> GetEmergencyPhoneNumberList()
        {
            return new List<PhoneNumberModel>
            {
                new PhoneNumberModel(Utility.isOfficeTime() ?
                                     AppResources.ContinueToCallAmaze : AppResources.LiveSupportEndedMsg , ""),
                new PhoneNumberModel(AppResources.Call, AppResources.NineOneOne),
                new PhoneNumberModel(AppResources.PoisonControlCenterTitle, AppResources.PoisonControlCenterNumber),
                new PhoneNumberModel(AppResources.SuicidePreventionHotlineTitle, AppResources.SuicidePreventionHotlineNumber),
                new PhoneNumberModel(AppResources.ChildAbuseHotlineTitle, AppResources.ChildAbuseHotlineNumber),
                new PhoneNumberModel(AppResources.DomesticViolenceHotlineTitle, AppResources.DomesticViolenceHotlineNumber),
                new PhoneNumberModel(AppResources.SexualAssaultHotlineTitle, AppResources.SexualAssaultHotlineNumber),
            };
        }

        /// <summary>
        /// With three Resources rows at 60 each, this gives 180.
        /// </summary>
        public double ListHeight
        {
            get { return Resources.Count * ListRowHeight; }
        }

        /// <summary>
        /// LoadMessages is started without being awaited. The analytics service may be
        /// unregistered, hence the null-conditional call.
        /// </summary>
        public void OnAppearing()
        {
            SubscribeOnStart();
            LoadMessages();
            var firebaseAnalyticsService = DependencyService.Get<IFirebaseAnalyticsService>();
            firebaseAnalyticsService?.LogEvent("Contact Screen");
        }

        public void OnDisappearing()
        {
            UnsubscribeOnStart();
        }

        /// <summary>
        /// Copies the stored username into LoginEmail only when the key exists and its text is
        /// non-empty. It then starts LoadUserAndContinue without awaiting it.
        /// </summary>
        void LoadUserData()
        {
            if (App.Current.Properties.ContainsKey(Constants.KEY_CURRENT_USERNAME) && !String.IsNullOrEmpty(App.Current.Properties[Constants.KEY_CURRENT_USERNAME].ToString()))
            {
                DataHolder.Instance.LoginEmail = App.Current.Properties[Constants.KEY_CURRENT_USERNAME].ToString();
            }

            LoadUserAndContinue();
        }

        /// <summary>
        /// Skips the request when messages are already held; otherwise it does a cache-first load.
        /// </summary>
        private async Task LoadMessages()
        {
            if (DataHolder.Instance.Messages.Count > 0)
                return;

            await LoadMessagesFromServer(true);
        }

        /// <summary>
        /// With loadFromCache true it returns when messages are already held and reads cache-first.
        /// With false it always calls the network. A load already in progress makes it return at
        /// once. Any exception shows an alert, and finally always clears LoadingMessages.
        /// </summary>
        private async Task LoadMessagesFromServer(bool loadFromCache = true)
        {
            if (loadFromCache && DataHolder.Instance.Messages != null && DataHolder.Instance.Messages.Count > 0)
                return;
            if (LoadingMessages)
                return;


            try
            {
                // The persisted profile id takes precedence over the in-memory user. If neither
                // exists, nothing is requested and LoadingMessages stays false.
                int? userId = null;
                if (App.Current.Properties.ContainsKey(Constants.KEY_USER_PROFILE_ID))
                    userId = (int)App.Current.Properties[Constants.KEY_USER_PROFILE_ID];
                else if (DataHolder.Instance.User != null)
                    userId = DataHolder.Instance.User.id;

                if (userId != null)
                {
                    LoadingMessages = true;
                    // For example, user id 42 yields BASE_URL followed by
                    // /mazapi/v1/messaging/list/42/Member.
                    var url = string.Format("{0}/mazapi/v1/messaging/list/{1}/Member", Constants.BASE_URL, userId);
                    (object, bool) response;
                    if (loadFromCache)
                        response = await ApiManager.InvokeCacheFirst(url, ApiType.Get, typeof(List<MessageModel>));
                    else
                        response = await ApiManager.Invoke(url, ApiType.Get, typeof(List<MessageModel>));

                    // Item2 is the success flag and Item1 the payload. Both must hold before the
                    // held messages are replaced.
                    if (response.Item2 && response.Item1 != null)
                    {
                        // ToList stores a new list instance in DataHolder rather than the response
                        // object itself.
                        DataHolder.Instance.Messages = ((List<MessageModel>)response.Item1).ToList();
                        RefreshMessages();
                    }
                }
            }
            catch (Exception)
            {
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(194, AppResources.MESSAGES_LOADAING_FAILED),
                                                      AppResources.Amaze, AppResources.Okay);
            }
            finally
            {
                LoadingMessages = false;
            }
        }

        void RefreshMessages()
        {
            // Page updates are marshalled to the main thread because this runs after awaits that
            // may resume elsewhere.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Page != null)
                {
                    Page.RefreshMessageList();
                }
            });
        }

        /// <summary>
        /// Shows the loading dialog, loads the user and working hours, then runs the post-login
        /// block when the user loaded. Closing steps follow whether or not it loaded: IsBusy false,
        /// logged-in links and a background refresh.
        /// </summary>
        async Task LoadUserAndContinue()
        {
            UserDialogs.Instance.ShowLoading(AppResources.LoadingPleaseWaitDots);
            // Computed before LoadUser fills the data, so the update check runs only on a first
            // load where neither a user nor family members were held.
            bool _checkUpdates = DataHolder.Instance.User == null && DataHolder.Instance.FamilyMembers.Count == 0;
            var loaded = await LoadUser();
            await LoadWorkingHours();
            // _syncLoadUser stops a second concurrent call from running the post-login block; it
            // is cleared at the end of the block.
            if (loaded && !_syncLoadUser)
            {
                _syncLoadUser = true;
                // The message load, terms check, calendar import and location setup are started
                // without awaits, so they proceed alongside the rest of this block.
                LoadMessages();
                CheckTermsAndConditions();
                if (DataHolder.Instance.amazeActions.ImportAppointments)
                    CalendarScrappingAsync();

                if (DataHolder.Instance.amazeActions.GeoLocation) InitiateLannolia();

                IsBusy = false;
                if (_checkUpdates)
                {
                    (Application.Current as App).CheckAppUpdate();
                }
                Device.BeginInvokeOnMainThread(() =>
                {
                    (Application.Current as App).HandleLoggedInLinks();
                });
                // An insured member whose COMPLETE_PROFILE flag is missing or false is sent once
                // to a completion page. The flag is then set true and saved, so later loads skip
                // this.
                if (DataHolder.Instance.IsUserInsured)
                {
                    if (!App.Current.Properties.ContainsKey(Constants.COMPLETE_PROFILE) ||
                    !((bool)App.Current.Properties[Constants.COMPLETE_PROFILE]))
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // A "Company" activation code goes to the profile page; any other code
                            // goes to the subscription page.
                            if (DataHolder.Instance.User.activationReference.codeType == "Company")
                                GoToProfile();
                            else
                            {
                                (Application.Current as App).showPage(new Views.SubscriptionPage());
                                App.Current.Properties[Constants.COMPLETE_PROFILE] = true;
                            }
                            App.Current.Properties[Constants.COMPLETE_PROFILE] = true;
                            await Application.Current.SavePropertiesAsync();
                        });
                }

                // A pending notification leads, during office hours, to a physician call and the
                // value is cleared. Outside office hours the ER info page opens and the value is
                // kept.
                if (!string.IsNullOrEmpty(NotificationData))
                {
                    if (Utility.isOfficeTime())
                    {
                        AmazeCallManager.Instance.CallPhysician(0, "Geo-Fence Crossed", _navigationService);
                        NotificationData = "";
                    }
                    else
                    {
                        SimpleIoc.Default.GetInstance<WebViewModel>().Url = Constants.ER_INFO_URL;
                        _navigationService.GoTo(typeof(Views.General.WebPage));
                    }
                }
                _syncLoadUser = false;
            }
            IsBusy = false;
            (Application.Current as App).HandleLoggedInLinks();
            PerformBackgroundRefresh();
        }

        /// <summary>
        /// Uses the network-forced variants of the working-hours and message loads; none of these
        /// calls are awaited.
        /// </summary>
        public void PerformBackgroundRefresh()
        {
            LoadWorkingHours(false);
            DataHolder.Instance.UpdateAmazeActionsAsync(false, true);
            LoadMessagesFromServer(false);
        }

        /// <summary>
        /// Configures the ProfilesViewModel singleton with the first tab, the current user and no
        /// left view before showing the page that uses it.
        /// </summary>
        void GoToProfile()
        {
            var vm = SimpleIoc.Default.GetInstance<ProfilesViewModel>();
            vm.SelectedTab = 0;
            vm.User = DataHolder.Instance.User;
            vm.ShowLeftView = false;
            (Application.Current as App).showPage(new Views.Profiles.ProfilesPage());
        }

        /// <summary>
        /// Runs only until one import succeeds. A failed fetch leaves ScrapCalendarSuccess false,
        /// so the next user load tries again.
        /// </summary>
        async Task CalendarScrappingAsync()
        {
            if (!ScrapCalendarSuccess)
            {
                var response = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/members/appointments/current", ApiType.Get, typeof(List<AppointmentModel>));
                if (response.Item2)
                {
                    await Utility.CheckCalendarPermissionsAndSync((List<AppointmentModel>)response.Item1, _navigationService);
                    ScrapCalendarSuccess = true;
                }
            }
        }

        public bool ScrapCalendarSuccess { get; set; }

        /// <summary>
        /// With fromCache true it reads cache-first. With false it returns without any request when
        /// ApiManager reports a recent cache, and otherwise goes to the network. On success
        /// WorkingHours is replaced even by a null result, but the contacts list is redrawn only
        /// for a non-empty one.
        /// </summary>
        public async Task LoadWorkingHours(bool fromCache = true)
        {
            var _url = Constants.BASE_URL + "/mazapi/v1/values/workinghours";
            (object, bool) response;
            if (fromCache)
                response = await ApiManager.InvokeCacheFirst(_url, ApiType.Get, typeof(List<WorkingHoursModel>));
            else
            {
                if (ApiManager.IsRecentlyCached(_url))
                    return;
                response = await ApiManager.Invoke(_url, ApiType.Get, typeof(List<WorkingHoursModel>), null, false, false);
            }
            if (response.Item2)
            {
                DataHolder.Instance.WorkingHours = (List<WorkingHoursModel>)response.Item1;
                if (DataHolder.Instance.WorkingHours != null && DataHolder.Instance.WorkingHours.Count > 0)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (Page != null)
                        {
                            Page.RefreshContactsList();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The endpoint returns whether the user has accepted the current terms, and only false
        /// prompts. With a null userId the interpolation leaves an empty path segment.
        /// </summary>
        public async Task CheckTermsAndConditions()
        {
            int? userId = null;
            if (App.Current.Properties.ContainsKey(Constants.KEY_USER_PROFILE_ID))
                userId = (int)App.Current.Properties[Constants.KEY_USER_PROFILE_ID];
            else if (DataHolder.Instance.User != null)
                userId = DataHolder.Instance.User.id;

            var _url = $"{Constants.BASE_URL}/mazapi/v1/values/user/{userId}/termsandconditions";
            var response = await ApiManager.InvokeCacheFirst(_url, ApiType.Get, typeof(bool));
            if (response.Item2 && !((bool)response.Item1))
            {
                IsBusy = false;
                // ConfirmAsync returns true for the OK text (Review), which opens the terms page
                // with an agree button. It returns false for the cancel text (Accept), which
                // accepts directly.
                if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(201, AppResources.TERMS_CONDITIONS_UPDATE_MSG),
                                                            AppResources.Amaze, AppResources.Review, AppResources.Accept))
                {
                    var vm = SimpleIoc.Default.GetInstance<TermsViewModel>();
                    vm.URL = Constants.TERMS_CONDITIONS_URL;
                    vm.ShowAgreeButton = true;
                    vm.IsFromContactScreen = true;
                    _navigationService.GoTo(typeof(Views.Insurance.TermsPage), true);
                }
                else if (await AgreeTermsAndConditionsAsync())
                {
                    // Clearing the cached response makes the next check fetch the accepted state
                    // instead of the stale false.
                    ApiManager.ClearCachedResponse(_url);//To refresh cached value
                }
            }
        }

        /// <summary>
        /// Sends the acceptance as a PUT, shows a retry message on failure, and returns the success
        /// flag to the caller.
        /// </summary>
        public async Task<bool> AgreeTermsAndConditionsAsync()
        {
            UserDialogs.Instance.ShowLoading(AppResources.LoadingPleaseWaitDots);
            var response = await ApiManager.Invoke(Constants.BASE_URL + "/mazapi/v1/values/termsandconditions/accept",
                                                   ApiType.Put, typeof(TermsAndConditions));
            if (!response.Item2)
                ShowMessage(AppResources.OperationFailedPleaseTryAgain);
            IsBusy = false;
            return response.Item2;
        }

        /// <summary>
        /// Asks for foreground location first. Only when that is granted does it ask for always-on
        /// location and start monitoring, whatever the second answer is.
        /// </summary>
        async Task InitiateLannolia()
        {
            await Utility.ShowAndroidLocationMessage();
            var status = await Utility.RequestPermission(Permission.Location, AppResources.LOCATION_PERMISSION_MSG, 152);
            if (status == PermissionStatus.Granted)
            {
                await Utility.RequestPermission(Permission.LocationAlways, AppResources.LOCATION_PERMISSION_MSG, 152);
                DependencyService.Get<Controls.IAmazeLannolia>().StartMonitoringAllCompaigns();
            }
        }

        /// <summary>
        /// With a user already held it loads only family members and reports true. Otherwise it
        /// fetches the current user cache-first and returns the request's success flag.
        /// </summary>
        async Task<bool> LoadUser()
        {
            if (DataHolder.Instance.User != null)
            {
                await LoadFamilyMembers();
                return true;
            }

            var response = await ApiManager.InvokeCacheFirst(URLManager.GetCurrentUserUrl(), ApiType.Get, typeof(FamilyMemberResponse));
            if (response.Item2)
            {
                var profile = (FamilyMemberResponse)response.Item1;
                //Store user id as it will be used in Authentication every time
                if ((!App.Current.Properties.ContainsKey(Constants.KEY_USER_PROFILE_ID)) || ((int)App.Current.Properties[Constants.KEY_USER_PROFILE_ID]) <= 0)
                {
                    App.Current.Properties[Constants.KEY_USER_PROFILE_ID] = profile.id;
                    await Application.Current.SavePropertiesAsync();
                    ApiManager.RegisterDeviceForNotification(true);
                }
                DataHolder.Instance.User = profile;

                await DataHolder.Instance.UpdateAmazeActionsAsync(false, false);
                Device.BeginInvokeOnMainThread(() =>
                {
                    (Application.Current as App).RefreshTabs();
                });
                // Falls back to the profile's personal email only when no login email came from
                // the stored username.
                if (string.IsNullOrEmpty(DataHolder.Instance.LoginEmail))
                    DataHolder.Instance.LoginEmail = DataHolder.Instance.User.personalEmail;
                await LoadFamilyMembers();
            }
            return response.Item2;
        }

        /// <summary>
        /// Returns early once any family members are held, so the list loads once per session
        /// unless cleared elsewhere.
        /// </summary>
        public async Task LoadFamilyMembers()
        {
            if (DataHolder.Instance.FamilyMembers.Count > 0)
            {
                return;
            }
            // A null user id is sent as -1.
            var response = await ApiManager.InvokeCacheFirst(URLManager.GetFamilyDetailsUrl(DataHolder.Instance.User.id ?? -1),
                                                             ApiType.Get,
                                                             typeof(List<FamilyMemberResponse>));
            if (response.Item2)
            {
                DataHolder.Instance.FamilyMembers = (List<FamilyMemberResponse>)response.Item1;
            }
        }

        /// <summary>
        /// Both flags are read and written from async continuations; volatile makes each read see
        /// the latest write.
        /// </summary>
        volatile bool _syncLoadUser;
        volatile bool _itemClickSync;

        /// <summary>
        /// While _itemClickSync is set, further taps are ignored. The item is matched by title
        /// against Resources: call, chat, message, or anything else. Each branch ends with the flag
        /// cleared.
        /// </summary>
        public async Task OnItemClicked(ContactCellModel item)
        {
            if (_itemClickSync)
                return;

            _itemClickSync = true;
            if (item.Title == Resources[0].Title)
            {
                AmazeLogger.LogClick(MemberActions.TalkToAMedicalProfessional, ScreenName.Dashboard);
                // An ongoing call interface takes priority; tapping brings it forward instead of
                // starting a new call.
                if (AmazeCallManager.Instance.IsCallInterfaceOn())
                {
                    AmazeCallManager.Instance.OnGlobalViewClicked();
                    // The flag must be cleared before this early return, or every later tap would
                    // be ignored.
                    _itemClickSync = false;
                    return;
                }
                // During office hours, a missing address blocks the call when
                // CHECK_ADDRESS_BEFORE_CALL is on. After hours, AfterHoursSupport offers
                // continuing to the call popup or sending a message, and without it only a message
                // can be sent.
                if (Utility.isOfficeTime())
                {
                    if (AmazeConfigurations.CHECK_ADDRESS_BEFORE_CALL && !Utility.ValidateUserAddress(DataHolder.Instance.User))
                        await ShowAddressMissingError();
                    else
                        await ShowCallPopup(item.Title);
                }
                else if (DataHolder.Instance.amazeActions.AfterHoursSupport)
                {
                    if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(193, AppResources.AFTER_HOURS_CONTINUE_TO_CALL_MESSAGE), AppResources.Amaze,
                                                                 AppResources.Continue, AppResources.SendUsAMessage))
                        await ShowCallPopup(item.Title);
                    else
                        SendFeedbackClicked();
                }
                else
                {
                    if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(193, AppResources.ON_CALL_OUT_OF_OFFICE_HOURS),
                                                                AppResources.Amaze, AppResources.SendUsAMessage, AppResources.Cancel))
                        SendFeedbackClicked();
                }
                // Keeps the guard set for a second after the dialogs close, absorbing repeated
                // taps.
                await Task.Delay(1000);
            }
            else if (item.Title == Resources[1].Title)
            {
                AmazeLogger.LogClick(MemberActions.ChatWithUs, ScreenName.Dashboard);
                if (AmazeCallManager.Instance.IsCallInterfaceOn())
                {
                    AmazeCallManager.Instance.OnGlobalViewClicked();
                    _itemClickSync = false;
                    return;
                }
                // Chat follows the call branch except that after hours only a message can be sent,
                // whatever AfterHoursSupport says.
                if (Utility.isOfficeTime())
                {
                    if (AmazeConfigurations.CHECK_ADDRESS_BEFORE_CALL && !Utility.ValidateUserAddress(DataHolder.Instance.User))
                        await ShowAddressMissingError();
                    else
                        AmazeCallManager.Instance.ChatPhysician(AppResources.ChatWithUs, _navigationService);
                }
                else if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(193, AppResources.CHAT_AFTER_OFFICE_MSG),
                                                                 AppResources.Amaze, AppResources.SendUsAMessage, AppResources.Cancel))
                    SendFeedbackClicked();
                await Task.Delay(1000);
            }
            else if (item.Title == Resources[2].Title)
            {
                await SendFeedbackClicked();
            }
            else
            {
                // Titles matching none of the three entries fall through to opening an email link.
                await Launcher.TryOpenAsync(new Uri("mailto:support@contact.example"));
                await Task.Delay(1000);
            }
            _itemClickSync = false;
        }

        async Task ShowAddressMissingError()
        {
            if (await UserDialogs.Instance.ConfirmAsync(AppResources.AddressMissingErrorMsg,
                                                        AppResources.Amaze, AppResources.GoToProfile, AppResources.Dismiss))
                GoToProfile();
        }

        /// <summary>
        /// Builds an action sheet from the emergency list and maps the chosen text back to its
        /// entry by index in the same array, so button order and list order must match.
        /// </summary>
        public async Task ShowCallPopup(string action)
        {
            ACTION_NAME = action;
            var incaseOfEmergency = AppResources.IfEmergencyDial911Msg;

            var EmergencyNumber = GetEmergencyPhoneNumberList();

            // The placeholder entry becomes Continue to call when in office hours or after-hours
            // support is on; otherwise it becomes the live-support-ended notice.
            if (Utility.isOfficeTime() || DataHolder.Instance.amazeActions.AfterHoursSupport)
            {
                EmergencyNumber[0] = new PhoneNumberModel(AppResources.ContinueToCallAmaze, "");
            }
            else
            {
                EmergencyNumber[0] = new PhoneNumberModel(AppResources.LiveSupportEndedMsg, "");
            }

            // An entry with title T and number N becomes "T N"; the placeholder's empty number
            // leaves "T " with a trailing space.
            var _buttons = EmergencyNumber.Select(x => $"{x.Title} {x.Number}").ToArray();
            var resp = await UserDialogs.Instance.ActionSheetAsync(incaseOfEmergency, AppResources.Cancel, null, null, _buttons);
            if (resp != AppResources.Cancel)
            {
                callback(EmergencyNumber[Array.IndexOf(_buttons, resp)]);
            }
        }

        /// <summary>
        /// Dispatches on the entry's title: continuing calls a physician with the stored
        /// ACTION_NAME, the ended notice opens the message page, and any other entry dials its
        /// number.
        /// </summary>
        void callback(PhoneNumberModel resource)
        {
            Console.Write(resource.Title);

            if (resource.Title == AppResources.ContinueToCallAmaze)
            {
                AmazeCallManager.Instance.CallPhysician(0, ACTION_NAME, _navigationService);
            }
            else if (resource.Title == AppResources.LiveSupportEndedMsg)
            {
                SendFeedbackClicked();
            }
            else
            {
                Utility.Call(resource.Number);
            }

        }

        /// <summary>
        /// Logs the click and opens the feedback page; the delay lets callers that await it hold
        /// their tap guard a second longer.
        /// </summary>
        async Task SendFeedbackClicked()
        {
            AmazeLogger.LogClick(MemberActions.SendUsAMessage, ScreenName.Dashboard);
            _navigationService.GoTo(typeof(Views.Contact.FeedbackPage));
            await Task.Delay(1000);
        }

        /// <summary>
        /// Hands the message to the MessagesDetailViewModel singleton before navigating, so the
        /// detail page opens already holding it.
        /// </summary>
        public void OnMessageClicked(MessageModel messageModel)
        {
            AmazeLogger.LogClick(MemberActions.MessageOpen, ScreenName.Dashboard);
            SimpleIoc.Default.GetInstance<MessagesDetailViewModel>().OnMessageClicked(messageModel, true);
            _navigationService.GoTo(typeof(Views.Providers.MessagesDetail));
        }
    }
}
