/*
 * Drives the drug price details screen: it loads the details of the drug chosen on the previous
 * screen, turns them into four linked picker lists (brand, form, strength, quantity), and asks for
 * prices for the chosen combination and zip code. OnAppearing starts the load. Assigning
 * SelectedDrugDetails fills Brands. Each list setter then selects index 0, and that index setter
 * composes the next list down, so one assignment rebuilds the whole chain. The Compose overloads
 * walk the same brand, dose-form and dispensable objects that GetDrugPrice later indexes with the
 * four selected indexes. The page reference must be set before any list is assigned, because every
 * list setter rebinds the page's pickers directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Resources;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    /// <summary>
    /// Brand index 0 means the generic when one exists and otherwise the brand. Index 1 exists only
    /// when both exist, and it means the brand. The index setters and GetDrugPrice all rely on this
    /// mapping.
    /// </summary>
    public class DrugPriceDetailsViewModel : VeltenoViewModelBase
    {
        readonly INavigationService _navigationService;
        public ICommand SearchCommand { get; set; }
        /// <summary>
        /// The list and index setters call this page's picker getters, so it must be assigned
        /// before details load.
        /// </summary>
        public DrugPriceDetailsPage drugPriceDetailsPage { get; set; }
        /// <summary>
        /// Drug name sent to GetDrugDetail and put into the load-failure alert; the shopper view
        /// model assigns it before navigating here.
        /// </summary>
        public string SelectedDrug { get; set; }
        int _selectedBrandIndex = 0;
        int _selectedQuantityIndex = 0;
        int _selectedFormIndex = 0;
        int _selectedStrengthIndex = 0;
        DrugDetailsResponse _selectedDrugDetails;
        string _zipCode;
        /// <summary>
        /// The backing lists start empty rather than null, so the Count checks in the setters and
        /// in GetDrugPrice work before any details arrive.
        /// </summary>
        List<string> _brands { get; set; } = new List<string>();
        List<string> _forms { get; set; } = new List<string>();
        List<string> _strengths { get; set; } = new List<string>();
        List<string> _quantities { get; set; } = new List<string>();

        public DrugPriceDetailsViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();

            // The click is logged, then the price lookup starts without being awaited;
            // GetDrugPrice updates PriceList and Message when its reply arrives.
            SearchCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Search, ScreenName.DrugPriceShoppingResults);
                GetDrugPrice();
            });
        }
        public string _message = "";
        ObservableCollection<Price> _priceList = new ObservableCollection<Price>();

        /// <summary>
        /// Raises IsListVisible so the view matches the current PriceList, starts the detail load
        /// without awaiting it, and reads the stored postal code into ZipCode.
        /// </summary>
        public void OnAppearing()
        {
            RaisePropertyChanged(() => IsListVisible);
            LoadDrugDetails();
            ZipCode = Utility.GetUserPostalCode();
        }

        #region Public

        /// <summary>
        /// Any value is stored, but only an index inside Brands triggers work. On Android the brand
        /// picker is pushed to the same index; then the matching Brand is composed into Forms.
        /// Example: details with only a brand give one entry, so index 0 composes the brand; with
        /// both, index 0 composes the generic and 1 the brand. A -1 from IndexOf is stored and
        /// later rejected by GetDrugPrice.
        /// </summary>
        public int SelectedBrandIndex
        {
            get
            {
                return _selectedBrandIndex;
            }
            set
            {
                _selectedBrandIndex = value;
                RaisePropertyChanged(() => SelectedBrandIndex);
                if (value >= 0 && value < Brands.Count)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        drugPriceDetailsPage.GetBrandPicker().SelectedIndex = SelectedBrandIndex;
                        drugPriceDetailsPage.GetBrandPicker().FireSelectedIndexChanged();
                    }

                    if (value == 0)
                    {
                        if (SelectedDrugDetails.generic != null)
                        {
                            Compose(SelectedDrugDetails.generic);
                            return;
                        }
                        Compose(SelectedDrugDetails.brand);
                        return;
                    }

                    if (value == 1)
                        Compose(SelectedDrugDetails.brand);
                }
            }
        }

        /// <summary>
        /// Quantity is the last list in the chain, so apart from the Android picker sync nothing is
        /// composed; GetDrugPrice reads this index into dispensedQuantities.
        /// </summary>
        public int SelectedQuantityIndex
        {
            get
            {
                return _selectedQuantityIndex;
            }
            set
            {
                _selectedQuantityIndex = value;
                RaisePropertyChanged(() => SelectedQuantityIndex);
                if (value >= 0 && value < Quantities.Count)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        drugPriceDetailsPage.GetQuantityPicker().SelectedIndex = SelectedQuantityIndex;
                        drugPriceDetailsPage.GetQuantityPicker().FireSelectedIndexChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the dose form from the Brand chosen by the brand index, using the
        /// generic-else-brand rule for index 0, and composes that form's strengths.
        /// </summary>
        public int SelectedFormIndex
        {
            get
            {
                return _selectedFormIndex;
            }
            set
            {
                _selectedFormIndex = value;
                RaisePropertyChanged(() => SelectedFormIndex);
                if (value >= 0 && value < Forms.Count)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        drugPriceDetailsPage.GetFormsPicker().SelectedIndex = SelectedFormIndex;
                        drugPriceDetailsPage.GetFormsPicker().FireSelectedIndexChanged();
                    }

                    if (SelectedBrandIndex == 0)
                    {
                        if (SelectedDrugDetails.generic == null)
                        {
                            Compose(SelectedDrugDetails.brand.doseForms[SelectedFormIndex]);
                            return;
                        }
                        Compose(SelectedDrugDetails.generic.doseForms[SelectedFormIndex]);
                        return;
                    }

                    if (SelectedBrandIndex == 1)
                        Compose(SelectedDrugDetails.brand.doseForms[SelectedFormIndex]);
                }
            }
        }

        /// <summary>
        /// Composes the quantities of the dispensable at the current form index and this index,
        /// under the same brand rule.
        /// </summary>
        public int SelectedStrengthIndex
        {
            get
            {
                return _selectedStrengthIndex;
            }
            set
            {
                _selectedStrengthIndex = value;
                RaisePropertyChanged(() => SelectedStrengthIndex);
                if (value >= 0 && value < Strengths.Count)
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        drugPriceDetailsPage.GetStrengthPicker().SelectedIndex = SelectedStrengthIndex;
                        drugPriceDetailsPage.GetStrengthPicker().FireSelectedIndexChanged();
                    }

                    if (SelectedBrandIndex == 0)
                    {
                        if (SelectedDrugDetails.generic == null)
                        {
                            Compose(SelectedDrugDetails.brand.doseForms[SelectedFormIndex].dispensables[SelectedStrengthIndex]);
                            return;
                        }
                        Compose(SelectedDrugDetails.generic.doseForms[SelectedFormIndex].dispensables[SelectedStrengthIndex]);
                        return;
                    }

                    if (SelectedBrandIndex == 1)
                        Compose(SelectedDrugDetails.brand.doseForms[SelectedFormIndex].dispensables[SelectedStrengthIndex]);

                }
            }
        }
        /// <summary>
        /// Clearing ItemsSource before reassigning makes the picker reload even when the same list
        /// instance is given again. A non-empty list selects index 0, which starts the cascade. An
        /// empty list leaves the old index and the lower lists as they were.
        /// </summary>
        public List<String> Brands
        {
            get
            {
                return _brands;
            }
            set
            {
                _brands = value;
                RaisePropertyChanged(() => Brands);
                drugPriceDetailsPage.GetBrandPicker().ItemsSource = null;
                drugPriceDetailsPage.GetBrandPicker().ItemsSource = Brands;
                if (value != null && value.Count > 0)
                {
                    SelectedBrandIndex = 0;
                }
            }
        }
        /// <summary>
        /// Same reset pattern as Brands; selecting index 0 composes the first form's strengths
        /// under the current brand index.
        /// </summary>
        public List<string> Forms
        {
            get
            {
                return _forms;
            }
            set
            {
                _forms = value;
                RaisePropertyChanged(() => Forms);
                drugPriceDetailsPage.GetFormsPicker().ItemsSource = null;
                drugPriceDetailsPage.GetFormsPicker().ItemsSource = Forms;
                if (value != null && value.Count > 0)
                {
                    SelectedFormIndex = 0;
                }
            }
        }
        /// <summary>
        /// Same reset pattern; selecting index 0 composes the first strength's quantities.
        /// </summary>
        public List<string> Strengths
        {
            get
            {
                return _strengths;
            }
            set
            {
                _strengths = value;
                RaisePropertyChanged(() => Strengths);
                drugPriceDetailsPage.GetStrengthPicker().ItemsSource = null;
                drugPriceDetailsPage.GetStrengthPicker().ItemsSource = Strengths;
                if (value != null && value.Count > 0)
                {
                    SelectedStrengthIndex = 0;
                }
            }
        }

        /// <summary>
        /// Same reset pattern; selecting index 0 only syncs the picker, as quantity ends the chain.
        /// </summary>
        public List<string> Quantities
        {
            get
            {
                return _quantities;
            }
            set
            {
                _quantities = value;
                RaisePropertyChanged(() => Quantities);
                drugPriceDetailsPage.GetQuantityPicker().ItemsSource = null;
                drugPriceDetailsPage.GetQuantityPicker().ItemsSource = Quantities;
                if (value != null && value.Count > 0)
                {
                    SelectedQuantityIndex = 0;
                }
            }
        }       

        #endregion

        #region Private

        /// <summary>
        /// Building the names here ties their order to the index rule: generic first, then brand,
        /// each followed by its resource suffix. A null value, or one with neither part, gives an
        /// empty Brands list.
        /// </summary>
        DrugDetailsResponse SelectedDrugDetails
        {
            get
            {
                return _selectedDrugDetails;
            }
            set
            {
                _selectedDrugDetails = value;
                RaisePropertyChanged(() => SelectedDrugDetails);
                List<string> brandNames = new List<string>();
                if(value!=null)
                {
                    if (value.generic != null)
                        brandNames.Add(value.generic.name + " " + AppResources.GenericPerentheses);
                    if (value.brand != null)
                        brandNames.Add(value.brand.name + " " + AppResources.BrandPerentheses);
                }
                Brands = brandNames;
                // On Android the first brand is selected by hand when the list is not empty.
                if (Device.RuntimePlatform == "Android" && Brands.Count > 0)
                    OnBrandSelected(null, Brands[0]);
            }
        }

        /// <summary>
        /// Each picker handler logs the click and maps the chosen text back to an index with
        /// IndexOf. Duplicate labels therefore resolve to the first match, and text not in the list
        /// gives -1.
        /// </summary>
        public void OnFormSelected(object sender, string form)
        {
            AmazeLogger.LogClick(MemberActions.Form, ScreenName.DrugPriceShoppingResults);
            SelectedFormIndex = Forms.IndexOf(form);
        }

        public void OnBrandSelected(object sender, string brand)
        {
            AmazeLogger.LogClick(MemberActions.Brand, ScreenName.DrugPriceShoppingResults);
            SelectedBrandIndex = Brands.IndexOf(brand);
        }
        public void OnQuantitySelected(object sender, string quantity)
        {
            AmazeLogger.LogClick(MemberActions.Quantity, ScreenName.DrugPriceShoppingResults);
            SelectedQuantityIndex = Quantities.IndexOf(quantity);
        }
        public void OnStrengthSelected(object sender, string strength)
        {
            AmazeLogger.LogClick(MemberActions.Strength, ScreenName.DrugPriceShoppingResults);
            SelectedStrengthIndex = Strengths.IndexOf(strength);
        }

        /// <summary>
        /// Composes the first dose form before assigning Forms, so strengths and quantities are
        /// filled first. Assigning Forms then selects form 0, which composes that form again. A
        /// null doseForms gives an empty Forms and leaves strengths as they were.
        /// </summary>
        void Compose(Brand brand)
        {
            List<string> forms = new List<string>();
            if (brand.doseForms != null)
            {
                foreach (var item in brand.doseForms)
                {
                    forms.Add(item.form);
                }
                Compose(brand.doseForms.Count > 0 ? brand.doseForms[0] : null);
            }
            Forms = forms;
        }

        /// <summary>
        /// Lists each dispensable's strengthItem in order and composes the first dispensable's
        /// quantities; a null form or a null dispensable list gives an empty Strengths.
        /// </summary>
        void Compose(DoseForm form)
        {
            List<string> strengths = new List<string>();
            if (form != null && form.dispensables != null)
            {
                foreach (var item in form.dispensables)
                {
                    strengths.Add(item.strengthItem);
                }
                Compose(form.dispensables.Count > 0 ? form.dispensables[0] : null);
            }
            Strengths = strengths;
        }

        /// <summary>
        /// Lists each dispensed quantity string in order; a null dispensable gives an empty
        /// Quantities.
        /// </summary>
        void Compose(Dispensable strength)
        {
            List<string> quantities = new List<string>();
            if (strength != null)
            {
                if (strength.dispensedQuantities.Count > 0)
                {
                    foreach (var item in strength.dispensedQuantities)
                    {
                        quantities.Add(item.quantity);
                    }
                }
            }
            Quantities = quantities;
        }

        /// <summary>
        /// Assigning through the property rebuilds the pickers. On an exception only the backing
        /// field is cleared, so the pickers keep their old lists. A failure, or a reply with
        /// neither generic nor brand, shows an alert with the DRUG token in the resource text
        /// replaced by the drug name, then leaves the page.
        /// </summary>
        async Task LoadDrugDetails()
        {
            IsBusy = true;
            try
            {
                SelectedDrugDetails = await CleverRxManager.GetDrugDetail(SelectedDrug);
            }
            catch (Exception)
            {
                _selectedDrugDetails = null;
            }

            if (SelectedDrugDetails == null || (SelectedDrugDetails.brand == null && SelectedDrugDetails.generic == null))
            {
                await UserDialogs.Instance.AlertAsync(AppResources.CouldntLoadDrugDetails.Replace("DRUG", SelectedDrug), AppResources.Amaze, AppResources.Okay);
                _navigationService.GoBack(false);
            }

            IsBusy = false;
        }

        /// <summary>
        /// The checks run in picker order, so the first bad value decides the message: codes 101 to
        /// 105 for brand, form, strength, quantity and zip. The index checks also catch the -1 from
        /// a failed IndexOf.
        /// </summary>
        async Task GetDrugPrice()
        {
            TrimInputs();

            if (SelectedBrandIndex < 0 || SelectedBrandIndex >= Brands.Count)
            {
                ShowMessage(StringResources.GetFormattedMsg(101, AppResources.SELECT_DRUG));
                return;
            }

            if (SelectedFormIndex < 0 || SelectedFormIndex >= Forms.Count)
            {
                ShowMessage(StringResources.GetFormattedMsg(102, AppResources.SELECT_DRUG_FORM));
                return;
            }

            if (SelectedStrengthIndex < 0 || SelectedStrengthIndex >= Strengths.Count)
            {
                ShowMessage(StringResources.GetFormattedMsg(103, AppResources.SELECT_DRUG_STRENGTH));
                return;
            }

            if (SelectedQuantityIndex < 0 || SelectedQuantityIndex >= Quantities.Count)
            {
                ShowMessage(StringResources.GetFormattedMsg(104, AppResources.SELECT_DRUG_QAUNTITY));
                return;
            }

            if (String.IsNullOrEmpty(ZipCode))
            {
                ShowMessage(StringResources.GetFormattedMsg(105, AppResources.ENTER_ZIP_TO_SEARCH_DRUG));
                return;
            }

            IsBusy = true;
            // Resolves the Brand with the same rule the pickers use, so the four indexes address
            // the same nested lists that Compose listed.
            Brand selectedBrand = (SelectedBrandIndex == 0 ? (SelectedDrugDetails.generic ?? SelectedDrugDetails.brand) : SelectedDrugDetails.brand);

            DrugPriceResponse drugDetails = null;
            // The NDC is the first entry of the chosen dispensable, and the quantity is parsed
            // from the string shown in the picker. Both are built inside the try, so a parse
            // failure or a missing entry ends in the same no-pricing message as a failed call.
            // Example: quantity "30" with brand index 0 sends 30.0 and forceBranded false.
            try
            {
                drugDetails = await CleverRxManager.GetDrugPrice(new DrugPriceRequest()
                {
                    ndc = selectedBrand.doseForms[SelectedFormIndex].dispensables[SelectedStrengthIndex].ndcs[0].ndc,
                    forceBranded = (SelectedBrandIndex == 1),
                    quantity = Double.Parse(selectedBrand.doseForms[SelectedFormIndex].dispensables[SelectedStrengthIndex].dispensedQuantities[SelectedQuantityIndex].quantity),
                    zipcode = ZipCode
                });
            }
            catch (Exception)
            {
                drugDetails = null;
            }


            // An empty price list and a failed call both show the no-pricing message with an empty
            // list; the PriceList setter then raises ListHeight and IsListVisible, so the list
            // collapses.
            if (drugDetails != null)
            {
                if (drugDetails.prices.Count > 0)
                {
                    PriceList = new ObservableCollection<Price>(drugDetails.prices);
                }
                else
                {
                    Message = AppResources.NoPricingFoundMsg;
                    PriceList = new ObservableCollection<Price>();
                }
            }
            else
            {
                Message = AppResources.NoPricingFoundMsg;
                PriceList = new ObservableCollection<Price>();
            }
            IsBusy = false;
        }

        /// <summary>
        /// Clears the prices in place and empties zip and message; ZipCode is read again on the
        /// next OnAppearing.
        /// </summary>
        public void OnDisappearing()
        {
            PriceList.Clear();
            ZipCode = "";
            Message = "";
        }

        #endregion

        #region Left/Right Tap

        /// <summary>
        /// The right button opens the app menu; the back button navigates only when ShowLeftView is
        /// set.
        /// </summary>
        void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() => {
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
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.DrugPriceShoppingResults);
            if (ShowLeftView)
                _navigationService.GoBack(false);
        }
        /// <summary>
        /// Trimming through the property raises a ZipCode change, so the entry shows the trimmed
        /// text.
        /// </summary>
        void TrimInputs()
        {
            ZipCode = Utility.TrimInput(ZipCode);
        }

        /// <summary>
        /// Trims the zip code and shows message 80 when it is empty.
        /// </summary>
        void GoToSearch()
        {
            TrimInputs();
            if (String.IsNullOrEmpty(ZipCode))
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.ENTER_ZIP_TO_SEARCH_DRUG));
                return;
            }
        }

        #endregion

        #region Properties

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

        /// <summary>
        /// Rows are sized 220 on Android and 200 elsewhere; three prices on Android give 660.
        /// IsListVisible is false exactly when this is 0, which happens only with no prices.
        /// </summary>
        public double ListHeight
        {
            get
            {
                return PriceList.Count * (Device.RuntimePlatform == "Android" ? 220 : 200);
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
        /// Replacing the collection also raises the derived height, visibility and Message, so one
        /// assignment refreshes all of them.
        /// </summary>
        public ObservableCollection<Price> PriceList
        {
            get
            {
                return _priceList;
            }
            set
            {
                _priceList = value;
                RaisePropertyChanged(() => PriceList);
                RaisePropertyChanged(() => ListHeight);
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => IsListVisible);
            }
        }
        #endregion
    }
}
