// Helpers for the JSON the app's Newtonsoft models read and write.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static class Json
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        public static IResult Result(object body, int status = 200) =>
            Results.Text(body is JToken token ? token.ToString(Formatting.None) : JsonConvert.SerializeObject(body), "application/json; charset=utf-8", null, status);

        /// <summary>A plain-text answer, as the app's string endpoints read it.</summary>
        public static IResult Text(string text, int status = 200) => Results.Text(text, "text/plain; charset=utf-8", null, status);

        public static async Task<JToken> Read(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            if (string.IsNullOrWhiteSpace(text)) return null;
            try
            {
                return JsonConvert.DeserializeObject<JToken>(text, Settings);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static JToken Parse(string text) => JsonConvert.DeserializeObject<JToken>(text, Settings);
    }
}
