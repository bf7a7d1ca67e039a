/*
 * Collects a manually entered provider's name, credential, taxonomy, address and phone details
 * through bound properties, validates them, and posts them as one provider record to the current
 * member's providers endpoint. Each command first checks the shared permission flag in DataHolder
 * and shows an alert when it is off. After a successful post, the cached provider list in
 * DataHolder is cleared and fetched again, a confirmation is shown, and navigation pops back to
 * either the providers list or the appointment schedule page. The chosen state index is kept in
 * step with the page's picker, so the page reference must be set before any state is chosen.
 */
using System;

using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using Xamarin.Forms;
using GalaSoft.MvvmLight.Command;
using Velteno.Services;
using Plugin.Media;
using Acr.UserDialogs;
using Velteno.Views.Providers;
using Velteno.Utils;
using Velteno.Resx;
using Velteno.Models.Providers;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using System.Linq;
using System.Collections.ObjectModel;

using Velteno.Views.Appointments;

namespace Velteno.ViewModels
{
    public class AddManualProviderViewModel : VeltenoViewModelBase
    {
        readonly INavigationService _navigationService;
        /// <summary>
        /// Page whose state picker the StateSelectedIndex setter drives; it must be assigned before
        /// an index inside the States range is set, because the setter calls into it.
        /// </summary>
        public AddManualProviderPage addProviderPage;

