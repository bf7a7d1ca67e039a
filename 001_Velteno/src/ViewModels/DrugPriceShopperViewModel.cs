/*
 * Drives the drug price search screen: typing a drug name fetches suggestions into CPTList, and
 * choosing one hands the name to the details view model and navigates to its page. OnAppearing
 * starts authentication when the device has network access and fills ZipCode from the user's
 * alternate or home address. Suggestion lookups start from the TestName setter, not from the
 * search command; the command only trims and checks the inputs. ListHeight and IsListVisible
 * follow the size of CPTList and are raised whenever the list is replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class DrugPriceShopperViewModel : VeltenoViewModelBase
    {
        readonly INavigationService _navigationService;
        public ICommand SearchCommand { get; set; }
        public DrugPriceShopper drugPriceShopper { get; set; }
        string _testtName;

        bool _showLoading;

        public string _message = "";
        string _selTest, _zipCode, _radius;
        ObservableCollection<string> _cptList = new ObservableCollection<string>();

        public DrugPriceShopperViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();

            SearchCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Search, ScreenName.DrugPriceShopping);
                GoToSearch();
            });
        }

        /// <summary>
        /// The alternate postal code is used only when the flag's Value is true and the address
        /// exists; otherwise the home postal code is used. Authentication starts without being
        /// awaited.
        /// </summary>
        public void OnAppearing()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.None)
                authenticate();
            if (DataHolder.Instance.User.useAlternateAddress.Value && DataHolder.Instance.User.alternateAddress != null)
            {
                ZipCode = DataHolder.Instance.User.alternateAddress.postalCode;
            }
            else
            {
                ZipCode = DataHolder.Instance.User.homeAddress.postalCode;
            }
            RaisePropertyChanged(() => IsListVisible);
        }

        /// <summary>
        /// Wraps the call in IsBusy and shows an alert only when the result is false.
        /// </summary>
        async System.Threading.Tasks.Task authenticate()
        {
            IsBusy = true;
            var response = await CleverRxManager.Authenticate();
            if (response == false)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert(AppResources.SorryAuthenticationFailedPleaseTryLater, AppResources.Amaze, AppResources.Okay);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Sets ShowLoading around the lookup. A null or empty result shows the no-suggestions
        /// message and empties the list. Each completed call replaces CPTList.
        /// </summary>
        async System.Threading.Tasks.Task SearchDrug(string drugName)
        {
            ShowLoading = true;

            List<string> drugList = await CleverRxManager.SearchDrug(drugName);
            if (drugList != null && drugList.Count > 0)
            {
                CPTList = new ObservableCollection<string>(drugList);
            }
            else
            {
                this.Message = AppResources.NoDrugSuggestionsFoundErrorMsg;
                this.CPTList = new ObservableCollection<string>();
            }

            ShowLoading = false;
        }

        /// <summary>
        /// Setting SelTest to empty also empties TestName, which is too short to start a lookup.
        /// </summary>
        public void OnDisappearing()
        {
            SelTest = "";
            CPTList.Clear();
            ZipCode = "";
            Radius = "";
            Message = "";
        }

        #region Left/Right Tap

        void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.DrugPriceShopping);
                (App.Current as App).showMenu();
            });
            LeftViewImage = "ic_back.png";
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                if (ShowLeftView)
                    _navigationService.GoBack(false);
            });
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.DrugPriceShopping);
            if (ShowLeftView)
                _navigationService.GoBack(false);
        }

        /// <summary>
        /// The details view model comes from the default SimpleIoc container. SelectedDrug is set
        /// on that instance before navigation, so its OnAppearing loads the chosen drug.
        /// </summary>
        public void OnDrugSelected(string drug)
        {
            AmazeLogger.LogClick(MemberActions.DrugItem, ScreenName.DrugPriceShopping);
            DrugPriceDetailsViewModel drugResultsViewModel = SimpleIoc.Default.GetInstance<DrugPriceDetailsViewModel>();
            drugResultsViewModel.SelectedDrug = drug;
            _navigationService.GoTo(typeof(DrugPriceDetailsPage), false);
        }

        /// <summary>
        /// Reassigning TestName runs its setter, so a trimmed name longer than two characters
        /// starts another suggestion lookup.
        /// </summary>
        void TrimInputs()
        {
            TestName = Utility.TrimInput(TestName);
            ZipCode = Utility.TrimInput(ZipCode);
            Radius = Utility.TrimInput(Radius);
        }

        /// <summary>
        /// Stops at the first empty field with message 80, and fills an empty radius with "25".
        /// </summary>
        void GoToSearch()
        {
            TrimInputs();
            if (String.IsNullOrEmpty(TestName))
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.ENTER_CPT_TO_SEARCH));
                return;
            }

            if (String.IsNullOrEmpty(ZipCode))
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.ENTER_ZIP_TO_SEARCH));
                return;
            }

            if (String.IsNullOrEmpty(Radius))
                Radius = "25";
        }

        #endregion

        #region Properties

        #region Test Name

        /// <summary>
        /// A name of three or more characters starts a lookup without awaiting it, so "asp"
        /// searches and "as" does not. A null name skips the lookup.
        /// </summary>
        public string TestName
        {
            get
            {
                return _testtName;
            }
            set
            {
                _testtName = value;
                if (value != null)
                {
                    if (value.Length > 2)
                    {
                        SearchDrug(value);
                    }
                }
                RaisePropertyChanged(() => TestName);
            }
        }
        #endregion

        public bool ShowLoading
        {
            get
            {
                return _showLoading;
            }
            set
            {
                _showLoading = value;
                RaisePropertyChanged(() => ShowLoading);
            }
        }

        #region SelTest

        /// <summary>
        /// SelTest copies its value into TestName, so choosing a suggestion also runs a lookup for
        /// that text.
        /// </summary>
        public string SelTest
        {
            get
            {
                return _selTest;
            }
            set
            {
                _selTest = value;
                TestName = _selTest;
                RaisePropertyChanged(() => SelTest);
                RaisePropertyChanged(() => TestName);
            }
        }

        #endregion

        #region ZipCode

        public string ZipCode
        {
            get
            {
                return _zipCode;
            }
            set
            {
                _zipCode = value;
                RaisePropertyChanged(() => ZipCode);
            }
        }
        #endregion

        #region Radius

        public string Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
                RaisePropertyChanged(() => Radius);
            }
        }
        #endregion

        /// <summary>
        /// Height grows by Constants.ProviderCellHeight for each suggestion; IsListVisible is false
        /// when there are none.
        /// </summary>
        public double ListHeight
        {
            get
            {
                return CPTList.Count * Constants.ProviderCellHeight;
            }
        }

        public bool IsListVisible
        {
            get
            {
                if (ListHeight == 0)
                    return false;
                else
                    return true;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        /// <summary>
        /// Replacing the list also raises the derived height, visibility and Message, so one
        /// assignment refreshes the whole result area.
        /// </summary>
        public ObservableCollection<string> CPTList
        {
            get
            {
                return _cptList;
            }
            set
            {
                _cptList = value;
                RaisePropertyChanged(() => CPTList);
                RaisePropertyChanged(() => ListHeight);
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => IsListVisible);
            }
        }
        #endregion
    }
}
