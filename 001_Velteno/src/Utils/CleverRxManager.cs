/*
 * Wraps a remote drug search, drug detail and drug price HTTP API behind static methods that share
 * one held bearer token. Each lookup first checks ApiManager's response cache keyed by URL (plus
 * request body for prices), then returns null when there is no network, then makes sure a token
 * with more than two minutes left is held, calling Authenticate if not. Only successful responses
 * that carry data are written back to the cache, so empty results are fetched again next time.
 * Handled failures return null; only SearchDrug also catches exceptions.
 */
using Acr.UserDialogs;
using IdentityModel.Client;
using Velteno.Models;
using Velteno.Resx;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Velteno.Utils
{
    public class CleverRxManager
    {
        /// <summary>
        /// Last successful authenticate reply, null until Authenticate first succeeds and shared by
        /// all lookups. A failed re-authentication leaves the old value in place.
        /// </summary>
        static CleverAuthResponse cleverAuthResponse;

        public static async Task<bool> Authenticate()
        {
            // Reuses the held token while ValidateAuth accepts it, so no request is made.
            if (ValidateAuth()) { return true; }

            HttpClient client = new HttpClient();

            // The body is built by substituting the API key for the placeholder dash in a fixed
            // JSON template.
            string model = "{\"apiKey\":\"-\"}";
            model = model.Replace("-", Constants.CRX_API_KEY);

            var response = await client.PostAsync(Constants.CLEVERRX_BASE + "external/authenticate",
                            new StringContent(model, Encoding.UTF8, "application/json"));
            string Response = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                cleverAuthResponse = (CleverAuthResponse)JsonConvert.DeserializeObject(Response, typeof(CleverAuthResponse));
                return true;
            }

            return false;
        }

        /// <summary>
        /// A token counts as usable only if present and expiring more than two minutes from now in
        /// UTC: one expiring in 90 seconds fails, and the lookup authenticates again before its
        /// request.
        /// </summary>
        private static bool ValidateAuth()
        {
            if (cleverAuthResponse != null && !string.IsNullOrEmpty(cleverAuthResponse.accessToken))
            {
                var expirationDate = cleverAuthResponse.expirationDate;
                DateTime dt = cleverAuthResponse.expirationDate;
                // ToUniversalTime treats an Unspecified-kind value as local time, so the
                // comparison depends on the kind the deserialized date carries.
                dt = dt.ToUniversalTime();
                if (dt.Subtract(DateTime.UtcNow) > TimeSpan.FromMinutes(2))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns suggested drug names for a search term; null means no network, failed
        /// authentication, a non-success status or an exception, while a cached reply skips all of
        /// those checks.
        /// </summary>
        public static async Task<List<string>> SearchDrug(string drugName)
        {
            string _url = Constants.CLEVERRX_BASE + "external/search?drugName=" + drugName;
            string ResultFromCache = ApiManager.GetCacheResponse(ApiManager.GetCacheKey(_url));
            if (!string.IsNullOrEmpty(ResultFromCache))
            {
                return ((CleverDrugSuggestions)JsonConvert.DeserializeObject(ResultFromCache, typeof(CleverDrugSuggestions))).results;
            }

            // The no-internet alert is started but not awaited, so null is returned while the
            // dialog is still showing.
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                return null;
            }

            try
            {
                if (!ValidateAuth())
                {
                    if (!await Authenticate())
                    {
                        return null;
                    }
                }

                HttpClient client = new HttpClient();
                client.SetBearerToken(cleverAuthResponse.accessToken);
                var response = await client.GetAsync(_url);
                string Response = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    CleverDrugSuggestions DrugSuggestions = (CleverDrugSuggestions)JsonConvert.DeserializeObject(Response, typeof(CleverDrugSuggestions));
                    // Empty result lists are not cached, so the same term is requested again next
                    // time.
                    if (DrugSuggestions != null && DrugSuggestions.results != null && DrugSuggestions.results.Count > 0)
                    {
                        ApiManager.CacheResponse(ApiManager.GetCacheKey(_url), Response);
                    }
                    return DrugSuggestions.results;
                }
            }
            catch (Exception) { }
            return null;
        }


        /// <summary>
        /// Same cache, network and token steps as SearchDrug, but without a try block, so HTTP or
        /// JSON exceptions reach the caller.
        /// </summary>
        public static async Task<DrugDetailsResponse> GetDrugDetail(string drugName)
        {
            string _url = Constants.CLEVERRX_BASE + "external/drug-structure?drugName=" + drugName;
            string ResultFromCache = ApiManager.GetCacheResponse(ApiManager.GetCacheKey(_url));
            if (!string.IsNullOrEmpty(ResultFromCache))
            {
                return (DrugDetailsResponse)JsonConvert.DeserializeObject(ResultFromCache, typeof(DrugDetailsResponse));
            }
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                return null;
            }
            if (!ValidateAuth())
            {
                if (!await Authenticate())
                {
                    return null;
                }
            }
            HttpClient client = new HttpClient();
            client.SetBearerToken(cleverAuthResponse.accessToken);
            var response = await client.GetAsync(_url);
            string Response = await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
            {
                DrugDetailsResponse DrugDetails = (DrugDetailsResponse)JsonConvert.DeserializeObject(Response, typeof(DrugDetailsResponse));
                if(DrugDetails != null)
                {
                    // Cached only when the reply has a brand or generic part.
                    if(DrugDetails.brand != null || DrugDetails.generic != null)
                    {
                        ApiManager.CacheResponse(ApiManager.GetCacheKey(_url), Response);
                    }
                }
                return DrugDetails;
            }
            return null;
        }

        

        /// <summary>
        /// Prices are fetched by POST, so the cache key combines the URL with the serialized
        /// request; requests that serialize differently get separate entries.
        /// </summary>
        public static async Task<DrugPriceResponse> GetDrugPrice(DrugPriceRequest request)
        {
            if (request == null)
            {
                return null;
            }

            string _url = Constants.CLEVERRX_BASE + "external/price";
            string reqStr = JsonConvert.SerializeObject(request);
            string ResultFromCache = ApiManager.GetCacheResponse(ApiManager.GetCacheKey(_url, reqStr));
            if (!string.IsNullOrEmpty(ResultFromCache))
            {
                return (DrugPriceResponse)JsonConvert.DeserializeObject(ResultFromCache, typeof(DrugPriceResponse));
            }
            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(155, AppResources.NoInternetError), AppResources.Amaze, AppResources.Okay);
                return null;
            }
            if (!ValidateAuth())
            {
                if (!await Authenticate())
                {
                    return null;
                }
            }
            HttpClient client = new HttpClient();
            client.SetBearerToken(cleverAuthResponse.accessToken);
            var response = await client.PostAsync(_url,
                            new StringContent(reqStr, Encoding.UTF8, "application/json"));
            string Response = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                DrugPriceResponse DrugPrice = (DrugPriceResponse)JsonConvert.DeserializeObject(Response, typeof(DrugPriceResponse));
                // Any non-null reply is cached, even one with no price data.
                if (DrugPrice != null)
                {
                    ApiManager.CacheResponse(ApiManager.GetCacheKey(_url, reqStr), Response);
                }
                return DrugPrice;
            }
            return null;
        }
    }
}
