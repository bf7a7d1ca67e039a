/*
 * Backs the screen that shows one provider's details, whether from a search or the member's own
 * list, and lets the member add or remove that provider, mark it primary, edit its contact address
 * and keep a note on it. Each command that changes data first checks the MyProviders flag in the
 * shared DataHolder and shows an alert when that flag is off. Otherwise the command calls a REST
 * endpoint through ApiManager. On success it clears or rewrites the shared provider list and the
 * cached responses, so other screens show the change. ProviderModel must be set before OnAppearing
 * runs, because the note lookup and most derived properties read it. OnAppearing also takes the
 * selected user from MyProvidersViewModel and turns edit mode off.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.Providers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Appointments;
using Velteno.Views.Providers;
using Newtonsoft.Json;
using Acr.UserDialogs;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using MonkeyCache;
using Velteno.Models.FamilyMembers;
namespace Velteno.ViewModels
{
    public class ProviderDetailViewModel : VeltenoViewModelBase
    {
        /// <summary>
        /// Used to go back, or to pop to the provider list or the appointment page after an add or
        /// remove.
        /// </summary>
        readonly INavigationService _navigationService;
        /// <summary>
        /// Holds the last note request built by AddUpdateNotes; it is replaced on every save.
        /// </summary>
        Velteno.Models.ProviderNotesModel providerNotesModel;
        public ICommand AddCommand { get; set; }
        public ICommand PrimaryCommand { get; set; }
        public ICommand ContactCommand { get; set; }
        public ICommand ContactEnabledCommand { get; set; }
        public ICommand AddressEnabledCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        public ICommand NotesCommand { get; set; }

        public string _title = AppResources.ProviderSearchResults;
        private string _actionButtonTitle = "";
        private string _actionButtonColor = "";
        private Models.Providers.GetProvidersModel _providerModel;
        private bool _showPrimary;
        private bool _canEdit;
        /// <summary>
        /// Holds the text bound to the note editor; it is reset to empty on appearing and on back.
        /// </summary>
        string _note { get; set; } = "";

        /// <summary>
        /// Starts as the signed-in user, and OnAppearing replaces it with the user selected in
        /// MyProvidersViewModel, so provider calls run for that member.
        /// </summary>
        FamilyMemberResponse _user = DataHolder.Instance.User;
        public ProviderDetailViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            // Toggles primary status: when isPrimary is null or false the provider is marked
            // primary, otherwise it is unmarked.
            PrimaryCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Primary, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)),  AppResources.Amaze,  AppResources.Okay);
                    return;
                }
                if (ProviderModel.isPrimary == null || ProviderModel.isPrimary == false)
                {
                    await SetPrimary(true);
                }
                else
                {
                    await SetPrimary(false);
                }
            });

            // The button title, set by the ProviderModel setter, picks the action: Remove when the
            // provider is already in the member's list, Add otherwise.
            AddCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Add, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)),  AppResources.Amaze,  AppResources.Okay);
                    return;
                }
                // Resets the provider list screen before the change, since the add or remove pops
                // back to it.
                SimpleIoc.Default.GetInstance<MyProvidersViewModel>().ClearAndCollapse();
                // This compares against the localized string, so it only matches because the
                // ProviderModel setter assigns exactly AppResources.Remove.
                if (ActionButtonTitle ==  AppResources.Remove)
                {
                    await RemoveProvider();
                }
                else
                {
                    await AddProvider();
                }

            });

            ContactCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ContactPhone, ScreenName.ProviderDetail);
                // Dials the first address's phone number, so the provider needs at least one NPI
                // address.
                Utility.Call(ProviderModel.npiInfo.addresses[0].telephone_number);
            });

            // Works as the Edit/Save button. In edit mode it sends the address and then leaves
            // edit mode; otherwise it asks to enter edit mode, which the CanEdit setter allows
            // only when CanUserEdit is true.
            SaveCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Save, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)),  AppResources.Amaze,  AppResources.Okay);
                    return;
                }
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)),  AppResources.Amaze,  AppResources.Okay);
                    return;
                }
                if (CanEdit)
                {
                    UpdateProviderAddress();
                }
                CanEdit = !CanEdit;
            });


            NotesCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Note, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)), AppResources.Amaze,  AppResources.Okay);
                    return;
                }
                // ShowPrimary is true only for a provider already in the member's list, and a note
                // needs a saved provider id, so the member is offered to add the provider first.
                if (!ShowPrimary)
                {
                    bool confirmed = await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(85, AppResources.ADD_PROVIDER_FIRST), AppResources.Amaze, AppResources.Add, AppResources.Cancel);
                    if (confirmed)
                    {
                        SimpleIoc.Default.GetInstance<MyProvidersViewModel>().ClearAndCollapse();
                        await AddProvider();
                    }
                    return;
                }

                // An empty note is never sent; a message is shown instead.
                if (!string.IsNullOrEmpty(Note))
                {
                    AddUpdateNotes();
                }
                else
                {
                    ShowMessage(StringResources.GetFormattedMsg(88, AppResources.PleaseEnterYourNote));
                }
            });

            // ContactEnabled and AddressEnabled are plain auto-properties, so the change is raised
            // here by hand.
            ContactEnabledCommand = new RelayCommand(() =>
             {
                 AmazeLogger.LogClick(MemberActions.ContactPhone, ScreenName.ProviderDetail);
                 ContactEnabled = !ContactEnabled;
                 RaisePropertyChanged(() => ContactEnabled);
             });

            AddressEnabledCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Address, ScreenName.ProviderDetail);
                AddressEnabled = !AddressEnabled;
                RaisePropertyChanged(() => AddressEnabled);
            });
            InitActionBar();
        }

        /// <summary>
        /// Called by the page each time it shows, after ProviderModel has been set.
        /// </summary>
        public void OnAppearing()
        {
            var viewModel = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
            User = viewModel.User;
            // Loads the note for the current provider and user; it is started without waiting for
            // it to finish.
            PopulateNotes();
            FromAppointmentScreen = viewModel.FromAppointmentScreen;
            // Edit mode is reset on appearing.
            CanEdit = false;
        }
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }


        /// <summary>
        /// Marks the provider primary with a POST to the URL, or unmarks it with a DELETE to the
        /// same URL. It returns true only when the call succeeds, and PostToServer uses that result
        /// to skip its own reload. On success it reloads the provider list, optionally alerts,
        /// updates the local model and raises every property derived from isPrimary.
        /// </summary>
        private async Task<bool> SetPrimary(bool isPrimary, bool showMessage = true)
        {
            var url = $"{Constants.BASE_URL}/mazapi/v1/members/providers/primary/{User.id}/{ProviderModel.id}";
            string msg;
            if (isPrimary)
            {
                msg =StringResources.GetFormattedMsg(81, AppResources.PRIMARY_PROVIDER_MARKED);
            }
            else
            {
                msg =StringResources.GetFormattedMsg(82, AppResources.PRIMARY_PROVIDER_UNMARKED);
            }

            var (result, hasResult) = isPrimary ? await ApiManager.Invoke(url, ApiType.Post, typeof(string), null, true, true, null, null, false) :
                 await ApiManager.Invoke(url, ApiType.Delete, typeof(string), null, true, true, null, null, false);
            if (hasResult)
            {
                DataHolder.Instance.Providers = null; //this will force server call. normal call will get cache data and reflect the change
                await ReloadProviders();

             if (showMessage)
                {
                    await UserDialogs.Instance.AlertAsync(msg,
                                AppResources.Amaze,
                               AppResources.Okay);
                }

                ProviderModel.isPrimaryBool = isPrimary;
                // If the provider being unmarked is the shared primary provider, that shared
                // reference is cleared as well.
                if (!isPrimary && ProviderModel == DataHolder.Instance.PrimaryProvider)
                    DataHolder.Instance.PrimaryProvider = null;
                var model = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
                // Resets the provider state held for the list tab currently selected in
                // MyProvidersViewModel.
                PokitDokManager.Instance.ResetProvider(model.SelectedTab);
                RaisePropertyChanged(() => IsPrimary);
                RaisePropertyChanged(() => IsPrimaryTitle);
                RaisePropertyChanged(() => IsPrimaryBtnTitle);
                RaisePropertyChanged(() => IsToggled);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Despite its name, this sets primary status from a switch. No call is made when the
        /// requested value already equals IsToggled; for example, toggling to true while isPrimary
        /// is already true does nothing.
        /// </summary>
        public async Task AddProvider(bool isToggled)
        {
            if (isToggled == IsToggled)
                return;
            await SetPrimary(isToggled);
        }
        /// <summary>
        /// Sends the provider's NPI data as an AddProviderModel to the add endpoint.
        /// </summary>
        private async Task AddProvider()
        {
            var json = JsonConvert.SerializeObject(new AddProviderModel(ProviderModel.npiInfo));
            await PostToServer(json);
        }
        /// <summary>
        /// Builds the update from the first NPI address entry; a null user id is sent as 0 through
        /// GetValueOrDefault.
        /// </summary>
        private async Task UpdateProviderAddress()
        {
            var addressUpdate = new AddressUpdate
            {
                userProfileId = User.id.GetValueOrDefault(),
                providerId = ProviderModel.id,
                address1 = ProviderModel.npiInfo.addresses[0].address_1,
                city = ProviderModel.npiInfo.addresses[0].city,
                stateCode = ProviderModel.npiInfo.addresses[0].state,
                phoneNumber = ProviderModel.npiInfo.addresses[0].telephone_number
            };
            var json = JsonConvert.SerializeObject(addressUpdate);
            await PostAddressToServer(json);
        }

        /// <summary>
        /// On success the shared list is cleared and reloaded from the server before the
        /// confirmation alert appears, so the list screen shows the new contact data.
        /// </summary>
        private async Task PostAddressToServer(string json)
        {
            var url = $"{Constants.BASE_URL}/mazapi/v1/members/providers/contact/{ProviderModel.id}";
            var (responseData, hasResult) =
            await ApiManager.Invoke(url, ApiType.Post, typeof(AddressUpdate), json, true, true, null, null, false);
            if (hasResult)
            {
                DataHolder.Instance.Providers = null; //this will force server call. normal call will get cache data and reflect the change
                await ReloadProviders();
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(86, AppResources.PROVIDER_CONTACT_UPDATED_1),
                                AppResources.Amaze,
                                AppResources.Okay);
            }
        }
        /// <summary>
        /// Deletes the provider for the current user. On success it removes the provider from the
        /// shared list and rewrites the cached providers response, so a cache-first read does not
        /// bring the provider back. Then it returns to the provider list.
        /// </summary>
        private async Task RemoveProvider()
        {
            var url = $"{Constants.BASE_URL}/mazapi/v1/members/providers/{User.id}/{ProviderModel.id}";
            var (responseData, haveData) = await ApiManager.Invoke(url, ApiType.Delete, typeof(string), null, true, true, null, null, false);
            if (haveData)
            {

                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(83,AppResources.PROVIDE_REMOVED),
                              AppResources.Amaze,
                             AppResources.Okay);
                if (DataHolder.Instance.Providers != null)
                {
                DataHolder.Instance.Providers.Remove(ProviderModel);

                // A null user id becomes -1 here, the same fallback that ReloadProviders uses to
                // build the cache key.
                UpdateProviderCacheResponse(User.id ?? -1, DataHolder.Instance.Providers);

                DataHolder.Instance.Providers = new ObservableCollection<GetProvidersModel>(DataHolder.Instance.Providers);//this will force the list to update
                }
                _navigationService.PopUntilDestination(typeof(MyProvidersPage));
            }
        }

        /// <summary>
        /// Fetches the member's providers from the server. The shared list is replaced only when
        /// the second tuple value is true; otherwise it stays as it was, which is null after the
        /// callers clear it.
        /// </summary>
        async Task ReloadProviders()
        {
            var (data, err) = await ApiManager.Invoke(
                URLManager.GetProvidersUrl(User.id ?? -1), ApiType.Get, typeof(ObservableCollection<GetProvidersModel>), null, true, true, null, this, false);
            if (err)
            {
                DataHolder.Instance.Providers = (ObservableCollection<GetProvidersModel>)data;
            }
        }

        /// <summary>
        /// Adds the provider and, when the member had no providers yet, makes it primary without a
        /// second alert. Example: with a null or empty list, the first returned provider becomes
        /// ProviderModel and SetPrimary(true, false) reloads the list, so pSuccess skips the reload
        /// here. With one provider already listed, pSuccess stays false and the list is reloaded
        /// below.
        /// </summary>
        private async Task PostToServer(string json)
        {
            var url = $"{Constants.BASE_URL}/mazapi/v1/members/providers/{User.id}/npi";
            var (responseData, hasResult) =
            await ApiManager.Invoke(url, ApiType.Post, typeof(List<GetProvidersModel>), json, true, true, null, null, false);
            if (hasResult)
            {
                bool pSuccess = false;
                if (DataHolder.Instance.Providers == null || DataHolder.Instance.Providers.Count <= 0)
                {
                    // Reads element 0 of the response, so the add call is expected to return at
                    // least one provider.
                    ProviderModel = ((List<GetProvidersModel>)responseData)[ 0];
                    pSuccess = await SetPrimary(true, false);
                }
                if(!pSuccess)
                {
                    DataHolder.Instance.Providers = null; //this will force server call. normal call will get cache data and reflect the change
                    await ReloadProviders();
                }
             
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(84, AppResources.PROVIDE_ADDED),
                                AppResources.Amaze,
                                AppResources.Okay);

                Type pageType = typeof(MyProvidersPage);
                // A value of 1 means the detail screen was opened from appointment scheduling, so
                // navigation pops back to that page instead of the provider list.
                if (FromAppointmentScreen == 1)
                {
                    pageType = typeof(AppointmentSchedulePage1);
                }
                _navigationService.PopUntilDestination(pageType);
                CanEdit = false;
            }
        }
        /// <summary>
        /// Copies the existing note's id onto the request when there is one, so the saved note is
        /// updated and not duplicated.
        /// </summary>
        private async Task AddUpdateNotes()
        {
            providerNotesModel = null;
            providerNotesModel = new ProviderNotesModel
            {
                userProfileId = User.id.GetValueOrDefault(),
                providerId = ProviderModel.id,
                note = Note
            };
            if (ProviderModel.providerNotesModel != null)
                providerNotesModel.id = ProviderModel.providerNotesModel.id;
            var json = JsonConvert.SerializeObject(providerNotesModel);
            await AddUpdateNotes(json);
        }
        /// <summary>
        /// An existing note is sent with PUT to a URL ending in its id; a new note is sent with
        /// POST to the user's notes URL.
        /// </summary>
        private async Task AddUpdateNotes(string json)
        {
            var url = $"{Constants.BASE_URL}/mazapi/v1/members/providers/notes/{User.id}";

            (object responseData, bool hasResult) result;
            if (ProviderModel.providerNotesModel != null)
            {
                url = $"{Constants.BASE_URL}/mazapi/v1/members/providers/notes/{User.id}/{ProviderModel.providerNotesModel.id}";
                result =
                await ApiManager.Invoke(url, ApiType.Put, typeof(ProviderNotesModel), json, true, true, null, null, false);
            }
            else
            {
                result =
            await ApiManager.Invoke(url, ApiType.Post, typeof(ProviderNotesModel), json, true, true, null, null, false);
            }
            var (responseData, hasResult) = result;
            if (hasResult)
            {
                // A null or mistyped response ends in the catch, which only writes the message to
                // the console, so no alert appears.
                try
                {
                    ProviderNotesModel theData = (ProviderNotesModel)responseData;
                    // Stores the returned note on the provider and in the notes cache, so the next
                    // cache-first load in PopulateNotes returns it.
                    SetNotesForProvider(theData, true);
                    var noteTitle = ProviderModel.providerNotesModel == null ? AppResources.NoteAddedMsg : AppResources.NoteUpdatedMsg;
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(87, noteTitle),
                                AppResources.Amaze,
                               AppResources.Okay);
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }

            }
        }

        /// <summary>
        /// Clears the note and the provider's note model before loading, so nothing from a
        /// previously viewed provider stays visible when this one has no note. Only the first note
        /// in the response is used.
        /// </summary>
        private async Task PopulateNotes()
        {
            Note = "";
            ProviderModel.providerNotesModel = null;
            var (data, err) = await ApiManager.InvokeCacheFirst(
                URLManager.GetProviderNotesUrl(User.id ?? -1 , ProviderModel.id), ApiType.Get, typeof(List<ProviderNotesModel>), null, true, true, null, this, false);

            if (err)
            {
                List<ProviderNotesModel> theDataCacheCheck = (List<ProviderNotesModel>)data;
                if (theDataCacheCheck != null && theDataCacheCheck.Count > 0 )
                {
                    SetNotesForProvider(theDataCacheCheck[0]);
                }
            }
        }
        /// <summary>
        /// Writes the list under the same cache key as the providers GET URL, so later cached reads
        /// return this list.
        /// </summary>
        protected void UpdateProviderCacheResponse(int userId, ObservableCollection<GetProvidersModel> _data)
        {
            string json = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetProvidersUrl(userId), null), json);
        }
        /// <summary>
        /// Assigns the note model before Note, so the NotesBtnText change raised by the Note setter
        /// already sees the new model.
        /// </summary>
        void SetNotesForProvider(ProviderNotesModel providerNotes, bool updateCache = false)
        {
            ProviderModel.providerNotesModel = providerNotes;
            Note = providerNotes.note;
            if (updateCache)
                UpdateNotesCacheResponse(User.id ?? -1, providerNotes.providerId, new List<ProviderNotesModel> { providerNotes });
        }
        /// <summary>
        /// Stores the notes list under the cache key of the notes GET URL for this user and
        /// provider.
        /// </summary>
        protected void UpdateNotesCacheResponse(int userId, int providerId, List<ProviderNotesModel> _data)
        {
            string json = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetProviderNotesUrl(userId, providerId), null), json);
        }

        #region Left Menu

        /// <summary>
        /// Sets up the back arrow in the top bar, which runs the same path as the hardware back
        /// button.
        /// </summary>
        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
        }

        /// <summary>
        /// Besides going back, it turns edit mode off and clears the note, so the next provider
        /// opens clean.
        /// </summary>
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.ProviderDetail);
            _navigationService.GoBack(false);
            CanEdit = false;
            Note = "";
        }

        #endregion


        /// <summary>
        /// Looks for the given provider in the shared list by ==; when it is found, the list's own
        /// instance is kept, so later changes to the model also reach the shared list. Example: a
        /// provider already in the list gives a Remove button in Red and a visible primary switch,
        /// while a search result not in the list gives Add in Green.
        /// </summary>
        public Models.Providers.GetProvidersModel ProviderModel
        {
            get => _providerModel;
            set
            {
                _providerModel = value;
                bool added = false;
                if (value != null && DataHolder.Instance.Providers != null)
                {
                    foreach (var model in DataHolder.Instance.Providers)
                    {
                        if (model == value)
                        {
                            _providerModel = model;
                            added = true;
                            break;
                        }
                    }
                }
                ActionButtonTitle = added ? AppResources.Remove : AppResources.Add;
                ActionButtonColor = added ? "Red" : "Green";
                ShowPrimary = added ? true : false;
                RaisePropertyChanged(() => ProviderModel);
            }
        }
        public bool ShowPrimary
        {
            get => _showPrimary;
            set
            {
                _showPrimary = value;
                RaisePropertyChanged(() => ShowPrimary);
            }
        }
        /// <summary>
        /// Shows the writing prompt only for a provider already in the list; other providers show
        /// the caption.
        /// </summary>
        public string NotesPlaceholder
        {
            get
            {
                if (ShowPrimary)
                    return AppResources.WriteYourNoteHereDots;
                else
                    return AppResources.NotesCaption;
            }
        }
        public string ActionButtonTitle
        {
            get => _actionButtonTitle;
            set
            {
                _actionButtonTitle = value;
                RaisePropertyChanged(() => ActionButtonTitle);
            }
        }

        /// <summary>
        /// A null isPrimary counts as not primary, both here and in IsPrimaryBtnTitle and
        /// IsToggled.
        /// </summary>
        public bool IsPrimary
        {
            get => ProviderModel.isPrimary == null || ProviderModel.isPrimary == false ? false : true;
        }
        public string IsPrimaryTitle
        {
            get => ProviderModel.isPrimary ?? false == false ? AppResources.SetAsPrimary : AppResources.SetAsPrimary;
        }
        public string IsPrimaryBtnTitle
        {
            // Shows Add when the provider is not primary and Remove when it is.
            get => ProviderModel.isPrimary == null || ProviderModel.isPrimary == false ? AppResources.Add : AppResources.Remove;
        }
        public bool IsToggled
        {
            get => ProviderModel.isPrimary == null || ProviderModel.isPrimary == false ? false : true ;
        }
        public bool ContactEnabled { get; set; }
        public bool AddressEnabled { get; set; }

        public string ActionButtonColor
        {
            get => _actionButtonColor;
            set
            {
                _actionButtonColor = value;
                RaisePropertyChanged(() => ActionButtonColor);
            }
        }
        public bool CanEdit
        {
            get => _canEdit;
            set
            {
                // Editing is only turned on when the user may edit.
                _canEdit = value && CanUserEdit;
                RaisePropertyChanged(() => CanEdit);
                // EditBtnText derives from CanEdit, so its change is raised together with it.
                RaisePropertyChanged(() => EditBtnText);
            }
        }

        /// <summary>
        /// For a non-null User, editing is allowed when the selected member's loginId matches the
        /// signed-in user's, or when the member holds the STANDARD_Neutral privilege.
        /// </summary>
        private bool CanUserEdit => User != null? (User.loginId == DataHolder.Instance.User.loginId) || (User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral): User.loginId == DataHolder.Instance.User.loginId;
        public int FromAppointmentScreen { get; set; }

        public string EditBtnText
        {
            get => CanEdit ? AppResources.Save : AppResources.Edit;
        }
        /// <summary>
        /// IsEditable and IsPrimaySwitchEditable derive from User, so their changes are raised with
        /// it.
        /// </summary>
        public FamilyMemberResponse User
        {
            get => _user;
            set
            {
                _user = value;
                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => IsEditable);
                RaisePropertyChanged(() => IsPrimaySwitchEditable);
            }
        }

        public bool IsEditable
        {
            // This compares the loginId with DataHolder's LoginEmail, whereas CanUserEdit compares
            // it with the stored user's loginId.
            get => (User.loginId == DataHolder.Instance.LoginEmail) || User.assignedPrivilege  == PRIVILEDGES.STANDARD_Neutral? true: false;
         
        }

        public bool IsPrimaySwitchEditable
        {
            // The primary switch is editable only when the MyProviders flag is on and IsEditable
            // is true.
            get => DataHolder.Instance.amazeActions.MyProviders? IsEditable : false;

        }

        public string Note
        {
            get => _note;
            set
            {

                _note = value;

                RaisePropertyChanged(() => Note);
                RaisePropertyChanged(() => NotesBtnText);
            }
        }

        /// <summary>
        /// The text depends on whether the provider already has a saved note, not on the typed
        /// text; it is refreshed through the Note setter.
        /// </summary>
        public string NotesBtnText
        {
            get
            {
                if(ProviderModel.providerNotesModel == null)
                    return AppResources.AddNote;
                return AppResources.UpdateNote;
            }
        }
    }
}
