// Stands in for the missing classes of the pokitdok-csharp client: PlatformClient (OAuth2 client credentials, claims status), ResponseData, OauthAccessToken.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace pokitdokcsharp
{
    public class OauthAccessToken
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
    }

    public class ResponseData
    {
        public string body { get; set; }
    }

    public class PlatformClient
    {
        static readonly HttpClient http = new HttpClient();

        readonly string clientId;
        readonly string clientSecret;
        readonly string apiBase;
        OauthAccessToken accessToken;
        DateTime expires;

        public PlatformClient(string clientId, string clientSecret)
        {
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            // Unlike the pokitdok-csharp client, which talks to the public platform, this stub
            // takes its base address from the VELTENO_SERVER environment variable, trimming any
            // trailing slash. It uses the public platform address only when that variable is
            // unset.
            apiBase = Environment.GetEnvironmentVariable("VELTENO_SERVER")?.TrimEnd('/') ?? "https://platform.pokitdok.com";
        }

        public ResponseData claimsStatus(Dictionary<string, object> claimsRequest)
            => Task.Run(() => Post("/api/v4/claims/status", claimsRequest)).GetAwaiter().GetResult();

        async Task<ResponseData> Post(string path, Dictionary<string, object> parameters)
        {
            if (accessToken == null || DateTime.UtcNow >= expires)
                await Authenticate();
            var request = new HttpRequestMessage(HttpMethod.Post, apiBase + path)
            {
                Content = new StringContent(JsonConvert.SerializeObject(parameters), Encoding.UTF8, "application/json")
            };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken.access_token);
            var response = await http.SendAsync(request);
            return new ResponseData { body = await response.Content.ReadAsStringAsync() };
        }

        async Task Authenticate()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, apiBase + "/oauth2/token")
            {
                Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "client_credentials" } })
            };
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + clientSecret)));
            var response = await http.SendAsync(request);
            response.EnsureSuccessStatusCode();
            accessToken = JsonConvert.DeserializeObject<OauthAccessToken>(await response.Content.ReadAsStringAsync());
            expires = DateTime.UtcNow.AddSeconds(accessToken.expires_in);
        }
    }
}
