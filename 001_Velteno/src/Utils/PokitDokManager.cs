/*
 * Loads insurance eligibility for the signed-in user or a selected family member through one
 * shared singleton. LoadEligibilityData picks the person by tab index and serves a cached
 * eligibility response when one exists. Otherwise it checks the person's insurance fields, fetches
 * their providers, builds a request from the member, a provider and a trading partner, posts it
 * with a client-credentials bearer token, and turns the reply into data or an alert. The chosen
 * person, tab, navigation service and providers stay in instance fields between calls, so
 * ResetProvider and ShowMyProviderPage act on whatever the last load selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using IdentityModel.Client;
using MonkeyCache.FileStore;
using Velteno.Models.Appointments;
using Velteno.Models.PokitDok;
using Velteno.Models.Providers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.ViewModels;
using Velteno.Views.Providers;
using Newtonsoft.Json;
using pokitdokcsharp;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class PokitDokManager
    {
        public enum InsuranceStatement { Medical, Dental, Pharmacy }

        private INavigationService _navigationService;

        /// <summary>
        /// Tab index of the last load: 0 means the signed-in user, and any other value indexes
        /// DataHolder.Instance.FamilyMembers.
        /// </summary>
        private int SelectedTab;
        private Models.FamilyMembers.FamilyMemberResponse User;

        /// <summary>
        /// Filled by LoadUserProvider; GetPokitDokData takes its provider NPI from
        /// _insuranceProvider first, then _primaryProvider.
        /// </summary>
        private GetProvidersModel _primaryProvider, _insuranceProvider;
        
        /// <summary>
        /// Set while LoadEligibilityData runs, so a call made in the meantime returns (null, false)
        /// instead of starting a second load; volatile so reads see writes made on other threads.
        /// </summary>
        private volatile bool _flag;
        
        /// <summary>
        /// Bearer token written by CheckAccessToken just before each eligibility POST.
        /// </summary>
        private string AccessToken;
        
        #region Singleton Properties
        /// <summary>
        /// Created once by the static initializer; the private constructor leaves Instance as the
        /// only way to reach it.
        /// </summary>
        static readonly PokitDokManager instance = new PokitDokManager();

        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so the
        /// instance is created when the type is first used.
        /// </summary>
        static PokitDokManager() { }

        private PokitDokManager() { }

        public static PokitDokManager Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion
        
        /// <summary>
        /// Nothing is checked or cached here: each call requests a new OAuth2 client-credentials
        /// token from CHC.CHC_Auth_Url and stores whatever AccessToken the response carries.
        /// </summary>
        private async Task CheckAccessToken()
        {
            var client = new HttpClient();
            var request = new ClientCredentialsTokenRequest()
            {
                Address = CHC.CHC_Auth_Url,
                ClientId = CHC.CHC_Client_Id,
                ClientSecret = CHC.CHC_Client_Secret,
                GrantType = "client_credentials"
            };
            var response = await client.RequestClientCredentialsTokenAsync(request);
            AccessToken = response.AccessToken;
        }

        /// <summary>
        /// Loads the trading partner list cache-first into DataHolder; when the call reports
        /// failure (Item2 false), the held list is left unchanged and false is returned.
        /// </summary>
        public async Task<bool> LoadTradingPartners()
        {
            var result = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/values/tradingpartners", ApiType.Get, typeof(List<TradingPartner>));
            
            if (result.Item2)
            {
                DataHolder.Instance.TradingPartners = (List<TradingPartner>)result.Item1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns (data, true) on success, where data comes from a fresh network load or is
        /// rebuilt from the cached response body. Returns (null, false) when the dashboard action
        /// is off, a load is already running, insurance fields are missing, or an exception is
        /// thrown. On the network path, success is true even when processing yields null data, so
        /// callers must check data as well.
        /// </summary>
        public async Task<(object data, bool success)> LoadEligibilityData(int selectedTab, INavigationService navigationService, VeltenoViewModelBase viewModel = null)
        {
            if (!DataHolder.Instance.amazeActions.InsuranceDashboard)
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.InsuranceDashboard)), AppResources.Amaze, AppResources.Okay);
                return (null, false);
            }

            // _flag is tested and set before the first await, and each exit below clears it again.
            if (_flag) return (null, false);

            SelectedTab = selectedTab;
            _navigationService = navigationService;
            _flag = true;

            try
            {
                // Tab 0 selects the signed-in user and tab n selects FamilyMembers[n]; an
                // out-of-range tab throws and lands in the catch.
                User = SelectedTab == 0 ? DataHolder.Instance.User : DataHolder.Instance.FamilyMembers[SelectedTab];

                // A non-empty cached eligibility body for this person's id skips the network
                // entirely.
                if (!IsSelectedUserDataLoaded())
                {
                    // ValidateUserAsync alerts about the first missing insurance field and returns
                    // false.
                    if (await ValidateUserAsync())
                    {
                        // The busy state is set through the main-thread dispatcher because
                        // view-model properties drive bindings.
                        Device.BeginInvokeOnMainThread(() => { if (viewModel != null) viewModel.IsBusy = true; });
                        var result = await LoadUserDataFromPokitdok();
                        Device.BeginInvokeOnMainThread(() => { if (viewModel != null) viewModel.IsBusy = false; });
                        _flag = false;
                        return (result, true);
                    }
                    _flag = false;
                    return (null, false);
                }

                // Cached path: the body that GetPokitDokData stored under the same key is
                // deserialized, and only its data member is returned.
                var response = JsonConvert.DeserializeObject<EligibilityResponse>(Barrel.Current.Get<string>(ApiManager.GetCacheKey(CHC.CHC_Eligibility_Url, User.id.ToString())));
                _flag = false;
                return (new EligibilityData { data = response.data }, true);

            }
            catch (Exception ex)
            {
                // Any exception clears the busy indicator and shows the generic error alert
                // without awaiting it.
                Device.BeginInvokeOnMainThread(()=> {
                    if (viewModel != null)
                        viewModel.IsBusy = false;
                    ShowMessageAsync(AppResources.UnexpectedErrorTryAgainOrConactAmaze);
                });
                _flag = false;
                return (null, false);
            }
        }

        /// <summary>
        /// Validates the person again, then fetches providers and eligibility. When the result or
        /// its data is null, it posts to the sendmail endpoint with the person's id and the runtime
        /// platform in the path. If validation fails, it returns null without any request.
        /// </summary>
        private async Task<EligibilityData> LoadUserDataFromPokitdok()
        {

            if (await ValidateUserAsync())
            {
                var result = await LoadUserProvider();

                if (result == null || result.data == null)
                    await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/values/sendmail/Insurance Error PT{User.id}/Insurance Loading Failed for PT{User.id} on {Device.RuntimePlatform} app/", ApiType.Post, typeof(string));
                
                return result;

            }
            _flag = false;
            return null;
        }


        /// <summary>
        /// Checks the member id first, then company name and id; only the first missing field is
        /// reported, with code 77 or 78.
        /// </summary>
        private async Task<bool> ValidateUserAsync()
            {

            if (string.IsNullOrEmpty(User.UserInsurancePlanId))
            {
                await ShowMissingParamAsync(77, AppResources.InsuranceMemberIdMissingMsg);
            }
            else if (string.IsNullOrEmpty(User.UserInsuranceCompanyName) || string.IsNullOrEmpty(User.UserInsuranceCompanyId))
            {
                await ShowMissingParamAsync(78, AppResources.InsuranceCompanyMissingMsg);
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears both chosen providers only when tab matches the last loaded tab, so a later load
        /// whose provider list fails or comes back empty does not reuse them.
        /// </summary>
        public void ResetProvider(int tab)
        {
            if (SelectedTab == tab)
            {
                _primaryProvider = null;
                _insuranceProvider = null;
            }
        }

        public async Task ShowMissingParamAsync(int number, string msg)
        {
            await ShowMessageAsync(StringResources.GetFormattedMsg(number, msg));
        }

        /// <summary>
        /// True only when the eligibility cache entry for this person's id holds a non-empty
        /// string; GetPokitDokData writes these entries with a one-day lifetime.
        /// </summary>
        private bool IsSelectedUserDataLoaded()
        {
            if (!string.IsNullOrEmpty(Barrel.Current.Get<string>(ApiManager.GetCacheKey(CHC.CHC_Eligibility_Url, User.id.ToString()))))
                
                return true;
            return false;
        }

        
        /// <summary>
        /// Fetches the person's providers, using id -1 when User.id is null, and picks the first
        /// flagged insurance provider and the first primary one. For tab 0 it also publishes the
        /// whole list to DataHolder.Providers. It goes on to LoadInsuranceData even when the
        /// provider call fails, in which case earlier selections stay in the fields.
        /// </summary>
        private async Task<EligibilityData> LoadUserProvider()
        {

            var result = await ApiManager.Invoke(URLManager.GetProvidersUrl(User.id ?? -1), ApiType.Get, typeof(List<GetProvidersModel>));

            if (result.Item2)
            {
                var listProvider = (List<GetProvidersModel>)result.Item1 ?? new List<GetProvidersModel>();
                
                if (listProvider != null && listProvider.Count > 0)
                {
                    _insuranceProvider = listProvider.FirstOrDefault(p => p != null && p.isInsuranceProvider == true);
                    _primaryProvider = listProvider.FirstOrDefault(p => p != null && p.isPrimaryBool);

                    if (SelectedTab == 0)
                        DataHolder.Instance.Providers = new ObservableCollection<GetProvidersModel>(listProvider);
                }


            }
            return await LoadInsuranceData();
        }
        /// <summary>
        /// Configures the shared MyProvidersViewModel from the IoC container for the last loaded
        /// person and tab, then navigates. It needs a prior LoadEligibilityData call so that
        /// _navigationService and User are set.
        /// </summary>
        public void ShowMyProviderPage()
        {            
            var providerVM = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
            providerVM.ShowLeftView = true;
            providerVM.FindProviderExpand = false;
            providerVM.User = User;
            providerVM.FromAppointmentScreen = 0;
            providerVM.SelectedTab = SelectedTab;
            _navigationService.GoTo(typeof(MyProvidersPage), false);
        }

        /// <summary>
        /// Runs GetPokitDokData on a pool thread, then passes its result to ProcessInsuranceData on
        /// the main thread because that step can show alerts. The TaskCompletionSource carries the
        /// value or the exception back to the awaiting caller.
        /// </summary>
        private async Task<EligibilityData> LoadInsuranceData()
        {
            var completion = new TaskCompletionSource<EligibilityData>();
            await Task.Run(() =>
            {
                return GetPokitDokData();
            }).ContinueWith((input) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        // input.Result rethrows any failure of GetPokitDokData as an
                        // AggregateException, which the catch hands to the completion.
                        completion.SetResult(ProcessInsuranceData(input.Result));
                    }
                    catch (Exception ex)
                    {
                        completion.SetException(ex);
                    }
                });

            });
            return await completion.Task;
        }

        /// <summary>
        /// Returns data only when it has data and neither a rejection nor an error; every other
        /// case shows an alert and returns null. A rejection is checked before an error. For
        /// example, an invalid request whose last rejection has reason R and follow-up F shows the
        /// error-details text, then R, then the follow-up text, then F.
        /// </summary>
        private EligibilityData ProcessInsuranceData(EligibilityData data)
        {
            if (data.data != null && data.error == null && data.rejected == null)
            {
                return data;
            }
            else if (data.rejected != null)
            {
                if (!data.rejected.valid_request)
                {
                    // Uses the last entry of the subscriber's rejection list. A rejection marked
                    // as a valid request, or one with no reason, falls back to the generic code-74
                    // text.
                    if (data.rejected.subscriber.rejections != null && !string.IsNullOrEmpty(data.rejected.subscriber.rejections[data.rejected.subscriber.rejections.Count - 1].reject_reason))
                    {
                        var rejReason = data.rejected.subscriber.rejections[data.rejected.subscriber.rejections.Count - 1].reject_reason;
                        var followUpAction = data.rejected.subscriber.rejections[data.rejected.subscriber.rejections.Count - 1].follow_up_action;
                        ShowMessageAsync(StringResources.GetFormattedMsg(75, AppResources.SorryAnErrorHasOccurredErrorDetails + " " + rejReason+ ", " + AppResources.PleaseSeeFollowUpActions + " " + followUpAction));
                    }
                    else
                    {
                        ShowMessageAsync(StringResources.GetFormattedMsg(74, AppResources.INSURANCE_POKITDOK_RETURN_0));
                    }
                }
                else
                {
                    ShowMessageAsync(StringResources.GetFormattedMsg(74, AppResources.INSURANCE_POKITDOK_RETURN_0));
                }
            }
            else if (data.error != null)
            {
                if (data.error.errors != null && data.error.errors.query != null)
                {
                    ShowMessageAsync(StringResources.GetFormattedMsg(76, data.error.errors.query));
                }
                else
                {
                    ShowMessageAsync(StringResources.GetFormattedMsg(74, AppResources.INSURANCE_POKITDOK_RETURN_0));
                }
            }
            else
            {
                ShowMessageAsync(StringResources.GetFormattedMsg(74, AppResources.INSURANCE_POKITDOK_RETURN_0));
            }
            return null;
        }

        /// <summary>
        /// Member birth date for the request, or "n/a" when unknown; 5 March 1990 becomes
        /// 1990-03-05.
        /// </summary>
        public string DoBStringDash => User.dateOfBirth == null ? "n/a" : User.dateOfBirth?.ToString("yyyy-MM-dd"); //'yyyy-MM-dd

        /// <summary>
        /// Maps the insurance company's trading partner id to its chcPayerId, loading the partner
        /// list first when DataHolder holds none. Null or empty input is returned as is. When no
        /// partner matches, FirstOrDefault yields null, the member access throws, and the catch
        /// returns an empty string.
        /// </summary>
        private async Task<string> GetChcIdForTP(string TpId)
        {
            if (string.IsNullOrEmpty(TpId)) return TpId;
            
            if (DataHolder.Instance.TradingPartners.Count == 0)
            {
                var result = await ApiManager.Invoke(Constants.BASE_URL + "/mazapi/v1/values/tradingpartners", ApiType.Get, typeof(List<TradingPartner>));

                if (result.Item2)
                    DataHolder.Instance.TradingPartners = (List<TradingPartner>)result.Item1;
            }

            try
            {
                return DataHolder.Instance.TradingPartners
                    .FirstOrDefault(tp => tp.pokitdokTPID == TpId)
                    .chcPayerId;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the request body from the member's id, birth date and names, a provider block,
        /// and the mapped trading partner id. The provider block comes from the insurance provider,
        /// else the primary provider, else Constants.DEFAULT_NPI. POKITDOK.ValidateResponse sorts
        /// the reply: 0 fills data and caches the raw body for one day, 1 fills rejected, and 2
        /// fills error. Any other code, or any exception, leaves all three null, and
        /// ProcessInsuranceData reports that case with the generic message.
        /// </summary>
        private async Task<EligibilityData> GetPokitDokData()
        {
            var _dicValues = new Dictionary<string, object>();
            Dictionary<string, object> _provider;
            if (_insuranceProvider != null && !string.IsNullOrEmpty(_insuranceProvider.npi))
            {
                _provider = new Dictionary<string, object>()
                {
                    { "npi", _insuranceProvider.npi}
                };
                // An individual provider sends first and last name; a provider with an
                // organization sends a fixed organization name instead.
                if (_insuranceProvider.organization == null)
                {
                    _provider.Add("first_name", _insuranceProvider.firstName);
                    _provider.Add("last_name", _insuranceProvider.lastName);
                }
                else
                {
                    _provider.Add("organization_name", "PokitDok");
                }
            }
            else if (_primaryProvider != null && !string.IsNullOrEmpty(_primaryProvider.npi))
            {
                _provider = new Dictionary<string, object>()
                {
                    { "npi", _primaryProvider.npi}
                };
                if (_primaryProvider.organization == null)
                {
                    _provider.Add("first_name", _primaryProvider.firstName);
                    _provider.Add("last_name", _primaryProvider.lastName);
                }
                else
                {
                    _provider.Add("organization_name", "PokitDok");
                }
            }
            else
            {
                _provider = new Dictionary<string, object>()
                {
                    { "npi", Constants.DEFAULT_NPI},
                    { "organization_name", "PokitDok" }
                };
            }
            
            _dicValues.Add("member", new Dictionary<string, object>
            {
                { "id", User.UserInsurancePlanId },
                { "birth_date", DoBStringDash},
                { "first_name", User.firstName },
                { "last_name", User.lastName }
            });
            _dicValues.Add("provider", _provider);

            // Waits synchronously for the payer id; this method runs on the pool thread started by
            // LoadInsuranceData.
            _dicValues.Add("trading_partner_id", GetChcIdForTP(User.UserInsuranceCompanyId).Result);

            var result = new EligibilityData { data = null, rejected = null, error = null };
            try
            {
                // A new token is requested before every POST.
                await CheckAccessToken();

                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.SetBearerToken(AccessToken);

                var request = new StringContent(JsonConvert.SerializeObject(_dicValues), Encoding.UTF8, "application/json");
                // Replaces the content type that StringContent sets, which includes a charset,
                // with the bare media type.
                request.Headers.Remove("Content-Type");
                request.Headers.Add("Content-Type", "application/json");
                var response = await client.PostAsync(CHC.CHC_Eligibility_Url, request);
                
                var responseData = new ResponseData
                {
                    body = await response.Content.ReadAsStringAsync()
                };
                
                var validateResponse = POKITDOK.ValidateResponse(responseData);

                switch (validateResponse)
                {
                    case 0:
                        {
                            var resTemp = JsonConvert.DeserializeObject<EligibilityResponse>(responseData.body);
                            result.data = resTemp.data;
                            // Uses the same key that IsSelectedUserDataLoaded and
                            // LoadEligibilityData read, so the next load for this person takes the
                            // cached path.
                            Barrel.Current.Add(ApiManager.GetCacheKey(CHC.CHC_Eligibility_Url, User.id.ToString()), responseData.body, TimeSpan.FromDays(1));
                        }
                        break;
                     case 1:
                        {
                            var resTemp = JsonConvert.DeserializeObject<EligibilityResponseRejected>(responseData.body);
                            result.rejected = resTemp.data;
                        }
                        break;
                    case 2:
                        {
                            var resTemp = JsonConvert.DeserializeObject<EligibilityErrorResponse>(responseData.body);
                            result.error = resTemp.data;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {

            }
            return result;
        }


        /// <summary>
        /// Shows a one-button alert with the app title. ProcessInsuranceData calls it without
        /// awaiting, so those callers continue before the user dismisses it.
        /// </summary>
        protected async Task ShowMessageAsync(string message)
        {

            await UserDialogs.Instance.AlertAsync(message, AppResources.Amaze, AppResources.Okay);
        }

    }

    public class StringResources {
    
        public const int SOMETHING_WENT_WRONG = 3;

        /// <summary>
        /// Ignores number and returns msg unchanged, substituting the generic error text when msg
        /// is null or empty.
        /// </summary>
        public static string GetFormattedMsg(int number, string msg)
        {
            if(string.IsNullOrEmpty(msg))
            {
                return AppResources.UnexpectedErrorTryAgainOrConactAmaze;
            }

            return msg;
        }

        /// <summary>
        /// Replaces each occurrence of ACTION in the action-message template with the given action
        /// name.
        /// </summary>
        public static string GetActionMessage(string action)
        {
            return AppResources.AMAZE_ACTION_MSG.Replace("ACTION", action);
        }
    }

}
