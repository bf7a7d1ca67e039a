/*
 * Runs the manage-subscription screen. It loads the current user and their subscriptions, exposes
 * the current plan's name, platform and renewal text for binding, and drives the purchase and
 * cancel flows. A subscription tap is gated by state. Users whose home or work state is allowed
 * buy at once, and users with another home state only get a message. Users with no home state pick
 * one in a popup, whose Continue saves it to the profile and resumes the purchase of the
 * remembered subscription. Store purchases are recorded in AmazeDefaults and then reported to the
 * server, and a successful report reloads the user and list. Shared data (user, allowed states,
 * current subscription) lives in the global DataHolder, which the computed properties read again
 * each time they are raised.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FFImageLoading.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views;
using Velteno.Views.General;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace Velteno.ViewModels
{
    /// <summary>
    /// Bound to SubscriptionPage, whose picker the state index setter drives directly through
    /// subscriptionPage.
    /// </summary>
    public class SubscriptionViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;

        public ICommand CloseCommand { get; set; }
        public ICommand ContinueCommand { get; set; }

        public ICommand LiveScheduleCommand { get; set; }

        public ICommand SubscribeCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        public ICommand OnSubscriptionTitleClicked { get; set; }
        /// <summary>
        /// Assigned from outside this class. While it is null, changing StateSelectedIndex still
        /// updates State but leaves SelectedItem and the page picker untouched.
        /// </summary>
        public SubscriptionPage subscriptionPage {get; set;}


        /// <summary>
        /// Starts as an empty list so the binding has a value before the first load completes.
        /// </summary>
        private List<Subscription> _subscriptions = new List<Subscription>();
        

        private string _selectedItem { get; set; } = "";

        /// <summary>
        /// Builds the action bar and every command. No data is fetched here; loading starts from
        /// OnAppearing.
        /// </summary>
        public SubscriptionViewModel(INavigationService navigationService):base(navigationService, false)
        {
            _navigationService = navigationService;

            InitActionBar();

            SubscribeCommand = new RelayCommand<Subscription>(OnSubscriptionClicked, false);

            CancelCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Cancel, ScreenName.ManageSubscription);
                OnCancelClicked();
            }, false);

            CloseCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.Close, ScreenName.ManageSubscription);
                ShowStatesPopup = false;
            }, false);

            // Continue treats index 0 as no choice, so the user must pick a later entry. It then
            // closes the popup, writes the state to the profile and resumes buying the
            // subscription stored by ShowPopup.
            ContinueCommand = new RelayCommand(async() =>
            {
                AmazeLogger.LogClick(MemberActions.Continue, ScreenName.ManageSubscription);
                if (StateSelectedIndex <= 0)
                {
                    ShowMessage(StringResources.GetFormattedMsg(169, AppResources.SelectStateToProceed));
                    return;
                }
                ShowStatesPopup = false;
                SaveState();
                AmazeLogger.LogClick(MemberActions.PurchaseSubscription, ScreenName.ManageSubscription);
                await ContinuePurchase();
            }, false);

            LiveScheduleCommand = new RelayCommand(()=>
            {
                AmazeLogger.LogClick(MemberActions.LiveSupportSchedule, ScreenName.ManageSubscription);
                // The shared web view model gets the schedule address before navigation, so the
                // web page opens on it.
                SimpleIoc.Default.GetInstance<WebViewModel>().Url = Constants.SCHEDULE_URL;
                _navigationService.GoTo(typeof(WebPage), false);
            }, false);

            // Shows the current plan's description in an alert titled with PlanName. It does
            // nothing when there is no current plan or its description is empty.
            OnSubscriptionTitleClicked = new RelayCommand(()=>
            {
                if (DataHolder.Instance.CurrentSubscription != null && !string.IsNullOrEmpty(DataHolder.Instance.CurrentSubscription.description))
                {
                    UserDialogs.Instance.Alert(DataHolder.Instance.CurrentSubscription.description, PlanName, AppResources.Okay);
                }
            });
        }

        /// <summary>
        /// Every assignment raises a change notification, even when the same list instance is
        /// assigned again after a reload.
        /// </summary>
        public List<Subscription> Subscriptions {
            get { return _subscriptions; }
            private set { _subscriptions = value; RaisePropertyChanged(() => Subscriptions); }
        }



        /// <summary>
        /// IsBusy stays on across both loads. If the user cannot be loaded, subscriptions are not
        /// fetched and an alert asks the user to check the connection and retry.
        /// </summary>
        public async Task RefreshUserAndLoadSubscriptions() {
            IsBusy = true;
            if (!await LoadUser())
            {
                IsBusy = false;
                UserDialogs.Instance.Alert(AppResources.CouldntLoadCheckConnectAndRetry);
                return;
            }
            await LoadSubscriptions();
            IsBusy = false;
        }

        private async Task LoadSubscriptions()
        {
            // Item2 of the returned tuple is the success flag. On failure the list cached in
            // DataHolder is kept and bound again, so the screen shows the last loaded
            // subscriptions.
            var subscription = await ApiManager.Invoke(Constants.BASE_URL + "/mazapi/v2/subscription/user/current", ApiType.Get, typeof(List<Subscription>), null, false, true);
            if (subscription.Item2)
            {
                DataHolder.Instance.SubscriptionsForCurrentUser = (List<Subscription>)subscription.Item1;
            }
            Subscriptions = DataHolder.Instance.SubscriptionsForCurrentUser;
        }

        private async void OnSubscriptionClicked(Subscription  _subscription)
        {
            AmazeLogger.LogClick(MemberActions.Subscription, ScreenName.ManageSubscription);
            // Order matters here. The allowed check runs first, so an allowed work state lets the
            // user buy even when the home state is outside the list. Only after that does a known
            // home state block with a message, and a user with no home state gets the state popup.
            if(UserHasAllowedState())
            {
                await Purchase(_subscription);
            }else if (UserHasHomeState())
            {
                ShowMessage(StringResources.GetFormattedMsg(200, AppResources.SUBSCRIPTION_AVAILABLITY_STATE_0));
            }
            else
            {
                SwitchToSubscriptions(_subscription);
            }
        }

        /// <summary>
        /// Shows the menu icon on the right, which opens the app menu, and hides the left view.
        /// </summary>
        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.ManageSubscription);
                (Application.Current as App).showMenu();
            }, false);

            ShowLeftView = false;
        }

        /// <summary>
        /// Raises the bound properties from cached data straight away, then starts the reload
        /// without awaiting it. LoadUser raises three of them again once the fresh profile arrives.
        /// </summary>
        public void OnAppearing()
        {
            RaisePropertyChanged(() => PlanName);
            RaisePropertyChanged(() => PlatformName);
            RaisePropertyChanged(() => SubscriptionDetailsString);
            RaisePropertyChanged(() => IsCancelVisible);


            RefreshUserAndLoadSubscriptions();
        }



        /// <summary>
        /// Exact, case-sensitive comparison of the code against each allowed state.
        /// </summary>
        private bool AllowedStateContains(string stateCode)
        {
            if (DataHolder.Instance.AllowedStates.Any(i => i.stateCode == stateCode))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True when the home or work address has a non-empty state code found in the allowed list.
        /// A null user or null addresses count as not allowed.
        /// </summary>
        private bool UserHasAllowedState()
        {
            FamilyMemberResponse user = DataHolder.Instance.User;
            if (user != null)
            {
                if (user.homeAddress != null && !string.IsNullOrEmpty(user.homeAddress.stateCode) && AllowedStateContains(user.homeAddress.stateCode))
                {
                    return true;
                }
                if (user.workAddress != null && !string.IsNullOrEmpty(user.workAddress.stateCode) && AllowedStateContains(user.workAddress.stateCode))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True for any non-empty home state code, allowed or not. Because it runs after the
        /// allowed check, in practice it marks a home state outside the list.
        /// </summary>
        private bool UserHasHomeState()
        {
            FamilyMemberResponse user = DataHolder.Instance.User;
            if ((user != null) && (user.homeAddress != null) && !string.IsNullOrEmpty(user.homeAddress.stateCode))
            {
                return true;
            }
            return false;
        }
        private void SwitchToSubscriptions(Subscription _subscription)
        {
            ShowPopup(_subscription);
        }


        



        /// <summary>
        /// Company accounts first generate a code from the purchase and then apply it only if the
        /// code is non-empty; other accounts update the subscription under the user's activation
        /// code. Only an accepted report removes the product's AmazeDefaults entry, sets the
        /// current subscription, reloads the user and list, thanks the user and refreshes the tabs.
        /// IsBusy is cleared either way.
        /// </summary>
        private async Task OnSubscribeSuccessful(InAppBillingPurchase _purchase, Subscription _subscription, string referredBy = null)
        {
            // Waits 100 ms before contacting the server.
            await Task.Delay(100);
            bool response = false;
            if (IsCompanyAccount)
            {
                var code = await IAPUtility.GenerateSubscription(_purchase, _subscription, referredBy);
                if (code != null && !string.IsNullOrEmpty(code.code))
                {
                    response = await IAPUtility.UpdateActivationCode(code.code);
                }
            }else
            {
                response = await IAPUtility.UpdateAmazeSubscription(DataHolder.Instance.User.activationCode, _purchase, _subscription, referredBy);
            }

            if (response)
            {
                AmazeDefaults.Remove(_purchase.ProductId);
                // A null renewable flag skips consumption; only an explicit false consumes the
                // purchase.
                if (_subscription.renewable.HasValue)
                {
                    if (!_subscription.renewable.Value)
                    {
                        await IAPUtility.ConsumeProduct(_purchase);
                    }
                }
                
                DataHolder.Instance.CurrentSubscription = _subscription;
                await LoadUser();
                await LoadSubscriptions();
                ShowMessage(AppResources.SubscriptionUpdatedThanks);

                (Application.Current as App).RefreshTabs();
            }
            IsBusy = false;
        }

        /// <summary>
        /// Fetches the profile. When no positive profile id is stored in the application properties
        /// yet, it stores this id, persists the properties and registers the device for
        /// notifications, so that runs only until an id is saved. It then replaces the global user
        /// and refreshes its actions. A failed call leaves the cached user untouched and returns
        /// false.
        /// </summary>
        private async Task<bool> LoadUser()
        {
            var response = await ApiManager.Invoke(URLManager.GetCurrentUserUrl(), ApiType.Get, typeof(FamilyMemberResponse),null,false,true);
            if(response.Item2)
            {
                FamilyMemberResponse profile = (FamilyMemberResponse)response.Item1;
                if (!Application.Current.Properties.ContainsKey(Constants.KEY_USER_PROFILE_ID) || (int)Application.Current.Properties[Constants.KEY_USER_PROFILE_ID] <= 0)
                {
                    Application.Current.Properties[Constants.KEY_USER_PROFILE_ID] = profile.id;
                    await Application.Current.SavePropertiesAsync();
                    ApiManager.RegisterDeviceForNotification(true);
                }
                DataHolder.Instance.User = profile;
                await DataHolder.Instance.UpdateAmazeActionsAsync(true);
                // Fills the login email from the personal email only when none is set yet.
                if (string.IsNullOrEmpty(DataHolder.Instance.LoginEmail))
                {
                    DataHolder.Instance.LoginEmail = DataHolder.Instance.User.personalEmail;
                }
               

                RaisePropertyChanged(() => PlanName);
                RaisePropertyChanged(() => PlatformName);
                RaisePropertyChanged(() => SubscriptionDetailsString);
            }
            return response.Item2;
        }

        /// <summary>
        /// Returns empty text when the price is missing or not positive. Otherwise "renews on" is
        /// used unless the plan is non-renewable or the key reads "cancelled" in any letter case,
        /// in which case "expires on" is used. Example: a renewable plan with key "Cancelled"
        /// yields "{SubscribedOn} {platform}, {ExpiresOn} {date}.".
        /// </summary>
        public string GetSubscriptionDetails(Subscription subscription, ActivationSourceKey key, DateTime deactivateDate)
        {
            if (subscription.price == null || subscription.price <= 0)
            {
                return "";
            }
            string message = AppResources.RenewsOn;

            if (subscription.renewable.Value == false || key.sourceKey.ToLower() == "cancelled")
            {
                message = AppResources.ExpiresOn;
            }

           var platform = IAPUtility.GetSubscriptionPlatform(key);
            return $"{AppResources.SubscribedOn} {platform}, {message} {deactivateDate.ToShortDateString()}.";
        }

        /// <summary>
        /// Offers to update the code when the user belongs to a company, otherwise to enter one.
        /// </summary>
        public string ActivationCodeButton {
            get {
                if(DataHolder.Instance.User.company != null)
                {
                    return AppResources.UpdateActivationCode;
                }
                else
                {
                    return AppResources.EnterActivationCode;
                }
                
            }
        }

        /// <summary>
        /// Empty for company accounts and when there are no activation source keys. Otherwise the
        /// last key in the list describes the plan, and a missing deactivate date falls back to the
        /// current time.
        /// </summary>
        public string SubscriptionDetailsString {
            get {
                if (IsCompanyAccount)
                {
                    return "";
                }
                var reference = DataHolder.Instance.User.activationReference;
                if (reference != null && reference.activationSourceKeys != null && reference.activationSourceKeys.Count > 0)
                {
                    var key = reference.activationSourceKeys[reference.activationSourceKeys.Count - 1];
                    return GetSubscriptionDetails(DataHolder.Instance.CurrentSubscription, key, reference.deactivateDate ?? DateTime.Now);
                }
                return "";
            }
        }

        /// <summary>
        /// Exact match of the activation code type against "Company".
        /// </summary>
        public bool IsCompanyAccount {
            get {
                return DataHolder.Instance.User.activationReference.codeType == "Company";
            }
        }

        /// <summary>
        /// Uses the same last source key as SubscriptionDetailsString and returns Unknown without
        /// one. OnCancelClicked lower-cases this value to choose its branch.
        /// </summary>
        public string PlatformName {
            get {
                var reference = DataHolder.Instance.User.activationReference;
                if (reference != null && reference.activationSourceKeys != null && reference.activationSourceKeys.Count > 0)
                {
                    return IAPUtility.GetSubscriptionPlatform(reference.activationSourceKeys[reference.activationSourceKeys.Count - 1]);
                }
                return AppResources.Unknown;
            }
        }

        /// <summary>
        /// Falls back to the default title when no current subscription is set.
        /// </summary>
        public string PlanName {
            get {
                if (DataHolder.Instance.CurrentSubscription != null)
                {
                    return DataHolder.Instance.CurrentSubscription.subscriptionTitle;
                }
                  else
                {
                    return AppResources.Default;
                }
            }
        }


        
        private bool _showStatesPopup;
        /// <summary>
        /// Cleared by Close and by a successful Continue; set by ShowPopup.
        /// </summary>
        public bool ShowStatesPopup
        {
            get { return _showStatesPopup; }
            set {
                _showStatesPopup = value;
                RaisePropertyChanged(() => ShowStatesPopup);
            }
        }

        private int _stateSelectedIndex;
        /// <summary>
        /// Index into DataHolder.AllowedStates. Entry 0 acts as the placeholder: zero or a negative
        /// index sets State to empty, and a positive index copies that entry's code. For an index
        /// within range, and only once the page is known, it also shows the state name and pushes
        /// the index into the page picker, firing its change event. Example: 3 sets State to
        /// AllowedStates[3].stateCode and selects picker row 3.
        /// </summary>
        public int StateSelectedIndex {
            get { return _stateSelectedIndex; }
            set {
                _stateSelectedIndex = value;
                RaisePropertyChanged(() => StateSelectedIndex);
                if (_stateSelectedIndex > 0)
                {
                    State = DataHolder.Instance.AllowedStates[_stateSelectedIndex].stateCode;
                }
                else
                {
                    State = "";
                }
                if (StateSelectedIndex >= 0 && StateSelectedIndex < DataHolder.Instance.AllowedStates.Count)
                {
                    if(subscriptionPage != null)
                    {
                        SelectedItem = DataHolder.Instance.AllowedStates[StateSelectedIndex].stateName;
                        subscriptionPage.GetStatesPicker().SelectedIndex = StateSelectedIndex;
                        subscriptionPage.GetStatesPicker().FireSelectedIndexChanged();
                    }
                    
                }

            }
        }


        private string _state;
        public string State {
            get { return _state; }
            set {
                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        public string SelectedItem {
            get {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// Maps a state code from the picker back to its index. With duplicate codes the last match
        /// wins, and an unknown code leaves the index unchanged.
        /// </summary>
        public void OnStateSelected(object sender, string e)
        {
            for (int i = 0; i < DataHolder.Instance.AllowedStates.Count; i++)
            {
                if (e == DataHolder.Instance.AllowedStates[i].stateCode)
                {
                    StateSelectedIndex = i;
                }
            }
        }
        

        /// <summary>
        /// Holds the tapped subscription between ShowPopup and Continue.
        /// </summary>
        Subscription selectedSubscription { get; set; }

        /// <summary>
        /// Opening the popup resets the selection to the placeholder, so Continue is refused until
        /// a state is picked.
        /// </summary>
        private void ShowPopup(Subscription _subscription)
        {
            selectedSubscription = _subscription;
            
            ShowStatesPopup = true;
            StateSelectedIndex = 0;
        }

        /// <summary>
        /// Writes the chosen code into the cached profile's home address before sending the whole
        /// profile as JSON with a PUT, so the local user holds the new state whatever the request
        /// returns.
        /// </summary>
        private async Task SaveState()
        {
            FamilyMemberResponse profile = DataHolder.Instance.User;
            profile.homeAddress.stateCode = DataHolder.Instance.AllowedStates[StateSelectedIndex].stateCode;
            string content = JsonConvert.SerializeObject(profile);
            var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/profile/{profile.id}", ApiType.Put, typeof(FamilyMemberResponse), content, true, true);            
        }

        private async Task ContinuePurchase()
        {
            await Purchase(selectedSubscription);
        }

        /// <summary>
        /// Offline users get an alert and no store call. Before buying, it checks AmazeDefaults for
        /// an entry under the product id. If the stored purchase id is itself flagged, the old
        /// entry is cleared, non-renewables are consumed first, and a fresh purchase follows. If it
        /// is not flagged, the purchase is rebuilt from the stored id and token and reported again
        /// without opening the store.
        /// </summary>
        private async Task Purchase(Subscription _subscription)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                return;
            }
            UserDialogs.Instance.ShowLoading(AppResources.Loading);
            if (AmazeDefaults.GetBool(_subscription.ProductId, false))
            {
                var purchaseId = AmazeDefaults.GetPurchaseID(_subscription.ProductId);
                if (!string.IsNullOrEmpty(purchaseId))
                {
                    bool alreadyConsumed = AmazeDefaults.GetBool(purchaseId, false);
                    var purchaseToken = AmazeDefaults.GetPurchaseToken(_subscription.ProductId);
                    var pendingPurchase = new InAppBillingPurchase { Id = purchaseId, ProductId = _subscription.ProductId, PurchaseToken = purchaseToken };
                    if (alreadyConsumed)
                    {
                        IsBusy = true;
                        if (!_subscription.renewable.Value)
                        {
                            await IAPUtility.ConsumeProduct(pendingPurchase);
                        }
                        await AmazeDefaults.Remove(null, pendingPurchase);
                        IsBusy = false;
                    }
                    else
                    {
                        await OnSubscribeSuccessful(pendingPurchase, _subscription);
                        return;
                    }
                }
            }
            InAppBillingPurchase _purchase;
            // Renewable plans use the subscription purchase call and others the product purchase
            // call. Renewable is read with .Value, so it must be set on the subscription.
            if (_subscription.renewable.Value)
            {
                _purchase = await IAPUtility.PurchaseSubscription(_subscription.ProductId, "Amaze30D", true);
            }
            else
            {
                _purchase = await IAPUtility.PurchaseProduct(_subscription.ProductId, "Amaze30D", true);
            }
            // A null purchase ends with only IsBusy cleared.
            if (_purchase != null)
            {
                // A purchase id already flagged in AmazeDefaults is cleared, consumed if
                // non-renewable, and the user is asked to try again instead of reporting it a
                // second time.
                if (AmazeDefaults.GetBool(_purchase.Id, false))
                {
                    if (!_subscription.renewable.Value)
                    {
                        IAPUtility.ConsumeProduct(_purchase);
                    }
                    AmazeDefaults.Remove(null, _purchase);
                    ShowMessage(AppResources.AlreadyConsumedTryAgain);
                    return;
                }
                // Saved in AmazeDefaults, the same store that the start of Purchase inspects,
                // before the server report.
                await AmazeDefaults.Save(_purchase);

                await OnSubscribeSuccessful(_purchase, _subscription);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Visible only when the current subscription exists and is explicitly renewable; a null or
        /// false flag hides it.
        /// </summary>
        public bool IsCancelVisible
        {
            get {
                if (DataHolder.Instance.CurrentSubscription != null)
                {
                    if (DataHolder.Instance.CurrentSubscription.renewable.HasValue)
                    {
                        if (DataHolder.Instance.CurrentSubscription.renewable.Value)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// When the plan's platform equals the device platform, ignoring case, two confirmations
        /// lead to the Google Play subscriptions page on Android, or the App Store page elsewhere.
        /// Otherwise the platform name picks an explanation for stripe or website, android or ios,
        /// and any other name gets a general assistance message. Example: a platform of "iOS"
        /// viewed on an Android device reaches the ios branch and only shows text.
        /// </summary>
        async Task OnCancelClicked()
        {
            var platform = PlatformName.ToLower();
            if (Device.RuntimePlatform.ToLower() == platform)
            {
                if(!await UserDialogs.Instance.ConfirmAsync(AppResources.CancelSubscriptionMsg,title: AppResources.Amaze, AppResources.Yes, AppResources.No))
                {
                    return;
                }

                if (!await UserDialogs.Instance.ConfirmAsync(AppResources.MsgOnCancellingSubscription, AppResources.Amaze, AppResources.Confirm, AppResources.Dismiss))
                {
                    return;
                }

                if (Device.RuntimePlatform == Device.Android)
                {
                    await Launcher.OpenAsync(new Uri("https://play.google.com/store/account/subscriptions"));
                }
                else {
                    await Launcher.OpenAsync(new Uri("itms-apps://apps.apple.com/account/subscriptions"));
                }
            }else if (platform == "stripe" || platform == "website")
            {
                await UserDialogs.Instance.AlertAsync(AppResources.PurchaseOnStripeCancelMsg, AppResources.Amaze, AppResources.Dismiss);
            }else if (platform == "android")
            {
                await UserDialogs.Instance.AlertAsync(AppResources.PurchasedOnGoogleCancelMsg, AppResources.Amaze, AppResources.Dismiss);
            }else if (platform == "ios")
            {
                await UserDialogs.Instance.ConfirmAsync(AppResources.PurchaseOniOSCancelMsg, AppResources.Amaze, AppResources.Dismiss);
            }else
            {
                ShowMessage(AppResources.CancelAssistanceMsg);
            }
        }
    }
}
