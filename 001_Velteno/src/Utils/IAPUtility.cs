/*
 * Wraps the in-app billing plugin and the backend subscription endpoints. Backend calls first get
 * an onboarding access token from GetOnboardingAuthToken. That method caches the token in
 * Application.Current.Properties and lets only one caller fetch it at a time. Each backend call
 * then sets the token as the bearer token on the shared static HttpClient before sending. Store
 * operations connect the billing plugin, buy or list purchases, and disconnect in a finally block,
 * and a failed purchase can fall through to the matching restore method. Most failures are shown
 * to the user as alerts queued on the main thread, and the method then returns null or false.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using IdentityModel.Client;
using Velteno.Models;
using Velteno.Resx;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class IAPUtility
    {
        /// <summary>
        /// These two fields form a single-flight guard: the flag is tested and set only under this
        /// padlock. It is volatile so that waiting callers, which poll it outside the lock, see it
        /// being reset.
        /// </summary>
        private static readonly object _onboardingPadlock = new object();
        private static volatile bool _onboardingExecution = false;

        /// <summary>
        /// Shared by every backend call in this class; each call sets its bearer token on this
        /// instance just before sending.
        /// </summary>
        private static HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// Returns the cached onboarding JWT when Utility.ValidateJwtAuthToken accepts it.
        /// Otherwise it fetches a new one with the OAuth client-credentials grant, using the
        /// discovery document at Constants.BASE_AUTH. It returns null when discovery or the token
        /// request fails.
        /// </summary>
        public static async Task<string> GetOnboardingAuthToken()
        {
            bool waitForRunning = false;
            // Exactly one caller claims the fetch; any caller arriving while the flag is set
            // becomes a waiter instead.
            lock(_onboardingPadlock){
                if (_onboardingExecution)
                {
                    waitForRunning = true;
                }else{
                    _onboardingExecution = true;
                }
            }

            if (waitForRunning)
            {
                // Polls every 50 ms with no timeout, so the waiter only continues once the running
                // caller clears the flag.
                while (_onboardingExecution)
                {
                    await Task.Delay(50);
                }

                // Waiters read whatever the running caller left in Properties without validating
                // it. If that fetch failed, this is the old value or null.
                return Application.Current.Properties.ContainsKey(Constants.KEY_ONBOARDING_TOKEN) ? Application.Current.Properties[Constants.KEY_ONBOARDING_TOKEN] as string : null;
            }

            string _token = Application.Current.Properties.ContainsKey(Constants.KEY_ONBOARDING_TOKEN) ? Application.Current.Properties[Constants.KEY_ONBOARDING_TOKEN] as string : null;
            if (Utility.ValidateJwtAuthToken(_token))
            {
                 // Each return path from here on clears the flag under the lock, which is what
                 // releases the polling waiters.
                 lock(_onboardingPadlock){
                    _onboardingExecution = false;
                 }
                return _token;
            }

            HttpClient client = new HttpClient();
            var disco = await client.GetDiscoveryDocumentAsync(Constants.BASE_AUTH);
            if (disco == null || disco.IsError)
            {
                lock(_onboardingPadlock){
                    _onboardingExecution = false;
                 }
                return null;
            }

            var tokenResponse = await client.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
            {
                Address = disco.TokenEndpoint,
                ClientId = Constants.OnBoardingClientID,
                ClientSecret = Constants.OnBoardingClientSecret
            });

            if (tokenResponse == null || tokenResponse.IsError)
            {
                lock(_onboardingPadlock){
                    _onboardingExecution = false;
                 }
                return null;
            }
            _token = tokenResponse.AccessToken;
            // Stored before the flag is cleared so that released waiters find the new token. It is
            // persisted so the next call, even after a restart, can reuse it once it passes
            // validation.
            Application.Current.Properties[Constants.KEY_ONBOARDING_TOKEN] = _token;
            await Application.Current.SavePropertiesAsync();
            lock(_onboardingPadlock){
                _onboardingExecution = false;
            }
            return _token;
        }

        /// <summary>
        /// Posts a JSON payload authorised with the onboarding token; it does nothing, with no
        /// alert, when no token can be obtained.
        /// </summary>
        public static async Task LogEvent(string url, string payload)
        {
            var token = await GetOnboardingAuthToken();
            if (string.IsNullOrEmpty(token))
            {
                return;
            }
            _httpClient.SetBearerToken(token);
            _httpClient.PostAsync(url, new StringContent(payload, Encoding.UTF8, "application/json"));
        }

        /// <summary>
        /// Sends a body-less PUT to the activation endpoint for DataHolder.Instance.User.id and the
        /// given code, and returns whether the status was successful. It alerts on a missing token
        /// or on a failed status.
        /// </summary>
        public static async Task<bool> UpdateActivationCode(string code)
        {
            var url = $"{Constants.BASE_URL}/mazapi/v2/members/profile/activation/{DataHolder.Instance.User.id}/{code}";
            var token = await GetOnboardingAuthToken();
            if (string.IsNullOrEmpty(token))
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.CONNECTION_ERROR, AppResources.Amaze, AppResources.Okay));
                return false;
            }
            _httpClient.SetBearerToken(token);
            var response = await _httpClient.PutAsync(url, null);
            if (!response.IsSuccessStatusCode)
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.SorryOperationFailedTryAgain, AppResources.Amaze, AppResources.Okay));
            }

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Asks the backend to create an activation code for a store purchase and plan, and returns
        /// the deserialized ActivationCode. On failure it shows an alert and returns null.
        /// </summary>
        public static async Task<ActivationCode> GenerateSubscription(InAppBillingPurchase Purchase, Subscription Subscription, string ReferredBy = null)
        {
            var token = await GetOnboardingAuthToken();
            if (string.IsNullOrEmpty(token))
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.CONNECTION_ERROR, AppResources.Amaze, AppResources.Okay));
                return null;
            }
            _httpClient.SetBearerToken(token);
            // Without a purchase or purchase id, the key sent is the literal "Free".
            string ProductId = "Free";
            if (Purchase != null && Purchase.Id != null)
            {
                ProductId = Purchase.Id;
            }

            // Example: a null Purchase on Android, with a Subscription whose duration is empty and
            // whose id is 3, gives
            // ".../subscription/code?source=Android&key=Free&months=1&subscriptionTypeId=3".
            string url = Constants.BASE_URL + "/mazapi/v2/subscription/code?source=" + Device.RuntimePlatform + "&key=" + ProductId;
            if (Subscription != null)
            {
                if (!string.IsNullOrEmpty(Subscription.duration))
                {
                    url += "&months=" + Subscription.duration;
                }
                else
                {
                    url += "&months=1";
                }

                url += $"&subscriptionTypeId={Subscription.id}";
            }

            if (!string.IsNullOrEmpty(ReferredBy))
            {
                url += "&referredBy=" + ReferredBy;
            }

            HttpContent content = null;
            // The POST has no body; every parameter travels in the query string.
            var response = await _httpClient.PostAsync(url, content);
            if (response.IsSuccessStatusCode)
            {
                try
                {
                    var resultContent = await response.Content.ReadAsStringAsync();

                    Console.WriteLine("Subscription:" + resultContent);
                    // Malformed JSON is caught below and shown as the same generic error as a
                    // non-success status.
                    var activation = (ActivationCode)JsonConvert.DeserializeObject(resultContent, typeof(ActivationCode));
                    return activation;
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                    Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.ERROR_OCCURRED, AppResources.Amaze, AppResources.Okay));
                    return null;
                }
            }

            Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.ERROR_OCCURRED, AppResources.Amaze, AppResources.Okay));
            return null;
        }

        /// <summary>
        /// Updates an existing activation code with the purchase details via PUT. The store
        /// purchase token, when present, is sent as the raw request body. It returns whether the
        /// server accepted the update.
        /// </summary>
        public static async Task<bool> UpdateAmazeSubscription(string code, InAppBillingPurchase Purchase, Subscription Subscription, string referredBy = null)
        {
            var url = Constants.BASE_URL + "/mazapi/v2/subscription/code/" + code + "?&source=" + Device.RuntimePlatform;
            HttpContent content = null;
            if (Purchase != null && !string.IsNullOrEmpty(Purchase.Id))
            {
                // Plan fields are appended only when the purchase has an id. In that case
                // Subscription must be non-null, because its duration and id are read directly.
                url += $"&key={Purchase.Id}&months={Subscription.duration}&subscriptionTypeId={Subscription.id}";
                if (Purchase.PurchaseToken != null)
                {
                    content = new StringContent(Purchase.PurchaseToken);
                }
            }

            if (!string.IsNullOrEmpty(referredBy))
            {
                url += "&referredBy=" + referredBy;
            }

            var token = await GetOnboardingAuthToken();
            if (string.IsNullOrEmpty(token))
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.CONNECTION_ERROR, AppResources.Amaze, AppResources.Okay));
                return false;
            }
            _httpClient.SetBearerToken(token);
            var result = await _httpClient.PutAsync(url, content);
            // The response body is read and logged before the status check, so failed responses
            // are logged too.
            Console.WriteLine("Updated Subscription: " + await result.Content.ReadAsStringAsync());
            if (!result.IsSuccessStatusCode)
            {
                Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(AppResources.CONNECTION_ERROR, AppResources.Amaze, AppResources.Okay));
            }

            return result.IsSuccessStatusCode;
        }

        /// <summary>
        /// Queues the alert onto the main thread, so callers running on background continuations
        /// can use it.
        /// </summary>
        private static void ShowMessage(string message)
        {
            Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.Alert(message, AppResources.Amaze, AppResources.Okay));
        }

        /// <summary>
        /// Buys a subscription through the store plugin and returns the purchase, or null. On
        /// success it awaits AmazeDefaults.Remove for productId before returning.
        /// </summary>
        public static async Task<InAppBillingPurchase> PurchaseSubscription(string productId, string payload, bool AskForRestore = false)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    ShowMessage(AppResources.CONNECTION_ERROR);
                    return null;
                }

                var purchase = await billing.PurchaseAsync(productId, Plugin.InAppBilling.Abstractions.ItemType.Subscription, payload);

                if (purchase == null)
                {
                    ShowMessage(AppResources.PURCHASE_UNSUCCESSFUL);
                }
                else
                {
                    await AmazeDefaults.Remove(productId);
                    return purchase;
                }
            }
            catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
            {
                // Only a plugin purchase exception reaches this branch; any other exception just
                // shows the failure message below.
                if (AskForRestore)
                {
                    var ask = await UserDialogs.Instance.ConfirmAsync(AppResources.PURCHASE_FAILURE_RESTORE_MSG, AppResources.Amaze, AppResources.Okay, "Restore Purchase");
                    // ConfirmAsync returns false for the cancel button, which is labelled "Restore
                    // Purchase", so choosing it runs RestoreSubscription.
                    if (!ask)
                    {
                        return await RestoreSubscription(productId);
                    }
                }
                else
                {
                    ShowMessage(AppResources.PURCHASE_FAILURE_MSG);
                }
            }
            catch (System.Exception ex)
            {
                ShowMessage(AppResources.PURCHASE_FAILURE_MSG);
                return null;
            }
            finally
            {
                // Runs on every path, including early returns. A nested restore connects and
                // disconnects by itself before this outer disconnect runs.
                await billing.DisconnectAsync();
            }

            // Reached when the store returns a null purchase, or when the exception branch does
            // not restore.
            return null;
        }

        /// <summary>
        /// Returns the first owned subscription whose ProductId equals productId exactly. It shows
        /// a message and returns null when nothing matches or the lookup throws.
        /// </summary>
        public static async Task<InAppBillingPurchase> RestoreSubscription(string productId)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    ShowMessage(AppResources.CONNECTION_ERROR);
                    return null;
                }

                var purchases = await billing.GetPurchasesAsync(ItemType.Subscription);

                if (purchases != null && purchases.Any(p => p.ProductId == productId))
                {
                    return purchases.First(p => p.ProductId == productId);
                }
                else
                {
                    ShowMessage(AppResources.NO_ACTIVE_SUBSCRIPTION);
                    return null;
                }
            }
            catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
            {
                ShowMessage(AppResources.RestoreSubscriptionFailedErrorDetails + " " + purchaseEx.Message);
            }
            catch (System.Exception ex)
            {
                ShowMessage(AppResources.RestoreSubscriptionFailedErrorDetails + " " + ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return null;
        }

        /// <summary>
        /// Same lookup as RestoreSubscription but for one-time in-app items, and errors use the
        /// generic restore-failed text. A miss still shows the no-active-subscription message.
        /// </summary>
        public static async Task<InAppBillingPurchase> RestoreProduct(string productId)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(ItemType.InAppPurchase);
                if (!connected)
                {
                    ShowMessage(AppResources.CONNECTION_ERROR);
                    return null;
                }

                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                if (purchases != null && purchases.Any(p => p.ProductId == productId))
                {
                    return purchases.First(p => p.ProductId == productId);
                }
                else
                {
                    ShowMessage(AppResources.NO_ACTIVE_SUBSCRIPTION);
                    return null;
                }
            }
            catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
            {
                ShowMessage(AppResources.RestoreOperationFailedErrorDetails + " " + purchaseEx.Message);
            }
            catch (System.Exception ex)
            {
                ShowMessage(AppResources.RestoreOperationFailedErrorDetails + " " + ex.Message);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return null;
        }

        /// <summary>
        /// Same flow as PurchaseSubscription but for one-time in-app items. On success it awaits
        /// AmazeDefaults.Save(productId, true), and the restore button label comes from resources.
        /// </summary>
        public static async Task<InAppBillingPurchase> PurchaseProduct(string productId, string payload, bool AskForRestore = false)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(ItemType.InAppPurchase);
                if (!connected)
                {
                    ShowMessage(AppResources.CONNECTION_ERROR);
                    return null;
                }

                var purchase = await billing.PurchaseAsync(productId, Plugin.InAppBilling.Abstractions.ItemType.InAppPurchase, payload);

                if (purchase == null)
                {
                    ShowMessage(AppResources.PURCHASE_UNSUCCESSFUL);
                }
                else
                {
                    await AmazeDefaults.Save(productId, true);
                    return purchase;
                }
            }
            catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
            {
                if (AskForRestore)
                {
                    var ask = await UserDialogs.Instance.ConfirmAsync(AppResources.PURCHASE_FAILURE_RESTORE_MSG, AppResources.Amaze, AppResources.Okay, AppResources.RestorePurchase);
                    // As in PurchaseSubscription, choosing the cancel button (the restore label)
                    // runs RestoreProduct.
                    if (!ask)
                    {
                        return await RestoreProduct(productId);
                    }
                }
                else
                {
                    ShowMessage(AppResources.PURCHASE_FAILURE_MSG);
                }
            }
            catch (System.Exception ex)
            {
                ShowMessage(AppResources.PURCHASE_FAILURE_MSG);
                return null;
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return null;
        }


        /// <summary>
        /// Consumes an in-app purchase in the store using its product id and purchase token. It
        /// returns at once on iOS, and all failures end silently.
        /// </summary>
        public static async Task ConsumeProduct(InAppBillingPurchase purchase)
        {
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                return;
            }

            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync(ItemType.InAppPurchase);
                if (!connected)
                {
                    return;
                }

                await CrossInAppBilling.Current.ConsumePurchaseAsync(purchase.ProductId, purchase.PurchaseToken);
                AmazeDefaults.Remove(null, purchase);
                return;
            }
            catch (Plugin.InAppBilling.Abstractions.InAppBillingPurchaseException purchaseEx)
            {
                return;
            }
            catch (System.Exception ex)
            {
                return;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        /// <summary>
        /// Maps an activation source to a display label by lower-cased substring checks in order:
        /// "website" or "stripe" first, then "android", then "ios". For example, "Android" gives
        /// "Android", "stripe-ios" gives "Web portal", and anything else gives "Unknown".
        /// </summary>
        public static string GetSubscriptionPlatform(ActivationSourceKey key)
        {
            if (key.source.ToLower().Contains("website") || key.source.ToLower().Contains("stripe"))
            {
                return "Web portal";
            }
            else if (key.source.ToLower().Contains("android"))
            {
                return "Android";
            }
            else if (key.source.ToLower().Contains("ios"))
            {
                return "iOS";
            }

            return "Unknown";
        }
    }
}
