/*
 * Central HTTP layer for the app: Invoke shows a busy indicator, sends the request with the app's
 * shared HttpClient, and turns the body into a requested type returned with a success flag. An
 * unauthorized reply, or a first 500, calls RefreshAuthToken and then retries once.
 * RefreshAuthToken lets only one refresh run at a time, using static flags guarded by a lock. GET
 * bodies are stored in the MonkeyCache Barrel for one day under a key built from URL and payload,
 * which InvokeCacheFirst and IsRecentlyCached read back. The other methods use Invoke or the
 * shared client to register the device for notifications, fetch call tokens and form
 * configurations, and fill lookup lists held in DataHolder.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using IdentityModel.Client;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Views;
using MonkeyCache.FileStore;
using Newtonsoft.Json;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using Plugin.LatestVersion;
using SlideOverKit;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.Utils
{
    /// <summary> ApiManager class</summary>
    public class ApiManager
    {
        /// <summary> Padlock for Auth execution</summary>
        private static readonly object _authPadlock = new object();

        /// <summary> Padlock for Auth execution</summary>
        private static volatile bool _authExecution = false;

        /// <summary> Padlock for Auth response</summary>
        private static volatile bool _authResponse = false;

        /// <summary> Padlock for the session expired alert</summary>
        private static readonly object _showingAuthErrorLock = new object();

        /// <summary> Flag set while the session expired alert is displayed</summary>
        private static volatile bool _showingAuthError = false;

        /// <summary>
        /// Method for validating the given Auth Token
        /// </summary>
        /// <returns>true if token is valid or successfully renewed</returns>
        public static async Task<bool> ValidateAuthToken()
        {
            // Fast path: if the stored access token passes ValidateJwtAuthToken, no network call
            // is made.
            if ((Application.Current as App).GetAuthorizationToken()
                .ValidateJwtAuthToken())
                return true;
            // Otherwise a refresh is attempted with showError false, so a plain validity check
            // never raises the session-expired alert; the refresh result becomes the result of the
            // check.
            var authResponse = await RefreshAuthToken(false);
            return authResponse;
        }

        /// <summary>
        /// Asynchronously refreshes Auth Token using Refresh Token
        /// </summary>
        /// <param name="showError">flag to show default session expired alert</param>
        /// <returns>true in case of token refresh; false otherwise</returns>
        public static async Task<bool> RefreshAuthToken(bool showError)
        {
            // Only one refresh runs at a time. The first caller claims _authExecution under
            // _authPadlock and does the work. A caller arriving meanwhile waits and reuses the
            // outcome left in _authResponse, so no second request goes out with the same refresh
            // token.
            bool waitForRunningRefresh = false;

            // The test and set must be atomic: without the lock, two callers could both see false
            // and both start a refresh.
            lock (_authPadlock)
            {
                if (_authExecution)
                {
                    waitForRunningRefresh = true;
                }
                else
                {
                    _authExecution = true;
                }
            }

            if (waitForRunningRefresh)
            {
                // Polls every 50 ms until the running refresh clears the flag. Every exit path
                // below writes _authResponse before clearing _authExecution inside the lock, so
                // after the loop the value read is the finished result.
                while (_authExecution)
                {
                    await Task.Delay(50);
                }
                // Each waiter reports failure with its own showError; OnUnauthorizedError
                // collapses concurrent alerts into one.
                if (!_authResponse)
                    OnUnauthorizedError(showError);
                return _authResponse;
            }

            HttpClient client = null;
            DiscoveryDocumentResponse disco = null;

            
            try
            {
                // A new HttpClient is used for discovery and the token request rather than the
                // shared app client, whose bearer token is the one being replaced.
                client = new HttpClient();
                // Discovery reads the identity server metadata at Constants.BASE_AUTH; the token
                // endpoint used below comes from it. An exception leaves disco null, which is
                // handled like an error response.
                disco = await client.GetDiscoveryDocumentAsync(Constants.BASE_AUTH);
            }
            catch (Exception e)
            {
                // ignore
            }
            
            // Every failure path clears _authExecution; leaving it set would keep the waiters
            // above polling forever.
            if (disco == null || disco.IsError)
            {
                lock (_authPadlock)
                {
                    _authResponse = false;
                    _authExecution = false;
                    OnUnauthorizedError(showError);
                }

                return _authResponse;
            }

            try
            {
                // Refresh-token grant sent to the discovered token endpoint with the stored
                // refresh token and the client id and secret.
                var response = await client.RequestRefreshTokenAsync(new RefreshTokenRequest
                {
                    Address = disco.TokenEndpoint,
                    RefreshToken = Application.Current.Properties.ContainsKey(Constants.KEY_REFRESH_TOKEN) ? Application.Current.Properties[Constants.KEY_REFRESH_TOKEN] as string : "dummyToken_this_field_is_required",
                    ClientId = Constants.ClientID,
                    ClientSecret = Constants.ClientSecret
                });

                // An error response from the token endpoint takes the same failure path as a
                // failed discovery.
                if (response.IsError)
                {
                    lock (_authPadlock)
                    {
                        _authResponse = false;
                        _authExecution = false;
                        OnUnauthorizedError(showError);
                    }

                    return _authResponse;
                }


                (Application.Current as App).getClient().Value
                    .SetBearerToken(response.AccessToken);
                // Both tokens are persisted. The refresh token is overwritten with whatever the
                // response carries, so the next refresh uses that value.
                Application.Current.Properties[Constants.KEY_TOKEN] =
                    response.AccessToken;
                Application.Current.Properties[Constants.KEY_REFRESH_TOKEN] =
                    response.RefreshToken;
                // Writes Properties to storage so the new tokens survive an app restart.
                await Application.Current.SavePropertiesAsync();
            }
            catch (Exception)
            {
                // An exception from the request or from saving counts as a failed refresh.
                lock (_authPadlock)
                {
                    _authResponse = false;
                    _authExecution = false;
                    OnUnauthorizedError(showError);
                }

                return _authResponse;
            }
            // Success is published first and the flag cleared second, so waiters leaving the poll
            // loop read true.
            lock (_authPadlock)
            {
                _authResponse = true;
                _authExecution = false;
            }

            return _authResponse;
        }

        /// <summary>
        /// Internal mthod to display Unauthorized error
        /// </summary>
        /// <param name="showError"></param>
        private static void OnUnauthorizedError(bool showError)
        {
            // Silent callers get no dialog at all.
            if (!showError)
            {
                return;
            }

            // Only one session-expired alert at a time: the flag is checked and set under the
            // lock, so a burst of failing requests shows a single dialog.
            lock (_showingAuthErrorLock)
            {
                if (_showingAuthError)
                {
                    return;
                }
                _showingAuthError = true;
            }


            // Dialogs must run on the UI thread. The work is queued, and this method returns
            // without waiting for the user.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Any loading overlay is hidden first so it does not cover the alert.
                    UserDialogs.Instance.HideLoading();
                    // The app signs out once the user dismisses the alert. The flag is reset only
                    // after sign-out, so no second alert can open while it runs.
                    await UserDialogs.Instance.AlertAsync(
                        StringResources.GetFormattedMsg(155, AppResources.LOGIN_SESSION_EXPIRED),
                        AppResources.Amaze, "Login");
                    (Application.Current as App).SignOut();
                    lock (_showingAuthErrorLock)
                    {
                        _showingAuthError = false;
                    }
                }
                catch (Exception)
                {
                    // If the alert or sign-out throws, the flag is still reset so later alerts can
                    // show, and user properties are cleared in place of SignOut.
                    lock (_showingAuthErrorLock)
                    {
                        _showingAuthError = false;
                    }
                    (Application.Current as App).ClearUserProperties();
                }
            });
        }

        /// <summary>
        /// Asynchronously registers APPCENTER token for Notification
        /// </summary>
        /// <returns>true if registration is done otherwise false</returns>
        public static async Task<bool> RegisterDeviceForNotification(bool register = true)
        {
            // KEY_APPCENTER_NOTIFICATIONS records a completed registration. If the stored value
            // already equals the requested state, nothing is sent. For example, key true and
            // register true returns true, while key true and register false goes on to the delete
            // call. Because unregistering removes the key, register false with no key also calls
            // the delete endpoint.
            if (Application.Current.Properties
                .ContainsKey(Constants.KEY_APPCENTER_NOTIFICATIONS) &&
                (bool) Application.Current.Properties
                [Constants.KEY_APPCENTER_NOTIFICATIONS] == register)
            {
                return true;
            }

            // The App Center install id identifies this device on the server, for both registering
            // and deleting.
            var installId = await Microsoft.AppCenter.AppCenter.GetInstallIdAsync();
            (object, bool) resp;
            if (register)
            {
                // The profile id is read from Properties and cast to int, so the key must already
                // be present. The application id joins APPCENTER_APP_INITIALS and the runtime
                // platform name with a hyphen.
                string bodyContent = JsonConvert.SerializeObject(new MessageContact()
                {
                    userProfileId =
                        (int) Application.Current.Properties[
                            Constants.KEY_USER_PROFILE_ID],
                    deviceId = installId.ToString(),
                    applicationId = $"{Constants.APPCENTER_APP_INITIALS}-{Device.RuntimePlatform}",
                    isActive = true,
                });

                // Sent without progress indicator or error dialog; only the success flag is used.
                resp = await Invoke(
                                           $"{Constants.BASE_URL}/mazapi/v1/messaging/device",
                    ApiType.Post, typeof(MessageContact), bodyContent, false, false);
            }
            else
            {
                resp = await Invoke(String.Format("{0}/mazapi/v1/messaging/devices/id/{1}",
                        Constants.BASE_URL, installId),
                    ApiType.Delete, typeof(String), null, false, false);
            }
            

            // Local state changes only on success, so a failed call is attempted again on the next
            // invocation.
            if (resp.Item2)
            {
                if(register)
                    Application.Current.Properties[
                        Constants.KEY_APPCENTER_NOTIFICATIONS] = true;
                else
                    Application.Current.Properties.Remove(
                        Constants.KEY_APPCENTER_NOTIFICATIONS);
                // The flag change is persisted so it holds across restarts.
                await Application.Current.SavePropertiesAsync();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Internal method for processing URL and payload into unique key
        /// </summary>
        /// <param name="url"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        public static String GetCacheKey(string url, string payload = null)
        {
            // The key is the URL with the payload appended verbatim. For example, url "x/items"
            // and payload "{\"id\":1}" give "x/items{\"id\":1}"; a null or empty payload gives the
            // URL alone.
            return url + (string.IsNullOrEmpty(payload) ? "" : payload);
        }

        /// <summary>
        /// Saves the API response into Cache
        /// </summary>
        /// <param name="_keyToCache"></param>
        /// <param name="_strResponse"></param>
        public static void CacheResponse(string _keyToCache, string _strResponse)
        {
            // An empty key or empty body is not stored. Entries live one day, the same span Invoke
            // uses, and IsRecentlyCached relies on that span.
            if (!String.IsNullOrEmpty(_keyToCache) && !String.IsNullOrEmpty(_strResponse))
            {
                Barrel.Current.Add(key: _keyToCache, data: _strResponse,
                    expireIn: TimeSpan.FromDays(1));
            }
        }

        /// <summary>
        /// Get the API response from Cache
        /// </summary>
        /// <param name="_keyToCache"></param>
        /// <returns></returns>
        public static String GetCacheResponse(string _keyToCache)
        {
            // An empty key yields null without touching the Barrel.
            if (!String.IsNullOrEmpty(_keyToCache))
            {
                return Barrel.Current.Get<String>(_keyToCache);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clear the cached API response
        /// </summary>
        /// <param name="_keytoCache"></param>
        public static void ClearCachedResponse(string _keytoCache)
        {
            if (!String.IsNullOrEmpty(_keytoCache))
            {
                // Removes only the entry under this key.
                Barrel.Current.Empty(_keytoCache);
            }
        }

        /// <summary>
        /// Checks whether the response for the given URL and payload was cached within the last seconds
        /// </summary>
        /// <param name="url"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        public static bool IsRecentlyCached(String url, String payload = null)
        {
            try
            {
                // The entry's age is derived from its expiration. Entries are added with a one-day
                // lifetime, so expiry equals add time plus one day, and (now + 1 day) − expiry
                // equals the time since the entry was added.
                DateTime cacheExpiry = Barrel.Current.GetExpiration(ApiManager.GetCacheKey(url, payload)) ?? DateTime.Now;
                DateTime utcNow = DateTime.UtcNow;
                utcNow = utcNow.AddDays(1);
                TimeSpan timeSpan = utcNow.Subtract(cacheExpiry);
                // A 15-second window. For example, an entry added 10 s ago gives 10 s and returns
                // true, while one added 20 s ago gives 20 s and returns false.
                if (timeSpan.TotalSeconds > 15)
                {
                    return false;
                }
                return true;

            }
            catch (Exception exc)
            {
                // Any lookup error is reported as not recently cached.
                return false;
            }
        }
        /// <summary>
        /// Asynchronous method for invoking API with both GET and POST
        /// These two APIs support caching mechanism
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="type"></param>
        /// <param name="payload"></param>
        /// <param name="showProgress"></param>
        /// <param name="showError"></param>
        /// <param name="withAttachment"></param>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public static async Task<(object, bool)> InvokeCacheFirst(string url, ApiType method,
            Type type,
            string payload = null, bool showProgress = true, bool showError = true,
            HttpContent withAttachment = null, ViewModels.VeltenoViewModelBase viewModel = null, bool returnError = false)
        {
            // The cache is read before the network. A non-empty entry that deserializes to a
            // non-null object is returned as a success, with no request, no progress indicator and
            // no token handling. Otherwise every argument is passed on to Invoke, which rewrites
            // the cache entry for GET.
            string existing_cached_resp = Barrel.Current.Get<String>(GetCacheKey(url, payload));
            if (!String.IsNullOrEmpty(existing_cached_resp))
            {
                Object cached_object = JsonConvert.DeserializeObject(existing_cached_resp, type);
                if (cached_object != null)
                {
                    return (cached_object, true);
                }
            }
            return await Invoke(url, method, type, payload, showProgress, showError,
                withAttachment, viewModel, returnError);
        }

        /// <summary>
        /// Asynchronous method for invoking API with only GET option but no caching
        /// All other API calls should be routed from here.
        /// If user is not logged in then it will automatically route to login.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="type"></param>
        /// <param name="payload"></param>
        /// <param name="showProgress"></param>
        /// <param name="showError"></param>
        /// <param name="withAttachment"></param>
        /// <param name="viewModel"></param>
        /// <param name="returnError"></param>
        /// <returns></returns>
        public static async Task<(object, bool)> Invoke(string url, ApiType method, Type type,
            string payload = null, bool showProgress = true, bool showError = true,
            HttpContent withAttachment = null, ViewModels.VeltenoViewModelBase viewModel = null, bool returnError = false)
        {
            // Only non-GET requests are stopped when there is no network; a GET still goes on to
            // the request. The early return happens before any progress indicator is shown.
            if (method != ApiType.Get && Connectivity.NetworkAccess == NetworkAccess.None)
            {
                if (showError)
                {
                    await UserDialogs.Instance.AlertAsync(
                        StringResources.GetFormattedMsg(155, AppResources.NoInternetError),
                        AppResources.Amaze, AppResources.Okay);
                }

                return (null, false);
            }
            // Limits each call to one token refresh and one retry: the flag is set after a
            // successful refresh, so a second 401 ends the loop.
            bool _flag_token_refreshed = false;

            // The loop runs at most twice, because the only continue follows a successful refresh.
            while (true)
            {
                if (showProgress)
                {
                    // The busy state is set on the UI thread: the global loading dialog when no
                    // view model is given, otherwise the view model's IsBusy.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (viewModel == null)
                        {
                            UserDialogs.Instance.ShowLoading(AppResources.Loading);
                        }
                        else
                        {
                            viewModel.IsBusy = true;
                        }
                    });
                }

                HttpResponseMessage _response = null;
                try
                {
                    // Shared client that carries the bearer token set by RefreshAuthToken.
                    HttpClient client = (Application.Current as App).getClient().Value;
                    switch (method)
                    {
                        case ApiType.Get:
                            _response = await client.GetAsync(url);
                            break;
                        case ApiType.Post:
                            // An attachment takes precedence over payload. A payload is sent as
                            // UTF-8 JSON, and with neither the body is null.
                            HttpContent content = withAttachment ?? (payload == null
                                ? null
                                : new StringContent(payload, Encoding.UTF8, "application/json"));
                            _response = await client.PostAsync(url, content);
                            break;
                        case ApiType.Put:
                            HttpContent putContent = withAttachment ?? (payload == null
                                ? null
                                : new StringContent(payload, Encoding.UTF8, "application/json"));
                            _response = await client.PutAsync(url, putContent);
                            break;
                        case ApiType.Delete:
                            // GET and DELETE send no body; for GET the payload only affects the
                            // cache key.
                            _response = await client.DeleteAsync(url);
                            break;
                    }
                }
                catch (Exception e)
                {
                    // ignore
                }

                // A null response means no request completed, for example when the call threw. The
                // loop ends without retry, and the code after the loop hides the indicator.
                if (_response == null)
                {
                    break;
                }

                if (_response.IsSuccessStatusCode)
                {
                    HideLoading(showProgress, viewModel);
                    try
                    {
                        string strResponse = await _response.Content.ReadAsStringAsync();
                        //If Method is GET then cache it
                        if (method == ApiType.Get)
                        {
                            // On GET success the raw body is cached under the url-plus-payload key
                            // for one day, before parsing, so InvokeCacheFirst can later serve it.
                            String _keyToCache = GetCacheKey(url, payload);
                            Barrel.Current.Add(key: _keyToCache, data: strResponse,
                                expireIn: TimeSpan.FromDays(1));
                        }

                        // For string the raw body is returned unparsed.
                        if (type == typeof(string))
                        {
                            return (strResponse, true);
                        }

                        // Otherwise Json.NET builds an instance of type; callers cast Item1 back
                        // to that type.
                        return (JsonConvert.DeserializeObject(strResponse, type), true);
                    }
                    catch (Exception e)
                    {
                        // ignore, we want the error display the error the same way for any parse errors
                    }

                    // If reading or deserializing fails, the call ends as (null, false) with no
                    // dialog.
                    break;
                }

                var _errorContent = await _response.Content.ReadAsStringAsync();
                var serverErrorContent = _errorContent;
                var statusCode = _response.StatusCode;
                // On the first attempt a 500 is handled as a 401, so it triggers a refresh and
                // retry. If the retry also returns 500, the flag is set, the code stays 500, and
                // the general error dialog follows.
                if (statusCode == HttpStatusCode.InternalServerError && !_flag_token_refreshed)
                    statusCode = HttpStatusCode.Unauthorized;
                if (statusCode == HttpStatusCode.Unauthorized)
                {
                    // Example: a first 401 with a successful refresh sets the flag and loops. A
                    // second 401 reaches the else branch. If the refresh fails, RefreshAuthToken
                    // has already shown its alert when showError is set, and the loop ends.
                    if (!_flag_token_refreshed)
                    {
                        if (await RefreshAuthToken(showError))
                        {
                            _flag_token_refreshed = true;
                            continue;
                        }
                    }
                    else if (showError)
                    {

                        // A 401 even with a freshly refreshed token ends the session: the alert is
                        // shown, then the app signs out.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await UserDialogs.Instance.AlertAsync(
                                StringResources.GetFormattedMsg(155,
                                    AppResources.LOGIN_SESSION_EXPIRED), AppResources.Amaze,
                                AppResources.LoginCamelCase);
                            (Application.Current as App).SignOut();
                        });
                    }

                    break;
                }

                // The shown message is a generic text when the body is blank, or the generic
                // sentence followed by the server body. serverErrorContent keeps the raw body.
                if (String.IsNullOrWhiteSpace(_errorContent))
                {
                    _errorContent =
                        StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED);
                }
                else
                {
                    _errorContent = StringResources.GetFormattedMsg(156, AppResources.SorryAnErrorHasOccured + " " + _errorContent);
                }
                if (showError)
                {
                    // The alert is queued on the UI thread and not awaited.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        UserDialogs.Instance.Alert(
                            _errorContent,
                            AppResources.Amaze, AppResources.Okay);
                    });
                }
                // With returnError set, the raw server body comes back with false so the caller
                // can inspect it. A 401 never reaches this point.
                if (returnError)
                {
                    HideLoading(showProgress, viewModel);
                    return (serverErrorContent, false);
                }

                break;
            }

            // Every break path ends here: the indicator is hidden and the result is (null, false).
            HideLoading(showProgress, viewModel);
            return (null, false);
        }


        /// <summary>
        /// Hide the Loading from UI.
        /// </summary>
        /// <param name="showProgress"></param>
        /// <param name="viewModel"></param>
        private static void HideLoading(bool showProgress, ViewModels.VeltenoViewModelBase viewModel)
        {
            // Mirrors the show logic in Invoke. It needs the same showProgress and viewModel so
            // the indicator that was shown is the one cleared.
            if (showProgress)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (viewModel == null)
                    {
                        UserDialogs.Instance.HideLoading();
                    }
                    else
                    {
                        viewModel.IsBusy = false;
                    }
                });
            }
        }

        /// <summary>
        /// Validate the Twilio Access Token and generate a new one if needed
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> RefreshPhoneCallToken()
        {
            // A stored token that still passes JWT validation is reused without a request.
            if (Application.Current.Properties.ContainsKey(Constants.KEY_PHONE_CALL_TOKEN) &&
                Application.Current.Properties[Constants.KEY_PHONE_CALL_TOKEN].ToString()
                .ValidateJwtAuthToken())
            {
                return true;
            }

            // POST with no body, no progress indicator, errors shown; routed through Invoke, so an
            // unauthorized reply gets the refresh-and-retry handling.
            var resp = await Invoke(Constants.BASE_APP + "/Token/GenerateForApp?page=customer",
                ApiType.Post,
                typeof(TwilioVoiceToken), null, false, true);

            if (resp.Item2)
            {
                // Item1 is a TwilioVoiceToken because that type was requested. Only its token
                // field is saved under KEY_PHONE_CALL_TOKEN.
                TwilioVoiceToken response = (TwilioVoiceToken) resp.Item1;
                await AmazeDefaults.Save(Constants.KEY_PHONE_CALL_TOKEN, response.token);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validate the Twilio Access Token and generate a new one if needed
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> RefreshTwilioToken()
        {
            // Same reuse rule as RefreshPhoneCallToken, applied to KEY_TWILIO_TOKEN.
            if (Application.Current.Properties.ContainsKey(Constants.KEY_TWILIO_TOKEN) &&
                Application.Current.Properties[Constants.KEY_TWILIO_TOKEN].ToString()
                .ValidateJwtAuthToken())
            {
                return true;
            }

            // Uses the shared client directly rather than Invoke, so there is no progress
            // indicator, dialog, caching or token-refresh retry. A non-success status simply
            // returns false, and an exception from GetAsync reaches the caller.
            var response = await (Application.Current as App).getClient().Value
                .GetAsync($"{Constants.BASE_URL}/mazapi/v1/twiliotoken/videochat");
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    string strResponse = await response.Content.ReadAsStringAsync();
                    // The whole response body is stored as the token, whereas
                    // RefreshPhoneCallToken stores one field of a parsed object.
                    await AmazeDefaults.Save(Constants.KEY_TWILIO_TOKEN, strResponse);
                    return true;
                }
                catch (Exception e)
                {
                    // ignore.
                }
            }

            return false;
        }

        /// <summary>
        /// API to get form configuration based on Activation code
        /// This method is used to get the configuration for both signup and profile page.
        /// </summary>
        /// <param name="ActivationCode"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static async Task<ActivationCodeForm> LoadActivationCodeConfigurations(string ActivationCode, string mode)
        {
            // The activation code is appended to the path as given.
            string urlString = Constants.BASE_URL + "/mazapi/v2/system/formfields/" + ActivationCode;
            HttpClient client;
            // A logged-out user has no session token, so a separate client with the onboarding
            // token from IAPUtility is used; a logged-in user uses the shared client.
            if (!(Application.Current as App).IsUserLoggedIn())
            {
                String auth_token = await IAPUtility.GetOnboardingAuthToken();
                client = new HttpClient();
                client.SetBearerToken(auth_token);
            }
            else
            {
                client = (Application.Current as App).getClient().Value;
            }

            // A direct call, so no token refresh, caching or dialogs apply.
            var resultLoadConfig = await client.GetAsync(urlString);
            if (resultLoadConfig.IsSuccessStatusCode)
            {
                try
                {
                    String result = await resultLoadConfig.Content.ReadAsStringAsync();
                    Console.WriteLine("Configurations: " + result);
                    // The body must be a JSON array of ActivationCodeField; mode is passed
                    // unchanged to ActivationCodeForm.
                    ActivationCodeForm ac_form = new ActivationCodeForm(
                        JsonConvert.DeserializeObject<List<ActivationCodeField>>(result),
                        mode);
                    return ac_form;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception: " + e.Message);
                    // ignore
                }
            }
            // A non-success status and a parse failure both end here: status and body are logged
            // and null is returned, which callers must handle.
            string errorBody = resultLoadConfig.Content == null ? null : await resultLoadConfig.Content.ReadAsStringAsync();
            Console.WriteLine($"Configurations Return: null, Error Code: {resultLoadConfig.StatusCode.ToString()}-{errorBody}");
            return null;
        }

        /// <summary>
        /// Load Relationships values
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> LoadRelationships()
        {
            // Memoized in the DataHolder singleton, where a non-empty list means already loaded.
            // An empty list from the server leaves Count at 0, so the next call requests again.
            if (DataHolder.Instance.Relationships.Count > 0)
            {
                return true;
            }

            // A GET through Invoke: progress and error dialogs are shown, and the response is
            // cached for a day.
            var resp = await Invoke(
                                       $"{Constants.BASE_URL}/mazapi/v1/values/relationships",
                ApiType.Get,
                typeof(List<Relationship>), null, true, true);
            if (resp.Item2)
            {
                // The cast holds because List<Relationship> was the requested type.
                DataHolder.Instance.Relationships = (List<Relationship>) resp.Item1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Load states supported by the API
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> LoadStates()
        {
            // Same memoization as LoadRelationships, applied to DataHolder.States.
            if (DataHolder.Instance.States.Count > 0)
            {
                return true;
            }

            var resp = await Invoke(
                                       $"{Constants.BASE_URL}/mazapi/v1/values/states",
                ApiType.Get,
                typeof(List<State>), null, true, true);
            if (resp.Item2)
            {
                DataHolder.Instance.States = (List<State>) resp.Item1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Load states allowed by the API
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> LoadAllowedStates()
        {
            // Allowed states come from their own endpoint and are kept in a list separate from
            // DataHolder.States.
            if (DataHolder.Instance.AllowedStates.Count > 0)
            {
                return true;
            }

            var resp = await Invoke(
                                       $"{Constants.BASE_URL}/mazapi/v1/values/states/allowed",
                ApiType.Get,
                typeof(List<State>), null, true, true);
            if (resp.Item2)
            {
                DataHolder.Instance.AllowedStates = (List<State>) resp.Item1;
                return true;
            }

            return false;
        }
    }
}
