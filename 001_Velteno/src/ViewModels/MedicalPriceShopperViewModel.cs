/*
 * Looks up prices for a medical test near a postal code. On appearing it loads the shared list of
 * test codes into DataHolder through ApiManager and fills in the user's postal code. Setting
 * SelTest resolves the chosen text to a CPTModelInternal. The search command validates the inputs,
 * then FetchCPTListAsync queries a prices service with its own HttpClient, reusing Barrel-cached
 * bodies for a day. ProcessSuccessResponse normalizes the JSON into CPTList, from which height,
 * visibility and titles follow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Text;
using System.Text.RegularExpressions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using MonkeyCache.FileStore;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Resources;
using Xamarin.Forms;
using GalaSoft.MvvmLight.Messaging;

namespace Velteno.ViewModels
{
    public class MedicalPriceShopperViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        private HttpClient _pratterClient;

        public MedicalPriceShopperViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            InitActionBar();

            SearchCommand = new RelayCommand(() => {

                AmazeLogger.LogClick(MemberActions.Search, ScreenName.MedicalPriceShopping);
                GoToSearch();
            });

            ClearCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.Clear, ScreenName.MedicalPriceShopping);
                ResetScreen();
            });

            // One client is reused for every lookup. Its default Authorization header sends Basic
            // credentials: a user:password pair encoded as ASCII, then Base64.
            var handler = new HttpClientHandler();

            _pratterClient = new HttpClient(handler);
            var byteArray = Encoding.ASCII.GetBytes(String.Format("{0}:{1}", "YOUR_USERNAME", "YOUR_PASSWORD"));
            _pratterClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
        }

        public void OnAppearing()
        {
            // The code list in DataHolder outlives this screen, so it is fetched only while it has
            // no entries.
            if(DataHolder.Instance.CPTListInternal.Count < 1)
            {
                FetchCPTInternalListAsync();
            }

            ZipCode = Utility.GetUserPostalCode();
            RaisePropertyChanged(() => IsListVisible);
        }

        public void OnDisappearing()
        {
            ResetScreen();
        }

        /// <summary>
        /// CPTList is emptied in place, so views bound to that collection see it empty. The message
        /// returns to the introductory text.
        /// </summary>
        private void ResetScreen()
        {
            IsBusy = false;
            SelTest = "";
            CPTList.Clear();
            CPTListTitle.Clear();
            ZipCode = "";
            Radius = "";
            Message = AppResources.MedicalPriceShopperMsg;
        }

        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            RightMenuItemCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.MedicalPriceShopping);
                (Xamarin.Forms.Application.Current as App).showMenu();
            });

            LeftViewImage = "ic_back.png";

            // The back image acts only while ShowLeftView is true.
            LeftMenuItemCommand = new RelayCommand(() => {
                if (ShowLeftView)
                {
                    OnBackPressed();
                }
            });
        }
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.MedicalPriceShopping);
            _navigationService.GoBack(false);
        }

        public ICommand SearchCommand { get; set; }
        public ICommand ClearCommand { get; set; }
        public MedicalPriceShopper medicalPriceShopper { get; set; }
        public string _message = AppResources.MedicalPriceShopperMsg;
        /// <summary>
        /// Suggestion filter: keeps values containing the typed text regardless of case, then sorts
        /// them. For "ray" over "X-Ray", "Blood" and "Array", it gives "Array", "X-Ray".
        /// </summary>
        public Func<string, ICollection<string>, ICollection<string>>
            SortingAlgorithm
        { get; } =
            (text, values) => values
                .Where(x => x.ToString().ToLower().Contains(text.ToLower()))
                .OrderBy(x => x)
                .ToList();

        private void TrimInputs()
        {
            TestName = Utility.TrimInput(TestName);
            ZipCode = Utility.TrimInput(ZipCode);
            Radius = Utility.TrimInput(Radius);
        }

        private void GoToSearch()
        {
            // Checks stop at the first failure, in this order: empty text, text that did not
            // resolve to a known code, empty postal code. An empty radius is not an error and
            // becomes "50".
            TrimInputs();

            if (string.IsNullOrEmpty(TestName))
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.ENTER_CPT_TO_SEARCH));
                return;
            }

            if (SelCPTModel == null)
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.UNKNOWN_CPT_TO_SEARCH));
                return;
            }

            if (string.IsNullOrEmpty(ZipCode))
            {
                ShowMessage(StringResources.GetFormattedMsg(80, AppResources.ENTER_ZIP_TO_SEARCH));
                return;
            }

            if (string.IsNullOrEmpty(Radius))
            {
                Radius = "50";
            }

            // Only the resolved model's code is sent, not the typed text.
            FetchCPTListAsync(SelCPTModel.cptCode.ToString(), ZipCode, Radius);
        }

        CPTModelInternal _selCPTModel;
        public CPTModelInternal SelCPTModel
        {
            get
            {
                return _selCPTModel;
            }
            set
            {
                _selCPTModel = value;
            }
        }

        string _testtName;
        public string TestName
        {
            get
            {
                return _testtName;
            }
            set
            {
                _testtName = value;
                RaisePropertyChanged(() => TestName);
            }
        }

        string _selTest;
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
                if(!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        // Needs an exact "procedureName - cptCode" match, e.g. "Name - 123". First
                        // throws when nothing matches, and the catch turns that into a null
                        // SelCPTModel, which GoToSearch reports as unknown.
                        SelCPTModel = DataHolder.Instance.CPTListInternal.First(x => $"{x.procedureName} - {x.cptCode}".Equals(value));
                    }
                    catch (System.Exception ex)
                    {
                        SelCPTModel = null;
                    }
                }
                else
                {
                    SelCPTModel = null;
                }
                RaisePropertyChanged(() => SelTest);
                RaisePropertyChanged(() => TestName);
            }
        }

        string _zipCode;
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

        string _radius;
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

        /// <summary>
        /// A placeholder sits at index 0, so each title is one place after its result in CPTList.
        /// </summary>
        public List<string> CPTListTitle { get; private set; } = new List<string>
        {
            AppResources.TypeMedicalTestName
        };

        ObservableCollection<CPTModel> _cptList = new ObservableCollection<CPTModel>();
        public ObservableCollection<CPTModel> CPTList
        {
            get
            {
                return _cptList;
            }
            set
            {
                // The old collection is emptied before replacement; a null value leaves it emptied
                // in place. Null names become empty strings and the placeholder returns at index
                // 0, so results "A" and "B" give placeholder, "A", "B".
                _cptList.Clear();
                CPTListTitle.Clear();
                CPTListTitle.Add(AppResources.TypeMedicalTestName);
                if (value != null)
                {
                    _cptList =value;

                    var titles = from item in value
                                 select item.name ?? "";
                    var  list = titles.ToList();

                    list.Insert(0, AppResources.TypeMedicalTestName);
                    CPTListTitle = list;
                }

                RaisePropertyChanged(() => CPTList);
                RaisePropertyChanged(() => ListHeight);
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => IsListVisible);
                RaisePropertyChanged(() => CPTListTitle);
            }
        }

        public double ListHeight
        {
            get
            {
                // Rows times a fixed cell height: three results give three times
                // ProviderCellHeight, and zero makes IsListVisible false.
                return _cptList.Count * Constants.ProviderCellHeight;
            }
        }

        public bool IsListVisible
        {
            get{
                if(ListHeight == 0)
                {
                    return false;
                }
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

        private async Task FetchCPTInternalListAsync()
        {
            IsBusy = true;

            var (data, isSave) = await ApiManager.InvokeCacheFirst(
                Constants.BASE_URL + "/mazapi/v2/CPTCode", 
                ApiType.Get, 
                typeof(ICollection<CPTModelInternal>), null, 
                true, true, null, null, false);

            // The shared list is replaced only when InvokeCacheFirst sets this flag.
            if(isSave)
            {
                DataHolder.Instance.CPTListInternal = (ICollection<CPTModelInternal>)data;
            }

            // Afterwards the shared list is not null, so the Count check in OnAppearing and the
            // lookup in SelTest have a list to read.
            if(DataHolder.Instance.CPTListInternal == null)
            {
                DataHolder.Instance.CPTListInternal = new ObservableCollection<CPTModelInternal>();
            }

            IsBusy = false;
        }

        private async Task FetchCPTListAsync(string cptCode, string zipCode, string radius)
        {
            try
            {
                IsBusy = true;
                // The path is code/postal code/radius/100000, e.g. 123/12345/50/100000. The cache
                // key is built from this URL, so each combination is cached separately.
                String url = Constants.Server("https://prices.example/json_results/") + cptCode + "/" + zipCode + "/" + radius + "/100000";
                var _keyToCache = ApiManager.GetCacheKey(url, "");
                string cachedData = Barrel.Current.Get<string>(_keyToCache);

                // A cached body is processed with a null key, so it is not stored again and no
                // request is made.
                if (!string.IsNullOrEmpty(cachedData))
                {
                    ProcessSuccessResponse(cachedData, null);
                    IsBusy = false;
                    return;
                }
                var response = await _pratterClient.GetAsync(url);
                var result = await response.Content.ReadAsStringAsync();

                // Any other status, or an exception while fetching or parsing, sets a failure
                // message. The finally block clears IsBusy on every path.
                if (response.IsSuccessStatusCode)
                {
                    ProcessSuccessResponse(result, _keyToCache);
                    
                }
                else
                {
                    Message = AppResources.OperationFailedPleaseTryAgain;
                    RaisePropertyChanged(() => Message);
                    RaisePropertyChanged(() => IsListVisible);
                }
            }
            catch (Exception ex)
            {
                Message = AppResources.SorryOperationFailedTryAgain;
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => IsListVisible);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ProcessSuccessResponse(string result, string _keyToCache)
        {
            ObservableCollection<CPTModel> _cptList = null;
            // An empty body, or one containing "no results" in any case, skips parsing and ends as
            // an empty list.
            if (!string.IsNullOrEmpty(result) && !result.ToLower().Contains("no results"))
            {
                // Numbered keys are stripped, then the outer braces become brackets:
                // {"0":{..},"1":{..}} becomes [{..},{..}]. This converted text is what gets
                // cached, so a later cache hit is already an array.
                if(result.StartsWith("{"))
                {
                    result = Regex.Replace(result, "\"[0-9]+\":", "", RegexOptions.Singleline);
                    result = $"[{result.Substring(1, result.Length - 2)}]";
                }
                _cptList = JsonConvert.DeserializeObject<ObservableCollection<CPTModel>>(result);

                // Only a non-empty list fetched from the network is cached, for one day.
                if (!string.IsNullOrEmpty(_keyToCache) && _cptList != null && _cptList.Count > 0)
                {
                    Barrel.Current.Add(key: _keyToCache, data: result, expireIn: TimeSpan.FromDays(1));
                }
                
            }

            if(_cptList == null)
            {
                _cptList = new ObservableCollection<CPTModel>();
            } 
            // The first entry is dropped before display, so a response with one entry ends with
            // the no-result message.
            if(_cptList.Count > 0)
            {
                _cptList.RemoveAt(0);
            }
            CPTList = _cptList;
            if (CPTList.Count() == 0)
            {
                Message = AppResources.NoResultFoundWithDots;
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => IsListVisible);
            }
        }
    }
}