        /// <summary>
        /// Index into DataHolder.Instance.States; ValidateInputs rejects 0 and below, so the
        /// starting value counts as no state chosen.
        /// </summary>
        private int _stateSelectedIndex = 0;
        public ICommand SaveCommand { get; set; } 
        public ICommand DetailsHelpCommand { get; set; }
        public ICommand NameHelpCommand { get; set; }
        /// <summary>
        /// When this is 1, a successful save pops back to the appointment schedule page; any other
        /// value pops back to the providers list.
        /// </summary>
        public int FromAppointmentScreen { get; set; }
        #region PROPERTIES
        public string _title = AppResources.ProviderSearchResults;
        string _streetOne = "";
        string _streetTwo = "";
        string _city = "";
        string _zip = "";
        string _mobileNumber = "";
        string _fax = "";
        string _firstname = "";
        string _lastname = "";
        string _npi = "";
        string _taxonomy = "";
        string _certification = "";

       
        #endregion
        public AddManualProviderViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            // Checks the permission flag before anything else, so a member without it gets only
            // the alert and no validation or request runs.
            SaveCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Add, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // Exceptions raised while saving are caught here so the busy flag and loading
                // indicator are cleared before the exception's message is shown.
                try
                {
                    await SaveProvider();
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.Alert(ex.Message, AppResources.Amaze, AppResources.Okay);
                }
            });
            // Apart from the click log, this command's only effect is the permission alert when
            // the flag is off.
            DetailsHelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Save, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                
            });
            NameHelpCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Note, ScreenName.ProviderDetail);
                if (!DataHolder.Instance.amazeActions.MyProviders)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageProviders)), AppResources.Amaze, AppResources.Okay);
                    
                }
                
            });
            // The back button must be configured at construction so the action bar has a working
            // left command as soon as the page appears.
            InitActionBar();

        }

        public void OnAppearing()
        {
            
        }

        /// <summary>
        /// Runs only when ValidateInputs passes. It builds a provider with one address and one
        /// taxonomy from the bound fields, wraps it in AddProviderModel, posts it as JSON, and on
        /// success refreshes the shared provider cache and navigates away.
        /// </summary>
        private async Task SaveProvider()
        {
            if (ValidateInputs())
            {
                IsBusy = true;
                UserDialogs.Instance.ShowLoading(AppResources.Loading);
                Provider provider = new Provider();
                provider.enumeration_type = "NPI-1";
                // A value that is empty, non-numeric or too large for an int is stored as -1; for
                // example "abc" or "3000000000" both give -1, while "1234567890" parses as is.
                try
                {
                    provider.number = Int32.Parse(NPI);
                }
                catch (Exception e) {
                    provider.number = -1;
                }
                provider.basic = new Basic();
                provider.basic.first_name = Firstname;
                provider.basic.last_name = Lastname;
                provider.basic.credential = Certification;


                Address address = new Address();
                address.address_1 = StreetOne;
                address.address_2 = StreetTwo;
                address.city = City;
                // The two-letter-style code is read from the shared States list at the chosen
                // index, so that list must be the same one the picker was filled from.
                address.state = DataHolder.Instance.States[StateSelectedIndex].stateCode;
                address.postal_code = Zip;
                address.address_purpose = "LOCATION";
                address.telephone_number = MobileNumber;
                address.fax_number = Fax;

                provider.addresses = new List<Address>();
                provider.addresses.Add(address);
                provider.taxonomies = new List<Taxonomy>();
                // Only the free-text description is sent for the taxonomy; no code is set.
                provider.taxonomies.Add(new Taxonomy()
                {
                    desc = Taxonomy
                });

                
                
                AddProviderModel r = new AddProviderModel(provider);
                
                var content = JsonConvert.SerializeObject(r);
                // The URL carries the signed-in member's id, and the response is typed as a list
                // of GetProvidersModel.
                var apiResult = await ApiManager.Invoke(url: $"{Constants.BASE_URL}/mazapi/v1/members/providers/{DataHolder.Instance.User.id}/npi", method: ApiType.Post, type: typeof(List<GetProvidersModel>), payload: content, showError: true);
                // Item2 is the success flag from ApiManager; only on success is the cache touched
                // or any navigation done.
                if (apiResult.Item2)
                {
                    int isManualy = 0;
                    if (DataHolder.Instance.Providers == null || DataHolder.Instance.Providers.Count <= 0)
                    {
                        var list = (List<GetProvidersModel>)apiResult.Item1;
                        var first = list[0];
                    }
                    if (isManualy == 0)
                    {
                        // Clearing the cache first means that if the reload below does not
                        // succeed, DataHolder holds null rather than the list from before this
                        // provider was added.
                        DataHolder.Instance.Providers = null;
                        await ReloadProviders();
                    }
                    
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(84, AppResources.PROVIDE_ADDED), AppResources.Amaze, AppResources.Okay);

                    // The confirmation alert is awaited above, so navigation happens only after
                    // the member dismisses it.
                    Type destination = typeof(MyProvidersPage);
                    if(FromAppointmentScreen == 1)
                    {
                        destination = typeof(AppointmentSchedulePage1);
                    }
                    _navigationService.PopUntilDestination(destination);

                }
                // Reached after both a successful and an unsuccessful post, so the busy flag is
                // reset in either case.
                IsBusy = false;
            }
        }
        /// <summary>
        /// Fetches the member's full provider list and stores it in DataHolder only when the call
        /// succeeds; a missing user id is sent as -1.
        /// </summary>
        private async Task ReloadProviders()
        {
            var apiResult = await ApiManager.Invoke(url: URLManager.GetProvidersUrl(DataHolder.Instance.User.id ?? -1), method: ApiType.Get, type: typeof(ObservableCollection<GetProvidersModel>), showError: true, viewModel: this);
            if (apiResult.Item2)
            {
                DataHolder.Instance.Providers = (ObservableCollection<GetProvidersModel>)apiResult.Item1;
            }
        }
        /// <summary>
        /// Checks required fields in a fixed order and shows only the first missing one, so the
        /// member fixes them one at a time. StreetTwo, Fax, NPI, Taxonomy and Certification are
        /// optional and are not checked.
        /// </summary>
        private bool ValidateInputs()
        {
            if (string.IsNullOrEmpty(Firstname))
            {
                ShowMessage(AppResources.ProviderMissingFirstName);
                return false;
            }
            if (string.IsNullOrEmpty(Lastname))
            {
                ShowMessage(AppResources.ProviderMissingLastName);
                return false;
            }
            if (string.IsNullOrEmpty(MobileNumber))
            {
                ShowMessage(AppResources.ProviderMissingPhoneNumber);
                return false;
            }
            if (string.IsNullOrEmpty(StreetOne))
            {
                ShowMessage(AppResources.ProviderMissingStreetOne);
                return false;
            }
            if (string.IsNullOrEmpty(City))
            {
                ShowMessage(AppResources.ProviderMissingCity);
                return false;
            }
            // Index 0 is refused along with negatives, so the first entry in States can never be
            // submitted as a state.
            if (StateSelectedIndex <= 0)
            {
                ShowMessage(AppResources.ProviderMissingState);
                return false;
            }
            if (string.IsNullOrEmpty(Zip))
            {
                ShowMessage(AppResources.ProviderMissingZip);
                return false;
            }
            return true;
        }
        #region DISPLAY PROPERTIES
        public string Title
        {
            get { return _title; }
            set { _title = value; RaisePropertyChanged(() => Title); }
        }
        #endregion
        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            }, false);
        }
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.ProviderDetail);
            _navigationService.GoBack(false);
        }
       
        #region INPUT PROPERTIES
        public string StreetOne
        {
            get { return _streetOne; }
            set { _streetOne = value; RaisePropertyChanged(() => StreetOne); }
        }
        public string StreetTwo
        {
            get { return _streetTwo; }
            set { _streetTwo = value; RaisePropertyChanged(() => StreetTwo); }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; RaisePropertyChanged(() => City); }
        }
        public string Zip
        {
            get { return _zip; }
            // Trimming means a Zip made only of spaces becomes empty and fails validation;
            // MobileNumber and Fax are trimmed the same way.
            set { _zip = value.Trim(); RaisePropertyChanged(() => Zip); }
        }
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set { _mobileNumber = value.Trim(); RaisePropertyChanged(() => MobileNumber); }
        }
        public string Fax
        {
            get { return _fax; }
            set { _fax = value.Trim(); RaisePropertyChanged(() => Fax); }
        }
        public string Firstname
        {
            get { return _firstname; }
            set { _firstname = value; RaisePropertyChanged(() => Firstname); }
        }
        public string Lastname
        {
            get { return _lastname; }
            set { _lastname = value; RaisePropertyChanged(() => Lastname); }
        }
        public string NPI
        {
            get { return _npi; }
            set { _npi = value; RaisePropertyChanged(() => NPI); }
        }
        public string Taxonomy
        {
            get { return _taxonomy; }
            set { _taxonomy = value; RaisePropertyChanged(() => Taxonomy); }
        }

        public string Certification
        {
            get { return _certification; }
            set { _certification = value; RaisePropertyChanged(() => Certification); }
        }

        /// <summary>
        /// Setting this also pushes the value into the page's picker, so assigning it from code
        /// updates the view without any binding.
        /// </summary>
        public int StateSelectedIndex
        {
            get
            {
                return _stateSelectedIndex;
            }
            set
            {
                _stateSelectedIndex = value; RaisePropertyChanged(() => StateSelectedIndex);
                // Values outside the States range are still stored and raise change notification,
                // but the picker is left alone.
                if (StateSelectedIndex >= 0 && StateSelectedIndex < DataHolder.Instance.States.Count)
                {
                    
                        addProviderPage.GetStatesPicker().SelectedIndex = StateSelectedIndex;
                    
                    // The change event is raised explicitly so listeners on the picker run even
                    // when the assignment does not trigger them by itself.
                    addProviderPage.GetStatesPicker().FireSelectedIndexChanged();
                }
                
                
            }
        }
        /// <summary>
        /// Maps a state code back to its index by scanning the whole list; if the code appears more
        /// than once the last match wins, and an unknown code leaves the current index unchanged.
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
        #endregion
    }
    
}
