/*
 * Backs a provider search results screen: it queries a registry API with name, city, state and zip
 * filters and adds the results, page by page, to an observable list the view binds to. OnAppearing
 * decides whether to keep the current list or start a new search. SearchProviders asks for the
 * next page, using the list's current count as the skip offset, and appends what comes back. The
 * Last_ fields hold the filters of the last successful response, so returning to the screen with
 * the same filters and a non-empty list keeps what is shown. ListHeight is computed from the item
 * count so the view can size the list.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using Velteno.Models.Providers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Contact;
using Velteno.Views.Providers;
using Newtonsoft.Json;
using MonkeyCache;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Ioc;
using System.Net.Http;

namespace Velteno.ViewModels
{
    public class ProviderSearchResultViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string City { get; set; } = "";
        public string State { get; set; } = "";
        public string Zip { get; set; } = "";

        /// <summary>
        /// Filters of the last search that got a success status. They are set after the body is
        /// read and before it is parsed, and OnAppearing compares against them.
        /// </summary>
        private string Last_FN, Last_LN, Last_City, Last_state, Last_zip;

        public string _title = AppResources.SelectMyProvider;
        private bool _isProviderFound = true;
        private double _listHeight;
        private bool _showLoadMore;
        /// <summary>
        /// Height of one row, used to compute ListHeight; for example, 12 providers give 12 × 70 =
        /// 840.
        /// </summary>
        private static double ListRowHeight = 70;
        public ICommand GoToContactCommand { get; set; }
        ObservableCollection<Provider> _providers = new ObservableCollection<Velteno.Models.Providers.Provider>();
        public ICommand LoadMoreCommand { get; set; }
        /// <summary>
        /// Page size sent as the limit parameter, and also the threshold that decides whether Load
        /// more stays visible.
        /// </summary>
        int _limit = 20;

        public ProviderSearchResultViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            GoToContactCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.SendUsAMessage, ScreenName.ProviderSearch);
		SimpleIoc.Default.GetInstance<MyProvidersViewModel>().ClearAndCollapse();
		_navigationService.GoTo(typeof(FeedbackPage));
            });

            LoadMoreCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.Search, ScreenName.ProviderSearch);
                // Fetches the next page. Because skip equals the current count, a list showing 20
                // items asks for results starting at offset 20.
                SearchProviders();
            });

            InitActionBar();
        }

        public void OnAppearing () {
            // A new search is skipped only when all five filters match the last successful ones
            // and results are present. An empty list always triggers a new search.
            if (FirstName == Last_FN && LastName == Last_LN && City == Last_City && State == Last_state && Zip == Last_zip) {
                if (Providers != null && Providers.Count > 0) {
                    return;
                }
            }
            // Clearing first makes the request below start at skip 0, and Load more stays hidden
            // until the response decides it again.
            Providers.Clear ();
            ShowLoadMore = false;
            SearchProviders ();
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.Providers);
                _navigationService.GoBack(false);
            });
        }

        public bool IsProviderFound
        {
            get { return _isProviderFound; }
            set
            {
                _isProviderFound = value;
                RaisePropertyChanged(() => IsProviderFound);
            }
        }

        private async Task SearchProviders()
        {
            IsProviderFound = true;
            IsBusy = true;
            // Skip is taken from Providers.Count, so each call continues after what is already
            // shown; for example, 40 loaded items give skip=40.
            string urlString = Constants.Server($"https://npiregistry.cms.hhs.gov/api/?number=&first_name={FirstName}&last_name={LastName}&city={City}&state={State}&postal_code={Zip}&limit={_limit}&skip={Providers.Count}&version=2.1");

            bool timedOut = false;
            HttpResponseMessage resp;
            try {
            // The request runs on a worker thread and is waited on for at most 15000 ms. On a
            // time-out the token is cancelled, the flag is set and an alert is shown. GetResult
            // then surfaces the cancellation as an exception, so control lands in the catch below.
            resp = await Task.Run(() => {
                var basicCancellationSource = new CancellationTokenSource();
                var work = ((App)Application.Current).getClient().Value.GetAsync(urlString, basicCancellationSource.Token);
                if (Task.WaitAny(new Task[]{ work }, 15000) < 0)
                {
                    basicCancellationSource.Cancel();
                    timedOut = true;
                    IsBusy = false;
                    IsProviderFound = false;
                    UserDialogs.Instance.Alert(AppResources.TimedOutCheckConnectionRetry, AppResources.Amaze, AppResources.Okay);
                }
                return work.GetAwaiter().GetResult();
            });
            } catch (Exception) {
                IsBusy = false;
                IsProviderFound = false;
                // A time-out has already shown its own alert, so the generic error message appears
                // only for other failures.
                if (!timedOut) {
                    ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                }
                return;
            }
            if (resp.IsSuccessStatusCode) {
                try {
                    string response = await resp.Content.ReadAsStringAsync();
                    Console.WriteLine(response);
                    Last_FN = FirstName;
                    Last_LN = LastName;
                    Last_City = City;
                    Last_state = State;
                    Last_zip = Zip;
                    var providerResponse = JsonConvert.DeserializeObject<ProviderSearchResponse>(response);
                    // A page shorter than the limit is treated as the last one; for example, 7
                    // results hide Load more, while exactly 20 keep it visible.
                    if (providerResponse.result_count < _limit) {
                        ShowLoadMore = false;
                    } else {
                        ShowLoadMore = true;
                    }
                    foreach (var provider in providerResponse.results) {
                        Providers.Add (provider);
                    }
                    // The count includes earlier pages, so an empty follow-up page after earlier
                    // results still refreshes the list instead of reporting nothing found.
                    if (Providers.Count == 0) {
                        IsProviderFound = false;
                    } else {
                        RefreshProviders ();
                    }
                } catch (Exception ex) {
                    // A response that cannot be read or parsed marks the search as not found
                    // without showing a message to the user.
                    IsProviderFound = false;
                    Console.Write (ex.Message);
                }
            } else
            {
                IsProviderFound = false;
                ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
            }
            IsBusy = false;
        }

        /// <summary>
        /// Recomputes ListHeight from the backing collection's count and raises a change for
        /// Providers, so bindings re-read the list after items are appended.
        /// </summary>
        void RefreshProviders() {
            int listHeight = 0;
            if (_providers != null) {
                listHeight = _providers.Count;
            }

            ListHeight = listHeight * ListRowHeight;

            RaisePropertyChanged (() => Providers);
        }

        public ObservableCollection<Provider> Providers
        {
            get
            {
                return _providers;
            }
            set
            {
                _providers = value;
                // Replacing the whole collection recomputes the height at once, so the list size
                // matches the new items.
                RefreshProviders ();
            }
        }

        public double ListHeight
        {
            get { return _listHeight; }
            set
            {
                _listHeight = value;
                RaisePropertyChanged(() => ListHeight);
            }
        }

        public bool ShowLoadMore
        {
            get { return _showLoadMore; }
            set
            {
                _showLoadMore = value;
                RaisePropertyChanged(() => ShowLoadMore);
            }
        }

        /// <summary>
        /// Puts the tapped provider, wrapped in GetProvidersModel, on the container's
        /// ProviderDetailViewModel before navigating, so the detail page finds it already set.
        /// </summary>
        public void OnItemClicked(Provider provider)
        {
            AmazeLogger.LogClick(MemberActions.Providers, ScreenName.Providers);
            var viewModel = SimpleIoc.Default.GetInstance<ProviderDetailViewModel>();
            viewModel.ProviderModel = new GetProvidersModel(provider);
            viewModel.Title = AppResources.ProviderSearchResults;
            _navigationService.GoTo(typeof(ProviderResultPage), false);
        }

    }
}
