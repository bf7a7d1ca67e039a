/*
 * Drives a two-tab research screen, Search and History, behind Google Custom Search. On the Search
 * tab the user picks a category and a subcategory and enters a query; MakeSearch looks up an
 * engine id by both picker indices, fetches and parses the results, and posts a history entry to
 * the server. On the History tab the list is loaded cache-first when the screen appears, can be
 * wiped with a DELETE after confirmation, and each entry either re-runs its query or opens its
 * saved link. The selected indices, the page reference used to sync the subcategory picker, and
 * SelectedCategory/SearchMode are shared by the commands, picker callbacks and back handling.
 */
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.SearchEngine;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
	public class ResearchToolsViewModel : VeltenoViewModelBase
	{
		/// <summary>
		/// One relative path serves GET (load), POST (add) and DELETE (clear) for the current
		/// member's history, each prefixed with Constants.BASE_URL.
		/// </summary>
		const string SearchHistoryEndpoint = "/mazapi/v1/members/searchhistory/current";

		public ICommand SearchTabCommand { get; set; }
		public ICommand HistoryTabCommand { get; set; }
		public ICommand SearchCommand { get; set; }
		public ICommand MessageCommand { get; set; }
		public ICommand EmailCommand { get; set; }
		public ICommand ClearHistoryCommand { get; set; }
		/// <summary>
		/// The SelectedEngineIndex setter skips the picker refresh while this is null, but the
		/// Android branch of the SelectedEngineChildIndex setter uses it without a check, so it
		/// must be assigned before that setter runs on Android.
		/// </summary>
		public ResearchToolsPage researchToolsPage { get; set; }

		string _query = "";
		public string Query { get { return _query; } set { _query = value; RaisePropertyChanged(() => Query); } }
		string _historyQuery = "";
		public string HistoryQuery { get { return _historyQuery; } set { _historyQuery = value; RaisePropertyChanged(() => HistoryQuery); } }

		bool _searchMode = true;
		/// <summary>
		/// Kept equal to SelectedCategory == 0 by that setter; OnBackPressed uses it to decide
		/// which result list back acts on.
		/// </summary>
		public bool SearchMode { get { return _searchMode; } set { _searchMode = value; RaisePropertyChanged(() => SearchMode); } }
		readonly INavigationService _navigationService;
		/// <summary>
		/// Index 0 is the "select" placeholder; positions 1–3 line up with child lists A, B and C
		/// in SelectedEnginesChild and with the first index of GOOGLE_ENGINES.
		/// </summary>
		string[] _engines = new string[] { Resx.AppResources.SelectCategory, Resx.AppResources.WellnessAndFamily, Resx.AppResources.ConditionsAndTreatment, Resx.AppResources.PatientSupport };
		string[] _selectedEnginesChildNone = new string[] { Resx.AppResources.SelectSubcategory };
		/// <summary>
		/// Every subcategory list starts with a placeholder, so child index 0 means no subcategory;
		/// GetSearchDescriptionText relies on this.
		/// </summary>
		string[] _selectedEnginesChildA = new string[] { Resx.AppResources.SelectSubcategory, Resx.AppResources.NutritionDiet, Resx.AppResources.Exercise, Resx.AppResources.EssentialOils, Resx.AppResources.Supplements, Resx.AppResources.WomensHealth, Resx.AppResources.SeniorHealth, Resx.AppResources.ChildrensHealth, Resx.AppResources.MensHealth};
		string[] _selectedEnginesChildB = new string[] { Resx.AppResources.SelectSubcategory, Resx.AppResources.ClinicalTrials, Resx.AppResources.ChronicConditions };
		string[] _selectedEnginesChildC = new string[] { Resx.AppResources.SelectSubcategory, Resx.AppResources.SmokingCessation, Resx.AppResources.MentalHealth, Resx.AppResources.SupportCommunities };

		ObservableCollection<SearchHistory> _history = new ObservableCollection<SearchHistory>();
		public ResearchToolsViewModel(INavigationService navigationService) : base(navigationService, false)
		{
			_navigationService = navigationService;
			InitActionBar();
			// Order matters: log the click, stop with an alert when offline, then reject an empty
			// query, and only then call the API.
			SearchCommand = new RelayCommand(async () => { 
				AmazeLogger.LogClick(MemberActions.Search, ScreenName.ResearchTools); 
				if (Connectivity.NetworkAccess == NetworkAccess.None)
				{
					await UserDialogs.Instance.AlertAsync($"{StringResources.GetFormattedMsg(155, Resx.AppResources.NoInternetError)}", Resx.AppResources.Amaze, Resx.AppResources.Okay);
					return;
				}
				if (VerifyInputs())
				{
					await MakeSearch(Query);
				}
			});

			MessageCommand = new RelayCommand(() => { });
			EmailCommand = new RelayCommand(() => { });

			// The tab commands only change SelectedCategory; its setter updates every styling
			// property and SearchMode.
			SearchTabCommand = new RelayCommand(() => { AmazeLogger.LogClick(MemberActions.Search, ScreenName.ResearchTools); SelectedCategory = 0; });
			HistoryTabCommand = new RelayCommand(() => { AmazeLogger.LogClick(MemberActions.History, ScreenName.ResearchTools); SelectedCategory = 1; });
			ClearHistoryCommand = new RelayCommand(async () =>
			{
				AmazeLogger.LogClick(MemberActions.Clear, ScreenName.ResearchTools);
				// History is deleted on the server only if the user confirms.
				if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(66, Resx.AppResources.CONFIRM_DELETION), Resx.AppResources.Amaze, Resx.AppResources.Yes, Resx.AppResources.Cancel))
				{
					await ClearSearchHistory();
				}
			});
		}

		public void OnAppearing()
		{
			// Loads only while the list is empty, so returning to the screen with history present
			// does not refetch; the task is not awaited.
			if(History.Count == 0)
			{
				_ = PopulateData();
			}
		}

		async Task PopulateData()
		{
			// Item1 holds the data and Item2 the success flag; on failure History keeps its
			// current contents.
			var result = await ApiManager.InvokeCacheFirst($"{Constants.BASE_URL}{SearchHistoryEndpoint}", Utils.ApiType.Get, typeof(ObservableCollection<SearchHistory>), null, true, true, null, this);
			if (result.Item2)
			{
				History = result.Item1 as ObservableCollection<SearchHistory>;
			}
		}

		async Task ClearSearchHistory()
		{
			var result =  await ApiManager.Invoke($"{Constants.BASE_URL}{SearchHistoryEndpoint}", Utils.ApiType.Delete, typeof(ObservableCollection<SearchHistory>), null, true);
			// Clears the same collection in place, then raises History and IsHistoryAvailable so
			// bindings of the derived flag update too.
			if (result.Item2 && History != null)
			{
				History.Clear();
				RaiseHistoryChanged();
			}
		}

		string GetSearchDescriptionText()
		{
			// With category 2 and subcategory 1 this yields "<disc> with '<subcategory 1>'
			// category of '<category 2>'."; with subcategory 0 only the category is named. Every
			// variant starts with RESEARCH_TOOL_DISC, which OnHistoryItemClicked uses to recognise
			// query entries.
			if(SelectedEngineChildIndex > 0 && SelectedEngineIndex > 0)
			{
				return $"{ Resx.AppResources.RESEARCH_TOOL_DISC} with '{SelectedEnginesChild[SelectedEngineChildIndex]}' category of '{Engines[SelectedEngineIndex]}'.";
			} else if (SelectedEngineIndex > 0) 
			{
				return $"{ Resx.AppResources.RESEARCH_TOOL_DISC} with category of '{Engines[SelectedEngineIndex]}'.";
			} else
			{
				return $"{Resx.AppResources.RESEARCH_TOOL_DISC}";
			}
		}

		public void AddHistory(GoogleSearchResponse googleSearchResponse)
		{
			// Records the query and picker state at the moment results arrive, not a clicked
			// result; a null user id is stored as 0.
			var searchHistory = new SearchHistory()
			{
				id = null,
				userProfileId = DataHolder.Instance.User.id ?? 0,
				searchUrl = Resx.AppResources.AmazeSearch,
				searchTitle = Query,
				searchDescription = GetSearchDescriptionText(),
				searchEngineSubCategory = SelectedEnginesChild[SelectedEngineChildIndex],
				searchDate = DateTime.UtcNow,
				searchEngine = Engines[SelectedEngineIndex],
			};
			AddSearchHistory(searchHistory);
		}

		public async Task AddSearchHistory(SearchHistory searchHistory)
		{
			var body = JsonConvert.SerializeObject(searchHistory);
			// On success the server's returned record is preferred; if the response has no body,
			// the local object (id null) is inserted instead. Inserting at 0 keeps newest-first
			// order, matching the History setter's sort. On failure nothing is added locally.
			var response = await ApiManager.Invoke($"{Constants.BASE_URL}{SearchHistoryEndpoint}", Utils.ApiType.Post, typeof(SearchHistory), body, false, true);
			if (response.Item2)
			{
				if (response.Item1 != null)
				{
					var searchHistoryResult = (SearchHistory)response.Item1;
					History.Insert(0, searchHistoryResult);
					RaiseHistoryChanged();
				} else
				{
					History.Insert(0, searchHistory);
					RaiseHistoryChanged();
				}
			}
		}

		async Task MakeSearch(string query, bool isFromSearch = true)
		{
			IsBusy = true;
			// Row is the category, column the subcategory; with nothing chosen both are 0, so
			// entry [0,0] is used.
			var searchEngineId = Constants.GOOGLE_ENGINES[SelectedEngineIndex, SelectedEngineChildIndex];
			// The query is URL-escaped, and a null query becomes an empty q.
			var url = Constants.Server("https://www.googleapis.com/customsearch/v1?key=") + Constants.GOOGLE_API_KEY + "&cx=" + searchEngineId + "&q=" + Uri.EscapeDataString(query ?? "");
			var client = new HttpClient();
			HttpResponseMessage response;
			try
			{
				response = await client.GetAsync(url);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				ShowMessage(StringResources.GetFormattedMsg(5, Resx.AppResources.ERROR_OCCURRED));
				IsBusy = false;
				return;
			}
			if (response.IsSuccessStatusCode)
			{
				try
				{
					var content = await response.Content.ReadAsStringAsync();
					// Rewrites the two colon-prefixed metatag keys to plain names before
					// deserialization.
					content = content.Replace("cdc:last_updated", "last_updated").Replace("article:published_time", "published_time");
					Console.WriteLine(content);
					GoogleSearchResponse items = JsonConvert.DeserializeObject<GoogleSearchResponse>(content);
					var items1 = items.items;
					// A history re-run fills HistoryResults and records nothing; a fresh search
					// fills Results and adds a query entry to history.
					if (!isFromSearch)
					{
						HistoryResults = items1;
					}
					else
					{
						Results = items1;
						AddHistory(items);
					}

					// Missing or empty items show the no-result message; the
					// Results/HistoryResults setters have already set their availability flags to
					// false.
					if (items1 == null || items1.Count <= 0)
					{
						ShowMessage(StringResources.GetFormattedMsg(137, Resx.AppResources.NO_RESULT_FOUND));
					}
				}
				catch (Exception e)
				{
					Console.Write(e.Message);
				}
			}
			else
			{
				Console.WriteLine(await response.Content.ReadAsStringAsync());
				ShowMessage(StringResources.GetFormattedMsg(5, Resx.AppResources.ERROR_OCCURRED));
			}
			// Reached on both the success path and the HTTP error path.
			IsBusy = false;
		}

		int _selectedEngineIndex;
		public int SelectedEngineIndex
		{
			get { return _selectedEngineIndex; }
			// On a category change the child picker is reset: the index goes to -1, ItemsSource is
			// cleared and reassigned so the picker rebinds to the new list, then the index returns
			// to the placeholder at 0. Skipped when the page or picker is absent.
			set { _selectedEngineIndex = value; RaisePropertyChanged(() => SelectedEngineIndex);
				if (researchToolsPage != null && researchToolsPage.GetEnginesChildPicker() != null)
				{
					SelectedEngineChildIndex = -1;
					researchToolsPage.GetEnginesChildPicker().ItemsSource = null;
					researchToolsPage.GetEnginesChildPicker().ItemsSource = SelectedEnginesChild;
					SelectedEngineChildIndex = 0;
				}
			}
		}

		public string[] Engines
		{
			get { return _engines; }
			set { _engines = value; RaisePropertyChanged(() => Engines); }
		}

		int _selectedEngineChildIndex;
		public int SelectedEngineChildIndex
		{
			get { 
				// The stored value can be -1 (from the reset above or a failed FindIndex), but
				// reads clamp it to 0, so indexing SelectedEnginesChild and GOOGLE_ENGINES through
				// this getter never uses -1.
				if(_selectedEngineChildIndex < 0)
				{
					return 0;
				}
				return _selectedEngineChildIndex;
			}
			set { 
				_selectedEngineChildIndex = value; 
				RaisePropertyChanged(() => SelectedEngineChildIndex);
				// On Android the clamped index is pushed back onto the picker and its change event
				// fired, so a stored -1 shows the placeholder.
				if(Device.RuntimePlatform == Device.Android)
				{
					if (SelectedEngineChildIndex >= 0)
					{
						researchToolsPage.GetEnginesChildPicker().SelectedIndex = SelectedEngineChildIndex;
						researchToolsPage.GetEnginesChildPicker().FireSelectedIndexChanged();
					}
				}
			}
		}

		public string[] SelectedEnginesChild
		{
			get
			{
				switch (SelectedEngineIndex)
				{
					case 0: return _selectedEnginesChildNone;
					case 1: return _selectedEnginesChildA;
					case 2: return _selectedEnginesChildB;
					case 3: return _selectedEnginesChildC;
					// Any other index, including -1 stored from an unmatched OnEngineSelected,
					// falls back to list A.
					default: return _selectedEnginesChildA;
				}
			}
		}

		void InitActionBar()
		{
			LeftViewImage = "ic_back.png";
			ShowLeftView = true;
			LeftMenuItemCommand = new RelayCommand(() => { OnBackPressed(); });
		}

		public void OnEngineSelected(object sender, string e)
		{
			// Maps the picker's text back to an index by string equality; text not in Engines
			// gives -1.
			var newIndex = Array.FindIndex(Engines, item => item == e);
			SelectedEngineIndex = newIndex;
		}

		public void OnEngineChildSelected(object sender, string e)
		{
			// An unmatched text stores -1, which the getter reads as 0.
			var newIndex = Array.FindIndex(SelectedEnginesChild, item => item == e);
			SelectedEngineChildIndex = newIndex;
		}

		int _selectedCategory;
		/// <summary>
		/// 0 is the Search tab and 1 the History tab; the styling getters below are computed from
		/// this value, so each is raised here.
		/// </summary>
		public int SelectedCategory { 
			get {  return _selectedCategory; } 
			set { 
				_selectedCategory = value;

				RaisePropertyChanged(() => SearchBackgroundColor);
				RaisePropertyChanged(() => SearchTextColor);
				RaisePropertyChanged(() => SearchLineColor);
				RaisePropertyChanged(() => SearchShadow);
				RaisePropertyChanged(() => SearchLineHeight);

				RaisePropertyChanged(() => HistoryBackgroundColor);
				RaisePropertyChanged(() => HistoryTextColor);
				RaisePropertyChanged(() => HistoryLineColor);
				RaisePropertyChanged(() => HistoryShadow);
				RaisePropertyChanged(() => HistoryLineHeight);
				SearchMode = value == 0;
			} 
		}

		/// <summary>
		/// The active tab's underline is 4 high, the other 1.
		/// </summary>
		public float SearchLineHeight { get { return SelectedCategory == 0 ? 4 : 1; } }
		public float HistoryLineHeight { get { return SelectedCategory == 1 ? 4 : 1; } }

		public Color SearchBackgroundColor { get { return SelectedCategory == 0 ? Color.White : Colors.PrimaryGrayColor; } }
		public Color HistoryBackgroundColor { get { return SelectedCategory == 1 ? Color.White : Colors.PrimaryGrayColor; } }

		public Color SearchTextColor { get { return SelectedCategory == 0 ? Colors.BarTextColor : Colors.TextColor; } }
		public Color SearchLineColor { get { return SelectedCategory == 0 ? Colors.BarTextColor : Colors.PrimaryGrayColor; } }

		public Color HistoryTextColor { get { return SelectedCategory == 1 ? Colors.BarTextColor : Colors.TextColor; } }
		public Color HistoryLineColor { get { return SelectedCategory == 1 ? Colors.BarTextColor : Colors.PrimaryGrayColor; } }

		public bool SearchShadow { get { return SelectedCategory == 0 ? true : false; } }
		public bool HistoryShadow { get { return SelectedCategory == 1 ? true : false; } }

		bool _resultsAvailable;
		public bool ResultsAvailable { get { return _resultsAvailable; } set { _resultsAvailable = value; RaisePropertyChanged(() => ResultsAvailable); } }
		List<Item> _results { get; set; }
		/// <summary>
		/// ResultsAvailable is derived here: null or an empty list makes it false, which
		/// OnBackPressed reads.
		/// </summary>
		public List<Item> Results { get { return _results; } set { _results = value; ResultsAvailable = value != null && value.Count > 0; RaisePropertyChanged(() => Results);} }

		bool _historyResultsAvailable;
		public bool HistoryResultsAvailable { get { return _historyResultsAvailable; } set { _historyResultsAvailable = value; RaisePropertyChanged(() => HistoryResultsAvailable); } }
		List<Item> _historyResults { get; set; }
		public List<Item> HistoryResults { get { return _historyResults; } set { _historyResults = value; HistoryResultsAvailable = value != null && value.Count > 0;  RaisePropertyChanged(() => HistoryResults); } }

		/// <summary>
		/// A null value clears the current collection in place without raising History; otherwise a
		/// new collection sorted newest-first by searchDate replaces it, e.g. entries from day 1
		/// and day 3 end up day 3 first.
		/// </summary>
		public ObservableCollection<SearchHistory> History { get { return _history; } set { if (value == null) { _history.Clear(); return; } _history = new ObservableCollection<SearchHistory>(value.OrderByDescending(x => x.searchDate)); RaiseHistoryChanged(); } }

		void RaiseHistoryChanged()
		{
			RaisePropertyChanged(() => History);
			RaisePropertyChanged(() => IsHistoryAvailable);
		}

		public bool IsHistoryAvailable { get { return History != null && History.Count > 0; } }

		private bool VerifyInputs()
		{
			// Only null or empty is rejected; a whitespace-only query passes.
			if (String.IsNullOrEmpty(Query))
			{
				ShowMessage(StringResources.GetFormattedMsg(90, Resx.AppResources.ENTER_SEARCH_TERM));
				return false;
			}
			return true;
		}

		public void OnSearchItemClicked(Item item, bool isFromSearch = true)
		{
			AmazeLogger.LogClick(MemberActions.SearchResultItem, ScreenName.ResearchTools);
			// The link is set on the shared WebViewModel from the container before navigating, so
			// the web page opens it.
			SimpleIoc.Default.GetInstance<WebViewModel>().Url = item.link;

			// Only clicks on fresh search results are recorded, as link entries that later open
			// their URL directly.
			if (isFromSearch)
			{
				var history = new SearchHistory()
				{
					id = null,
					userProfileId = DataHolder.Instance.User.id ?? 0,
					searchUrl = item.link,
					searchTitle = item.title,
					searchDescription = item.snippet,
					searchDate = DateTime.UtcNow,
					searchEngine = Engines[SelectedEngineIndex],
					searchEngineSubCategory = SelectedEnginesChild[SelectedEngineChildIndex],
				};
				AddSearchHistory(history);
			}
			_navigationService.GoTo(typeof(Views.General.WebPage), false);
		}

		public void OnHistoryItemClicked(SearchHistory item)
		{
			AmazeLogger.LogClick(MemberActions.HistoryItem, ScreenName.ResearchTools);
			if (Connectivity.NetworkAccess == NetworkAccess.None)
			{
				UserDialogs.Instance.Alert($"{StringResources.GetFormattedMsg(155, Resx.AppResources.NoInternetError)}", Resx.AppResources.Amaze, Resx.AppResources.Okay);
				return;
			}
			// Entries whose description contains RESEARCH_TOOL_DISC were written by AddHistory, so
			// their title is re-run as a search into HistoryResults; any other entry opens its
			// saved URL.
			if (item.searchDescription.Contains(Resx.AppResources.RESEARCH_TOOL_DISC))
			{
				HistoryQuery = item.searchTitle;
				MakeSearch(HistoryQuery, false);
				return;
			}
			SimpleIoc.Default.GetInstance<WebViewModel>().Url = item.searchUrl;
			_navigationService.GoTo(typeof(Views.General.WebPage), false);
		}

		public void OnBackPressed()
		{
			AmazeLogger.LogClick(MemberActions.Back, ScreenName.ResearchTools);

			// Back is layered: on the Search tab it first clears results, then leaves the screen;
			// on the History tab it first clears history results, then switches to the Search tab
			// instead of leaving.
			if (SearchMode)
			{
				if (ResultsAvailable)
				{
					Results = null;
				}
				else
				{
					_navigationService.GoBack(false);
				}
			} else
			{
				if (HistoryResultsAvailable)
				{
					HistoryResults = null;
				}
				else
				{
					SelectedCategory = 0;
				}
			}
				
		}

	}
}
