/*
 * Acts as the Xamarin.Forms application root. At construction it picks the first page from the
 * stored login and intro flags, puts the saved bearer token on a shared, lazily built HttpClient,
 * and attaches the notification-tap handler. Incoming app links go to onboarding or reset-password
 * pages when logged out, or to in-app navigation when logged in. A link that arrives before user
 * data is loaded is parked in deepLink and replayed by the parameterless HandleLoggedInLinks. One
 * cached TabbedPage backs the tab and menu helpers; sign-out drops it and RefreshTabs rebuilds it.
 * OnStart and OnResume purge expired cache entries, start an update check, and either broadcast
 * the on-start message or refresh the contact view model directly.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Xamarin.Forms;
using HeyRed.Mime;
using Plugin.LocalNotification;
using Velteno.Services;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Velteno.Views;
using Velteno.Utils;
using Velteno.Views.Resources;
using Velteno.Views.Providers;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http.Headers;
using IdentityModel.Client;
using Newtonsoft.Json;
using MonkeyCache.FileStore;
using Velteno.Resx;
using System.Collections.Generic;
using Velteno.Views.Contact;
using Xamarin.Essentials;
using Acr.UserDialogs;
using Plugin.LatestVersion;
using System.Linq;
using System.Web;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Velteno.Controls;
[assembly: Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]

namespace Velteno
{
    public partial class App : Application
    {


        /// <summary>
        /// Cached home tab page. It stays null until showTabPage or RefreshTabs builds it, and
        /// SwitchToLoginPage resets it to null. The tab and menu helpers dereference it without a
        /// null check, so they only work after login.
        /// </summary>
        TabbedPage _tabbedPage;
        pokitdokcsharp.PlatformClient _pokitDokClient;
        private readonly ViewModelLocator _viewModelLocator;

        private bool _IsNotificationBinded = false;

        /// <summary>
        /// Set true in the constructor, OnStart and OnResume, and false in OnSleep, so it tracks
        /// the app lifecycle.
        /// </summary>
        private bool _isInForeground;

        public bool IsInForeground { get => _isInForeground; private set => _isInForeground = value; }


        /// <summary>
        /// The client is only created on the first read of Value. The 30-second timeout and base
        /// address apply to every request made through the instance that getClient hands out.
        /// </summary>
        private Lazy<HttpClient> _apiClient = new Lazy<HttpClient>(() => new HttpClient { BaseAddress = new Uri(Constants.BASE_URL), Timeout = TimeSpan.FromSeconds(30) });

        /// <summary>
        /// Link held back because user data was not ready yet. The parameterless
        /// HandleLoggedInLinks replays it and then clears it.
        /// </summary>
        string deepLink { get; set; } = string.Empty;

        public App(string InvitationLink = null)
        {

            InitializeComponent();
            // Marked foreground right away, because OnStart may not have run yet when other code
            // checks IsInForeground.
            IsInForeground = true;

            ConfigureAppCenterPush();

            // Registers the pages document MIME type so MimeTypesMap maps it to the "pages"
            // extension.
            MimeTypesMap.AddOrUpdate("application/vnd.apple.pages", "pages");


            AppCenter.Start("android={android-app-secret};" +
                  "ios={ios-app-secret}",
                  typeof(Analytics), typeof(Crashes));





            _viewModelLocator = new ViewModelLocator();
            // Removing before adding keeps exactly one subscription of this static handler, even
            // if App is constructed more than once in the same process.
            NotificationCenter.Current.NotificationTapped -= LoadPageFromNotification;
            NotificationCenter.Current.NotificationTapped += LoadPageFromNotification;


            // Three start paths: a logged-in user goes straight to tabs, a user who has seen the
            // intro gets the login page, and everyone else sees the introduction.
            if (IsUserLoggedIn())
            {

                //When user is logged in, set the stored token on the client and connect to the hub
                var accessToken = Application.Current.Properties[Constants.KEY_TOKEN] as string;
                // Reading Value here creates the shared client, so every later request through it
                // carries the stored token.
                _apiClient.Value.SetBearerToken(accessToken);

                var amazeCallManager = AmazeCallManager.Instance;

                var hub = HubManager.Instance;
                hub.MakeConnectionWithHub();

                ApiManager.RegisterDeviceForNotification(true);
                // A missing stored string becomes "", which deserializes to null, so the current
                // amazeActions value is kept.
                DataHolder.Instance.amazeActions = JsonConvert.DeserializeObject<Models.AmazeActions>(AmazeDefaults.GetString(Constants.KEY_CONFIGURATIONS) ?? "") ?? DataHolder.Instance.amazeActions;

                // Passes false so no on-start message is sent from the constructor; OnStart and
                // OnResume decide that instead.
                LoggedIn(false);

            }
            else if (AmazeDefaults.GetBool(Constants.KEY_INTRO, false))
            {
                MainPage = new LoginPage();
            } else {
                MainPage = new Views.Authentication.IntroductionPage();
            }
            _pokitDokClient = new pokitdokcsharp.PlatformClient("POKITDOK_CLIENT_ID", "POKITDOK_CLIENT_SECRET");
            // MonkeyCache needs an application id before Barrel.Current is used, for example by
            // EmptyExpired in OnStart.
            Barrel.ApplicationId = "amaze_health_mobileapp";

        }

        public bool IsUserLoggedIn()
        {
            // Short-circuit order matters: both keys must exist before the login value is read and
            // cast to Boolean. A non-bool stored value would throw on the cast.
            return (Application.Current.Properties.ContainsKey(Constants.KEY_LOGIN) && Application.Current.Properties.ContainsKey(Constants.KEY_TOKEN) && (Boolean)Application.Current.Properties[Constants.KEY_LOGIN]);
        }

        public ViewModelLocator ModelLocator
        {
            get => _viewModelLocator;
        }

        /// <summary>
        /// A forced update is decided from the store version. With store 3.0.0 and installed 2.9.1,
        /// the major difference is 1, so it is forced. With store 2.4.10, the third part is 10 % 5
        /// == 0, so it is forced. With 2.4.7 it is not forced. Any parse or lookup failure leaves
        /// forceUpdate false.
        /// </summary>
        public async Task CheckAppUpdate()
        {
            bool forceUpdate = false;
            try
            {
                var myVersion = await CrossLatestVersion.Current.GetLatestVersionNumber();


                var latestVersion = myVersion.Split(".");
                var currentVersion = AppInfo.VersionString.Split(".");



                if ((Convert.ToInt16(latestVersion[0]) - Convert.ToInt16(currentVersion[0])) >= 1)
                {
                    forceUpdate = true;
                }
                else if (latestVersion.Length >= 3)
                {
                    if (Convert.ToInt16(latestVersion[2]) % 5 == 0)
                    {
                        forceUpdate = true;
                    }
                }

            }
            catch (Exception ex)
            {
            }

            // Non-forced checks run at most once per calendar day. Forced checks skip this gate
            // and always ask the store.
            if (!forceUpdate)
            {
                if (Application.Current.Properties.ContainsKey(Constants.KEY_CHECK_UPDATE_TIME))
                {
                    // The stored value was written with ToShortDateString below, so it parses back
                    // using the same culture settings.
                    var lastCheckUpdateTime = Convert.ToDateTime(Application.Current.Properties[Constants.KEY_CHECK_UPDATE_TIME] as string);

                    if (lastCheckUpdateTime.Date == DateTime.Now.Date) return;
                }
            }
            var isUsingLatestVersion = await CrossLatestVersion.Current.IsUsingLatestVersion();
            if (!isUsingLatestVersion)
            {
                // The date is stored only when the installed version is outdated, so an up-to-date
                // app keeps checking on each start or resume.
                string currentTime = DateTime.Now.ToShortDateString();
                Application.Current.Properties[Constants.KEY_CHECK_UPDATE_TIME] = currentTime;
                await Application.Current.SavePropertiesAsync();

                // Only the forced path shows a prompt. After the alert is dismissed the store page
                // opens, with no option to skip.
                if (forceUpdate)
                {
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(198, AppResources.NEW_VERSION), AppResources.Amaze, AppResources.UpdateNow);
                    GoToStore();
                }
            }
        }

        private void GoToStore()
        {
            // Fire-and-forget: the task from OpenAsync is not awaited.
            Launcher.OpenAsync(new Uri(Constants.AppLink));
        }

        /// <summary>
        /// Static because it is attached to NotificationCenter. It reaches the instance through
        /// App.Current. If user data and a main page exist, it calls a physician during office
        /// hours and otherwise opens the ER info web page. If not, the payload is stored on
        /// ContactViewModel instead of navigating.
        /// </summary>
        public static void LoadPageFromNotification(NotificationTappedEventArgs e)
        {
            if ((App.Current as App).IsUserLoggedIn() && !string.IsNullOrWhiteSpace(e.Data))
            {

                if (DataHolder.Instance.User != null && Application.Current.MainPage != null)
                {

                    var NavigationService = SimpleIoc.Default.GetInstance<INavigationService>();

                    if (Utility.isOfficeTime()){
                        AmazeCallManager.Instance.CallPhysician(0, "A Geo-Fence Crossed.", NavigationService);
                    }else{
                        SimpleIoc.Default.GetInstance<WebViewModel>().Url = Constants.ER_INFO_URL;
                        NavigationService.GoTo(typeof(Views.General.WebPage), false);
                    }
                }
                else
                {
                    SimpleIoc.Default.GetInstance<ContactViewModel>().NotificationData = e.Data;
                }
            }
           
        }

        public string GetAuthorizationToken()
        {
            // Returns null when no token has been stored.
            if (Application.Current.Properties == null || !Application.Current.Properties.ContainsKey(Constants.KEY_TOKEN))
            {
                return null;
            }

            return Application.Current.Properties[Constants.KEY_TOKEN] as string;
        }


        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            HandleOpeningLink(uri.OriginalString);
        }

        public void HandleLoggedInLinks()
        {
            // Call this once user data is loaded. It replays the parked link, then clears
            // deepLink.
            HandleLoggedInLinks(deepLink);
            deepLink = string.Empty;
        }

        public void HandleLoggedInLinks(string link)
        {
            // IsNullOrWhiteSpace already covers null and empty.
            if (string.IsNullOrEmpty(link) || string.IsNullOrWhiteSpace(link)) return;


            if (link.EndsWith("VideoLibrary") || link.EndsWith("VideoLibrary/"))
            {
                // && binds tighter than ||. Navigation waits when there is no user, or when there
                // are no family members and no actions. Otherwise the link is parked for later.
                if (DataHolder.Instance.User == null || DataHolder.Instance.FamilyMembers.Count == 0 && DataHolder.Instance.amazeActions == null)
                {
                    deepLink = link;
                    return;
                }

                ((INavigationService)SimpleIoc.Default.GetInstance<INavigationService>()).GoTo(typeof(ViewMedicaPage), false);
                return;
            }


            if (link.Contains("/Messages"))
            {
                if (DataHolder.Instance.User == null || DataHolder.Instance.FamilyMembers.Count == 0 && DataHolder.Instance.amazeActions == null)
                {
                    deepLink = link;
                    return;
                }
                ((INavigationService)SimpleIoc.Default.GetInstance<INavigationService>()).GoTo(typeof(MessagesDetail));
                return;
            }


            // Any other link counts as an account link. rs "0" says "complete sign up", and any
            // other value, including a missing one, says "reset password". In both cases the alert
            // tells the user they are already logged in.
            var uri = new Uri(link);
            var query = HttpUtility.ParseQueryString(uri.Query);
            
            var rs = query.Get("rs");

            var viewType = "reset password";
            if (rs == "0")
            {
                viewType = "complete sign up";
            }

            UserDialogs.Instance.Alert(AppResources.AlreadyLoggedIn1 + " " + viewType + AppResources.AlreadyLoggedIn2, AppResources.Amaze, AppResources.Okay);
        }

        private void HandleOpeningLink(string link)
        {

            // Links opened while logged in take the in-app navigation path. The onboarding
            // handling below only runs for logged-out users.
            if (string.IsNullOrEmpty(link) || string.IsNullOrWhiteSpace(link)) return;

            if (IsUserLoggedIn())
            {
                HandleLoggedInLinks(link);
                return;
            }

            // Only links containing the invite host marker are handled when logged out; all others
            // are ignored.
            if (link.Contains("invite-links.example"))
            {
                var uri = new Uri(link);


                // These are substring tests on the whole link, not checks for parameter names.
                // Parameters missing from the query come back null and are assigned as null.
                if (link.Contains("activationcode") || link.Contains("firstname") || link.Contains("lastname"))
                {
                    var firstName = HttpUtility.ParseQueryString(uri.Query).Get("firstname");
                    var lastName = HttpUtility.ParseQueryString(uri.Query).Get("lastname");
                    var activationCode = HttpUtility.ParseQueryString(uri.Query).Get("activationcode");
                    var referenceCode = HttpUtility.ParseQueryString(uri.Query).Get("referencecode");
                    var showActivationCode = HttpUtility.ParseQueryString(uri.Query).Get("showac");

                    var email = HttpUtility.ParseQueryString(uri.Query).Get("email");
                    var userId = HttpUtility.ParseQueryString(uri.Query).Get("username");

                    var viewModel = SimpleIoc.Default.GetInstance<OnBoardingViewModel>();

                    viewModel.IsFamilyMemberOnBoarding = false;
                    viewModel.Firstname = firstName;
                    viewModel.Lastname = lastName;
                    viewModel.Email = email;
                    viewModel.UserID = userId;
                    // Only the exact string "true" shows the activation code; missing or other
                    // values hide it.
                    viewModel.ShowActivationCode = showActivationCode == "true" ? true : false;
                    viewModel.ActivationCode = activationCode;
                    viewModel.ReferenceCode = referenceCode;
                    viewModel.launchedWithLink = true;

                    MainPage = new OnBoardingPage();
                }
                // Member sent "share app" invitation to HOF, HOF clicks link and reaches sign up page of family member
                else if (link.Contains("user") && link.Contains("code") && link.Contains("rs"))
                {


                    var rs = HttpUtility.ParseQueryString(uri.Query).Get("rs");

                    // rs "1" goes to reset password with the full link. Any other rs value falls
                    // through to family-member onboarding.
                    if(rs == "1"){ // user wants to reset the password
                        var viewModelReset = SimpleIoc.Default.GetInstance<ResetPasswordViewModel>();
                        viewModelReset.InvitationLink = link;
                        MainPage = new ResetPasswordPage();
                        return;
                    }


                    var viewModel = SimpleIoc.Default.GetInstance<OnBoardingViewModel>();
                    viewModel.IsFamilyMemberOnBoarding = true;
                    viewModel.InvitationCode = HttpUtility.ParseQueryString(uri.Query).Get("code");
                    viewModel.InvitationUserId = HttpUtility.ParseQueryString(uri.Query).Get("user");
                    // Clears any activation code left on the shared view model by an earlier
                    // personal-onboarding link.
                    viewModel.ActivationCode = null;
                    viewModel.ShowActivationCode = false;
                    viewModel.launchedWithLink = true;

                    MainPage = new OnBoardingPage();
                }
            }
        }

        void ConfigureAppCenterPush()
        {
        }

        async Task<Guid> GetInstallID(){
            // Unwraps the nullable Guid that App Center returns.
            return (await AppCenter.GetInstallIdAsync()).Value;
        }

        public Lazy<HttpClient> getClient()
        {
            return _apiClient;
        }

        public pokitdokcsharp.PlatformClient getPokitDokClient()
        {
            return _pokitDokClient;
        }

        /// <summary>
        /// With the default true, the on-start message is sent after 250 ms on Android and 1000 ms
        /// on other platforms. The task is not awaited.
        /// </summary>
        public void LoggedIn(bool invokeOnStart = true)
        {
            showTabPage();

            if (invokeOnStart)
            {
                InvokeOnStartMessage(Device.RuntimePlatform == "Android" ? 250 : 1000);
            }
        }

        public void showTabPage()
        {
            // Reuses the cached page so tab state survives repeated calls.
            if (_tabbedPage == null)
            {
                _tabbedPage = Views.Builder.TabbedHomePageBuilder.Build();
            }
            MainPage = _tabbedPage;
        }

        public void SwitchToLoginPage()
        {
            _tabbedPage = null;
            var loginPage = new LoginPage();
            MainPage = loginPage;
        }

        public void ShowContactTab()
        {
            // Assumes tab 0 is a NavigationPage and compares root page types. If another tab is
            // selected it switches to tab 0; otherwise it pops tab 0 back to its root.
            Page currentPage = ((_tabbedPage.CurrentPage as NavigationPage).RootPage);
            Page contactPage = ((_tabbedPage.Children[0] as NavigationPage).RootPage);

            var t1 = currentPage.GetType();
            var t2 = contactPage.GetType();

            if (!t1.Equals(t2))
            {
                _tabbedPage.CurrentPage = _tabbedPage.Children[0];
            }
            else
            {
                (_tabbedPage.Children[0] as NavigationPage).PopToRootAsync();
            }
        }

        /// This removes amaze data app preferences, cache data.
        public void SignOut()
        {
            // Order of sign-out: empty the cache and in-memory data, unregister notifications,
            // reset view models, stop monitoring, remove stored credentials, disconnect the hub,
            // then show the login page.
            Barrel.Current.EmptyAll();
            DataHolder.Instance.Clear();
            ApiManager.RegisterDeviceForNotification(false);
            _viewModelLocator.ResetLoginBasedViewModel();

            DependencyService.Get<IAmazeLannolia>().StopMonitoringAllCompaigns();
            DependencyService.Get<IAmazeLannolia>().RemoveUserID();

            ClearUserProperties();
            HubManager.Instance.Disconnect();
            SwitchToLoginPage();
        }
        public  void ClearUserProperties()
        {

            if (Application.Current.Properties.ContainsKey(Constants.KEY_LOGIN)) Application.Current.Properties.Remove(Constants.KEY_LOGIN);
            if (Application.Current.Properties.ContainsKey(Constants.KEY_INSURED)) Application.Current.Properties.Remove(Constants.KEY_INSURED);
            if (Application.Current.Properties.ContainsKey(Constants.KEY_TOKEN)) Application.Current.Properties.Remove(Constants.KEY_TOKEN);
            if (Application.Current.Properties.ContainsKey(Constants.KEY_REFRESH_TOKEN)) Application.Current.Properties.Remove(Constants.KEY_REFRESH_TOKEN);
            if (Application.Current.Properties.ContainsKey(Constants.KEY_CURRENT_USERNAME)) Application.Current.Properties.Remove(Constants.KEY_CURRENT_USERNAME);

            if (Application.Current.Properties.ContainsKey(Constants.KEY_USER_PROFILE_ID)) Application.Current.Properties.Remove(Constants.KEY_USER_PROFILE_ID);
            if (Application.Current.Properties.ContainsKey(Constants.KEY_APPCENTER_NOTIFICATIONS)) Application.Current.Properties.Remove(Constants.KEY_APPCENTER_NOTIFICATIONS);
            if (Application.Current.Properties.ContainsKey(Constants.KEY_TWILIO_TOKEN)) Application.Current.Properties.Remove(Constants.KEY_TWILIO_TOKEN); 
            // Not awaited, so the removals may not be on disk when SignOut returns.
            Application.Current.SavePropertiesAsync();
        }

        public bool showPage(Page menuPage)
        {
            // Compares against the top page of the current tab's stack. It pushes only when the
            // type differs and returns whether a push happened.
            var t1 = ((_tabbedPage.CurrentPage as NavigationPage).CurrentPage).GetType();
            var t2 = menuPage.GetType();
            if (!t1.Equals(t2))
            {
                (_tabbedPage.CurrentPage as NavigationPage).PushAsync(menuPage);
                return true;
            }
            return false;
        }

        public void showNextTab(int currentTabIndex)
        {
            // Index 4 still advances to 5. Any index that does not exist is absorbed by showTab's
            // catch.
            if (currentTabIndex > 4)
            {
                return;
            }
            showTab(++currentTabIndex);
        }

        public void showPreviousTab(int currentTabIndex)
        {
            // At index 0 there is no previous tab, so nothing happens.
            if (currentTabIndex <= 0)
            {
                return;
            }
            showTab(--currentTabIndex);
        }

        void showTab(int tabIndex)
        {
            try
            {
                // An out-of-range index throws here and the catch swallows it, leaving the
                // selected tab unchanged.
                _tabbedPage.CurrentPage = _tabbedPage.Children[tabIndex];
            }
            catch (Exception ex)
            {
            }
        }

        public void showMenu()
        {
            // If the current page is not a BaseContentMenuPage, the cast yields null and the
            // resulting exception is swallowed, so the call does nothing.
            try
            {
                ((_tabbedPage.CurrentPage as NavigationPage).CurrentPage as Velteno.UI.BaseContentMenuPage).ShowSliderMenu();
            }
            catch (Exception ex)
            {
            }

        }
        public void hideMenu()
        {
            // Same pattern as showMenu: pages without a slider menu are silently ignored.
            try
            {
                ((_tabbedPage.CurrentPage as NavigationPage).CurrentPage as Velteno.UI.BaseContentMenuPage).HideSliderMenu();

            }
            catch (Exception ex)
            {
            }
        }


        async Task InvokeOnStartMessage(int delay = 0)
        {
            await Task.Delay(delay);
            // App itself is the sender, so subscribers must register for App with MSG_ON_START.
            MessagingCenter.Send(this, Constants.MSG_ON_START);
        }

        public void GotoVideoPage()
        {
            ((INavigationService)SimpleIoc.Default.GetInstance<INavigationService>()).GoTo(typeof(VideoCallPage), true);
        }

        protected override void OnStart()
        {
            AmazeLogger.LogScreenVisit(ScreenName.AppLaunch);

            // Expired cache entries are purged only when online, so cached data stays usable
            // offline.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                Barrel.Current.EmptyExpired();
            }
            // Started without awaiting, so the update check runs alongside the rest of startup.
            var checkUpdateTask = CheckAppUpdate();

            if (IsUserLoggedIn())
            {
                var contactViewModel = SimpleIoc.Default.GetInstance<ContactViewModel>();
                // If ContactViewModel listens for the on-start message, the message is sent with
                // no delay. Otherwise it is told to refresh directly.
                if (contactViewModel.IsOnStartSubscribed)
                {
                    InvokeOnStartMessage(0);
                    
                }
                else
                {
                    contactViewModel.PerformBackgroundRefresh();
                }
            }
            IsInForeground = true;
        }
        protected override void OnSleep()
        {
            IsInForeground = false;
        }

        protected override void OnResume()
        {
            // Mirrors OnStart, except that no launch screen visit is logged.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                Barrel.Current.EmptyExpired();
            }
            var checkUpdateTask = CheckAppUpdate();

            if (IsUserLoggedIn())
            {
                var contactViewModel = SimpleIoc.Default.GetInstance<ContactViewModel>();
                if (contactViewModel.IsOnStartSubscribed)
                {
                    InvokeOnStartMessage(0);
                    
                }
                else
                {
                    contactViewModel.PerformBackgroundRefresh();
                }
            }
            IsInForeground = true;

        }


        public void RefreshTabs() {

           
            // The cast yields null when MainPage is not a BottomBarPage. If the current tabs
            // already match the actions, nothing is rebuilt.
            bool result =  Views.Builder.TabbedHomePageBuilder.CompareTabsWithActions(MainPage as Controls.BottomBarPage);
            if(result == true ) return;
          

            // The rebuild runs on the main thread. MainPage and _tabbedPage are both replaced so
            // later tab helpers act on the new page.
            Device.BeginInvokeOnMainThread(() =>
            {
                var newPage = Views.Builder.TabbedHomePageBuilder.Build();
                MainPage = newPage;

                _tabbedPage = null;
                _tabbedPage = newPage;
            });

        }

    }
}
