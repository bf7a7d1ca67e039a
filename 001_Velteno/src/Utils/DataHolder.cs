/*
 * Holds app-wide session data in one shared instance: the signed-in user, family members,
 * subscription, lookup lists, providers, messages and health records. Several setters derive
 * companion data, such as name lists for pickers or filtered and sorted views, and raise
 * PropertyChanged so bound views update. UpdateAmazeActionsAsync works out the user's subscription
 * type id, fetches that type and assigns CurrentSubscription, which rebuilds amazeActions; the
 * result is persisted and, on background refreshes, tabs and contacts are redrawn on the main
 * thread. User must be set before FamilyMembers gets a list or the subscription is refreshed,
 * since both read User. Clear resets the session-scoped properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Calendars.Abstractions;

using Xamarin.Forms;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;

using Velteno.Services;
using Velteno.Models;
using Velteno.Models.PokitDok;
using Velteno.Models.Providers;
using Velteno.Models.FamilyMembers;

using Velteno.Views.General;
using Velteno.ViewModels;
using System.Collections.ObjectModel;

namespace Velteno.Utils
{
    public class DataHolder : INotifyPropertyChanged
    {
        private Subscription _currentSubscription;
        private List<Relationship> _relationships = new List<Relationship>();
        public List<string> RelationshipNames { get; private set; } = new List<string>();

        private List<State> _states = new List<State>();
        public List<string> StateNames { get; private set; } = new List<string>();

        private List<State> _allowedStates = new List<State>();
        public List<string> AllowedStateNames { get; private set; } = new List<string>();
        /// <summary>
        /// Public field, so replacing or editing it raises no change notification.
        /// </summary>
        public List<Subscription> SubscriptionsForCurrentUser = new List<Subscription>();
        private List<TradingPartner> _tradingPartner = new List<TradingPartner>();

        private List<FamilyMemberResponse> _familyMembers = new List<FamilyMemberResponse>();
        public List<FamilyMemberResponse> FamilyMembersComplete { get; private set; } = new List<FamilyMemberResponse>();
        public List<CalendarEvent> EventsList = new List<CalendarEvent>();
        private int _selectedProfile;
        private FamilyMemberResponse _user;

        /// <summary>
        /// Private so that Instance is the only DataHolder created here; other code reaches the
        /// shared state through DataHolder.Instance.
        /// </summary>
        private DataHolder()
        {
            
        }
        public static DataHolder Instance = new DataHolder();

        public List<Relationship> Relationships
        {
            get { return _relationships; }
            set
            {
                _relationships.Clear();
                _relationships = value;
                RelationshipNames.Clear();
                // Names follow the order of value. The localized Select prompt is then put at
                // index 0 and the first entry equal to "Insured" is removed, so values [Insured,
                // A, B] give [Select, A, B].
                RelationshipNames = value.Select(x => x.relationshipTypeValue).ToList();
                RelationshipNames.Insert(0, Resx.AppResources.Select);
                RelationshipNames.Remove("Insured"); 
                OnPropertyChanged(nameof(Relationships));
                OnPropertyChanged(nameof(RelationshipNames));
            }
        }

        public List<State> States
        {
            get { return _states; }
            set
            {
                _states.Clear();
                // A placeholder whose code and name are both the localized State prompt is
                // inserted at index 0 of the caller's own list. StateNames therefore starts with
                // the prompt and real states start at 1. Each assignment adds one more placeholder
                // to the list it is given.
                State state = new State();
                state.stateCode = Resx.AppResources.State;
                state.stateName = Resx.AppResources.State;

                value.Insert(0, state);
                _states = value;

                StateNames = value.Select(x => x.stateCode).ToList();
                OnPropertyChanged(nameof(States));
                OnPropertyChanged(nameof(StateNames));
            }
        }
        public List<State> AllowedStates
        {
            get { return _allowedStates; }
            set
            {
                _allowedStates.Clear();
                // Same placeholder scheme as States, applied to the list of allowed states.
                State state = new State();
                state.stateCode = Resx.AppResources.State;
                state.stateName = Resx.AppResources.State;

                value.Insert(0, state);
                _allowedStates = value;

                AllowedStateNames = value.Select(x => x.stateCode).ToList();
                OnPropertyChanged(nameof(AllowedStates));
                OnPropertyChanged(nameof(AllowedStateNames));
            }
        }
        public Subscription CurrentSubscription
        {
            get
            {
                return _currentSubscription;
            }
            set
            {
                _currentSubscription = value;
                // Every assignment, including null from Clear, replaces amazeActions with a new
                // AmazeActions built from the subscription, and that property raises its own
                // change notification.
                amazeActions = new AmazeActions(_currentSubscription);
                OnPropertyChanged(nameof(CurrentSubscription));
            }
        }
        public List<TradingPartner> TradingPartners
        {
            get
            {
                return _tradingPartner;
            }
            set
            {
                // Null empties the held list but keeps the same instance. Any other value replaces
                // the reference, and no notification is raised in either case.
                if (value == null)
                {
                    _tradingPartner.Clear();
                    return;
                }
                _tradingPartner = value;
            }
        }
        public List<FamilyMemberResponse> FamilyMembers
        {
            get
            {
                return _familyMembers;
            }
            set
            {
                FamilyMembersComplete.Clear();
                _familyMembers.Clear();

                if (value != null)
                {
                    // User must be non-null when value is non-null, since User.id is read. The
                    // caller's list is edited in place: the entry with the user's id is removed
                    // and the User object itself is put first, so [A, U', B] with U' matching
                    // User.id becomes [U, A, B]. If nothing matches, the order stays and User is
                    // not added.
                    FamilyMemberResponse usermember = value.Find(u => u.id == User.id);
                    if (usermember != null)
                    {
                        value.Remove(usermember);
                        value.Insert(0, User);
                    }
                    FamilyMembersComplete = value;
                    // FamilyMembers keeps members with STANDARD_Neutral or VIEW_Neutral privilege
                    // plus the user, while FamilyMembersComplete keeps everyone. A null value
                    // leaves both empty.
                    _familyMembers = value.Where(x => x.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral || x.assignedPrivilege == PRIVILEDGES.VIEW_Neutral || x.id == User.id).ToList();
                }
                OnPropertyChanged(nameof(FamilyMembers));
                OnPropertyChanged(nameof(FamilyMembersComplete));
                // PermissionHeight is computed from FamilyMembersComplete, so its change is
                // announced here as well.
                OnPropertyChanged(nameof(PermissionHeight));
            }
        }

        public float PermissionHeight
        {
            get
            {
                // The permission row shows only with more than one member: 45 on iOS, 40 on other
                // platforms, and 0 for zero or one member.
                return (FamilyMembersComplete.Count() > 1) ? ((Device.RuntimePlatform == Device.iOS) ? 45 : 40) : 0;
            }
        }
        public int SelectedProfile
        {
            get
            {
                return _selectedProfile;
            }
            set
            {
                _selectedProfile = value;
                OnPropertyChanged(nameof(SelectedProfile));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Must use this object to compare the user in auth only
        /// </summary>
        public FamilyMemberResponse User {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
                if (_user != null)
                {
                    // loginId is taken from the username stored in Application.Current.Properties,
                    // or set to empty text if none is stored. The user is then serialized to JSON
                    // and saved under KEY_USER_INFO. Assigning null only clears the field and
                    // saves nothing.
                    _user.loginId = Application.Current.Properties.ContainsKey(Constants.KEY_CURRENT_USERNAME) ? Application.Current.Properties[Constants.KEY_CURRENT_USERNAME] as string : "";
                    var serializedUserString = JsonConvert.SerializeObject(value);
                    AmazeDefaults.Save(Constants.KEY_USER_INFO, serializedUserString);
                }
            }
        }
        /// <summary>
        /// Loads the subscription type for the current user and installs it as CurrentSubscription.
        /// showProgress is passed through to the API call.
        /// </summary>
        public async Task UpdateAmazeActionsAsync(bool showProgress = true, bool IsBackgroundRefresh = false)
        {
            int subscriptionId;
            if (User.activationReference.codeType != "Company")
            {
                // For non-Company codes the id comes from the last activation source key; for
                // Company codes it comes from the company. Whenever a link in the chain is null
                // the id falls back to 1, so a Company code with no d_Company gives 1. User and
                // activationReference themselves must not be null.
                subscriptionId = User.activationReference.activationSourceKeys?.Last()?.subscriptionTypeId ?? 1;
            }
            else
            {
                subscriptionId = User.activationReference.d_Company?.u_SubscriptionTypeId ?? 1;
            }
            // A foreground call does nothing when the held subscription already has this id. A
            // background call always goes on to the cache check.
            if (!IsBackgroundRefresh && CurrentSubscription != null && CurrentSubscription.id == subscriptionId)
            {
                return;
            }
            var url = $"{Constants.BASE_URL}/mazapi/v2/subscription/types/{subscriptionId}";
            (dynamic, bool) response;
            // Background refreshes stop if the URL was fetched recently. Otherwise they call
            // Invoke, while foreground calls use InvokeCacheFirst.
            if (IsBackgroundRefresh)
            {
                if (ApiManager.IsRecentlyCached(url))
                {
                    return;//no update is needed
                } else
                {
                    response = await ApiManager.Invoke(url: url, ApiType.Get, typeof(Subscription), showProgress: showProgress);
                }
            } else
            {
                response = await ApiManager.InvokeCacheFirst(url: url, ApiType.Get, typeof(Subscription), showProgress: showProgress);
            }
            
            // Item2 is the success flag and Item1 the returned Subscription, and nothing changes
            // on failure. CurrentSubscription is set first so that amazeActions is rebuilt before
            // it is serialized and saved under KEY_CONFIGURATIONS.
            if (response.Item2)
            {
                CurrentSubscription = response.Item1;
                var serializedConfigurations = JsonConvert.SerializeObject(Instance.amazeActions);
                AmazeDefaults.Save(Constants.KEY_CONFIGURATIONS, serializedConfigurations);

                //Update menu if user subscription updated from background
                if (IsBackgroundRefresh)
                {
                    // Tab and contact updates are posted to the main thread. The contacts list is
                    // refreshed only when the ContactViewModel reports IsOnStartSubscribed.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        (Application.Current as App).RefreshTabs();
                        ContactViewModel instance = SimpleIoc.Default.GetInstance<ContactViewModel>();
                        if (instance.IsOnStartSubscribed)
                        {
                            instance.Page.RefreshContactsList();
                        }
                    });
                }
            }
        }

        public bool IsUserInsured
        {
            get
            {
                // False when KEY_INSURED was never stored; otherwise the stored value is cast to
                // bool.
                return Application.Current.Properties.ContainsKey(Constants.KEY_INSURED) && (bool)Application.Current.Properties[Constants.KEY_INSURED];
            }
        }
        public bool CanUserEdit
        {
            get
            {
                // Returns true unconditionally, so InsuredOrEditUser and InsuredOrEditOrViewUser
                // are always true as well.
                return true;
            }
        }
        public bool InsuredOrEditUser
        {
            get
            {
                return IsUserInsured || CanUserEdit;
            }
        }
        public bool InsuredOrEditOrViewUser
        {
            get => IsUserInsured || CanUserEdit || CanUserView;
        }
        public bool CanUserView
        {
            get
            {
                // True only when a user is set and holds VIEW_Neutral; false when no user is set.
                return User != null ? (User.assignedPrivilege == PRIVILEDGES.VIEW_Neutral ? true : false) : false;
            }
        }
        public string LoginEmail { get; set; }
        public GetProvidersModel PrimaryProvider { get; set; }
        private ICollection<string> _testTitle = new List<string>();
        public ICollection<string> TestTitle
        {
            get => _testTitle;
            set
            {
                _testTitle = value;
                OnPropertyChanged(nameof(TestTitle));
            }
        }
        private ICollection<CPTModelInternal> _cptListInternal = new List<CPTModelInternal>();
        public ICollection<CPTModelInternal> CPTListInternal
        {
            get => _cptListInternal;
            set
            {
                _cptListInternal.Clear();
                // TestTitle is rebuilt as "procedureName - cptCode" for each entry, in the same
                // order, and goes through the property so its change is announced. On null the
                // held list is just emptied and TestTitle stays as it was. CPTListInternal itself
                // raises no notification.
                if (value != null)
                {
                    _cptListInternal = value;
                    var TestTitle = (from x in value
                                     select $"{x.procedureName} - {x.cptCode}").ToList();
                    this.TestTitle = TestTitle;
                }
            }
        }
        private ObservableCollection<GetProvidersModel> _providers = new ObservableCollection<GetProvidersModel>();
        public List<string> ProvidersTitle { get; private set; } = new List<string>(){ Velteno.Resx.AppResources.SelectProvider, Velteno.Resx.AppResources.AddProvider, Velteno.Resx.AppResources.Other};
        public ObservableCollection<GetProvidersModel> Providers
        {
            get
            {
                return _providers;
            }
            set
            {
                // ProvidersTitle always starts with SelectProvider and ends with AddProvider then
                // Other, with providers in between as "firstName lastName" in list order. Two
                // providers give [SelectProvider, "A B", "C D", AddProvider, Other]. Null gives
                // [SelectProvider, AddProvider, Other] and leaves Providers empty.
                _providers.Clear();
                ProvidersTitle.Clear();
                ProvidersTitle.Add(Velteno.Resx.AppResources.SelectProvider);
                if (value != null)
                {
                    _providers = value;
                    List<string> providersTitle = (from x in value
                                                   select $"{x.firstName} {x.lastName}").ToList();
                    providersTitle.Insert(0, Resx.AppResources.SelectProvider);

                    ProvidersTitle = providersTitle;
                }
                ProvidersTitle.Add(Velteno.Resx.AppResources.AddProvider);
                ProvidersTitle.Add(Velteno.Resx.AppResources.Other);

                OnPropertyChanged(nameof(Providers));
                OnPropertyChanged(nameof(ProvidersTitle));
            }
        }

        /// <summary>
        /// Messages holds the display order, and MessageDescending holds the newest-first order.
        /// </summary>
        private List<MessageModel> _messages { get; set; } = new List<MessageModel>();
        private List<MessageModel> _messageDescending { get; set; } = new List<MessageModel>();
        public List<MessageModel> Messages
        {
            get
            {
                return _messages;
            }
            set
            {
                _messages.Clear();
                _messageDescending.Clear();
                if (value == null)
                {
                    return;
                }

                // Messages are sorted newest first, then stably by isRead, so unread ones (false
                // sorts first) lead and each group stays newest first. Read M1 (newest), unread M2
                // and unread M3 (oldest) become [M2, M3, M1]. No notification is raised here; a
                // null value just leaves both lists empty.
                _messageDescending = value.OrderByDescending(x => x.deliveredDate).ToList();
                _messages = _messageDescending.OrderBy(x => x.isRead).ToList();
            }
        }
        public List<MessageModel> MessageDescending
        {
            get
            {
                return _messageDescending;
            }
        }
        private List<HealthRecordModel> healthRecordModels = new List<HealthRecordModel>();
        private List<HealthRecordModel> nonehealthRecordModels = new List<HealthRecordModel>();
        public List<HealthRecordModel> HealthRecordModels
        {
            get
            {
                return healthRecordModels;
            }
            set
            {
                if (value == null)
                {
                    healthRecordModels.Clear();
                    return;
                }
                // A record goes to NoneHealthRecordModels only when both title and detail equal
                // "None"; a single "None" field keeps it in HealthRecordModels. Null empties only
                // HealthRecordModels.
                healthRecordModels = value.Where(e => e.title != "None" || e.detail != "None").ToList();
                nonehealthRecordModels= value.Where(e => e.title == "None" && e.detail == "None").ToList();
            }
        }
        public List<HealthRecordModel> NoneHealthRecordModels
        {
            get
            {
                return nonehealthRecordModels;
            }
            set
            {
                if (value == null)
                {
                    nonehealthRecordModels.Clear();
                    return;
                }
                
            }
        }
        private ObservableCollection<SearchHistory> _searchHistoryModels = new ObservableCollection<SearchHistory>();
        public ObservableCollection<SearchHistory> SearchHistoryModels
        {
            get
            {
                return _searchHistoryModels;
            }
            set
            {
                _searchHistoryModels = value;
            }
        }
        public List<WorkingHoursModel> WorkingHours { get; set; }
        public void refreshMessages()
        {
            // Re-sorts the held list by isRead alone. The stable sort keeps the previous order
            // within the read and unread groups, so items whose read state changed move between
            // groups without a new date sort. Then Messages is announced.
            _messages = _messages.OrderBy(x => x.isRead).ToList();
            OnPropertyChanged(nameof(Messages));
        }
        /// <summary>
        /// Starts as a default AmazeActions until CurrentSubscription is first assigned.
        /// </summary>
        private AmazeActions _amazeActions = new AmazeActions();
        public AmazeActions amazeActions
        {
            get { return _amazeActions; }
            set
            {
                _amazeActions = value;
                OnPropertyChanged(nameof(amazeActions));
            }
        }

        public static bool NextBoolean()
        {
            // Gives a coin flip from a new Random per call: Next(100) yields 0 to 99, and the 50
            // even values return true, so 42 gives true and 7 gives false.
            return new Random().Next(100) % 2 == 0;
        }

        public void Clear()
        {
            // User is cleared first and nothing is saved. Then both family lists are emptied,
            // provider titles are reset to the three fixed prompts, and amazeActions is rebuilt
            // from a null subscription. Relationships, states, health records and the other lists
            // are left unchanged.
            User = null;
            FamilyMembers = null;
            Providers = null;
            PrimaryProvider = null;
            Messages = null;
            CurrentSubscription = null;
        }
    }
    /// <summary>
    /// Event arguments that carry one typed value, set once in the constructor.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}
