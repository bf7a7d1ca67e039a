/*
 * Lets the user pick an insurance company (trading partner) from a searchable list and hands the
 * choice back to the screen selected by isFromEdit. Value 0 means onboarding, 1 means profile edit
 * (InsuranceIndex says which insurance entry) and 2 means adding a family member; each is reached
 * as a shared SimpleIoc instance. OnAppearing uses the partners cached in DataHolder or fetches
 * them through PokitDokManager, and ProcessClaimsData then fills the master list and the displayed
 * Items. PerformSearch rebuilds Items from the master list by lower-cased payer-name substring.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models.PokitDok;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class InsuranceTPartnersViewModel : VeltenoViewModelBase
    {
        #region ICommand

        public ICommand SearchCommand { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Set to true whenever TPartnersResponse is assigned.
        /// </summary>
        bool _networkState = true;
        readonly INavigationService _navigationService;
        List<TradingPartner> _tPartnersResponse;
        /// <summary>
        /// Stops a second fetch from starting while one is running. It is cleared on failure or
        /// when data is processed.
        /// </summary>
        volatile bool _flag;
        private ObservableCollection<object> _Items;
        private ObservableCollection<object> _ItemsFiltered;
        /// <summary>
        /// The master list every search filters from. Items, which the view binds, is either this
        /// same list or a filtered copy of it.
        /// </summary>
        private ObservableCollection<object> _ItemsUnfiltered;
        string _searchText;

        #endregion

        #region Constructor
        public InsuranceTPartnersViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            SearchCommand = new Command(PerformSearch);
            // Starts as the onboarding caller (0).
            isFromEdit = 0;
            InitActionBar();
        }

        #endregion

        #region Methods
        void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.InsurancePartners);
                _navigationService.GoBack(IsModal);
            });

            this.ShowRightImage = true;
            this.RightImageSource = "ic_clear.png";
            // Clear button: for the edit callers (1 and 2) it asks that view model to reset its
            // insurance company, then closes; for onboarding it only closes.
            RightMenuItemCommand = new RelayCommand(() =>
             {
                 AmazeLogger.LogClick(MemberActions.Done, ScreenName.InsurancePartners);
                 if (isFromEdit == 1)
                 {
                     SimpleIoc.Default.GetInstance<EditProfileViewModel>().ResetInsuranceCompany();
                 }
                 else if (isFromEdit == 2)
                 {
                     SimpleIoc.Default.GetInstance<AddFamilyMemberViewModel>().ResetInsuranceCompany();
                 }
                 _navigationService.GoBack(IsModal);
             });
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.InsurancePartners);

            _navigationService.GoBack(IsModal);
        }

        /// <summary>
        /// Writes the chosen payerName and pokitdokTPID into the caller picked by isFromEdit, then
        /// closes the page in every case. With two userInsurance entries, InsuranceIndex 1 updates
        /// the second entry, while 2 or -1 only shows the error message before closing.
        /// </summary>
        public void OnItemSelected(TradingPartner item)
        {
            AmazeLogger.LogClick(MemberActions.Select, ScreenName.InsurancePartners);

            if (isFromEdit == 0)
            {
                OnBoardingViewModel ci = SimpleIoc.Default.GetInstance<OnBoardingViewModel>();
                ci.InsuranceCompany = item.payerName;
                ci.InsuranceCompanyID = item.pokitdokTPID;
            } else if (isFromEdit == 1)
            {
                EditProfileViewModel ci = SimpleIoc.Default.GetInstance<EditProfileViewModel>();
                if (this.InsuranceIndex >= 0 && this.InsuranceIndex < ci.Profile.userInsurance.Count)
                {
                    ci.Profile.userInsurance[this.InsuranceIndex].insuranceCompanyId = item.pokitdokTPID;
                    ci.Profile.userInsurance[this.InsuranceIndex].insuranceCompanyName = item.payerName;                
                } else
                {
                    ShowMessage(AppResources.UnexpectedErrorSelectCompanyAgainMsg);
                }
            }
            else if (isFromEdit == 2)
            {
                AddFamilyMemberViewModel ci = SimpleIoc.Default.GetInstance<AddFamilyMemberViewModel>();
                ci.SetInsuranceCompany(item);
            }
            _navigationService.GoBack(IsModal);
        }
        #endregion

        #region Properties
        public int isFromEdit { get; set; }
        public int InsuranceIndex { get; set; }

        /// <summary>
        /// Onboarding, profile edit and adding a family member all open this page modally, so
        /// going back must use the same modality.
        /// </summary>
        bool IsModal
        {
            get
            {
                return true;
            }
        }
        public bool NetworkState
        {
            get
            {
                return _networkState;
            }
            set
            {
                _networkState = value;
            }
        }
        public List<TradingPartner> TPartnersResponse
        {
            get
            {
                return _tPartnersResponse;
            }
            set
            {
                _tPartnersResponse = value;
                RaisePropertyChanged(() => TPartnersResponse);
                NetworkState = true;
            }
        }
        /// <summary>
        /// Cached partners are shown at once with no request. Otherwise a fetch starts unless _flag
        /// says one is already running; the fetch is not awaited.
        /// </summary>
        public void OnAppearing()
        {
            if (DataHolder.Instance.TradingPartners.Count > 0)
            {
                ProcessClaimsData(DataHolder.Instance.TradingPartners);
            }
            else
            {
                if (_flag) return;
                _flag = true;

                LoadTPartnersData();
            }
        }

        /// <summary>
        /// IsBusy covers only the request. On an exception, _flag is cleared so the next
        /// OnAppearing retries, and the list is left as it was. On success, the shared DataHolder
        /// list is processed on the main thread because it replaces bound collections.
        /// </summary>
        async Task LoadTPartnersData()
        {
            IsBusy = true;
            try
            {
                await PokitDokManager.Instance.LoadTradingPartners();
            }
            catch (Exception)
            {
                _flag = false;
                return;
            }
            finally
            {
                IsBusy = false;
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                ProcessClaimsData(DataHolder.Instance.TradingPartners);
            });
        }

        void ProcessClaimsData(List<TradingPartner> data)
        {
            _flag = false;
            TPartnersResponse = data;
            FillDataInLists(TPartnersResponse);
        }
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                RaisePropertyChanged(() => SearchText);
            }
        }
        public ObservableCollection<Object> Items
        {
            get { return _Items; }
            set
            {
                _Items = value;
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Builds two separate collections from the same response, so filtering Items never changes
        /// the master list.
        /// </summary>
        void FillDataInLists(List<TradingPartner> response)
        {
            //unfilterd items
            _ItemsUnfiltered = new ObservableCollection<Object>(response);

            //default items
            Items = new ObservableCollection<Object>(response);
        }

        /// <summary>
        /// An empty or whitespace query, or no data yet, restores the master list, which is still
        /// null before the first load. Otherwise it keeps partners whose lower-cased payerName
        /// contains the lower-cased query, so "me" matches "ACME Health".
        /// </summary>
        public void PerformSearch()
        {
            AmazeLogger.LogClick(MemberActions.Search, ScreenName.InsurancePartners);

            if (string.IsNullOrWhiteSpace(_searchText) || (_ItemsUnfiltered == null || _ItemsUnfiltered.Count == 0))
            {
                //Items empty so show default items
                Items = _ItemsUnfiltered;
            }
            else
            {
                //Items not empty so perform search on default items
                _ItemsFiltered = new ObservableCollection<Object>(_ItemsUnfiltered.Where(i => i is TradingPartner && ((TradingPartner)i).payerName.ToLower().Contains(_searchText.ToLower())));
                Items = _ItemsFiltered;
            }
        }

        #endregion
    }
}
