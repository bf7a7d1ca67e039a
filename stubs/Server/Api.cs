// Shared helpers of the health portal API stand-in (/mazapi).
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        static TokenInfo Token(HttpContext http) => http.Items["token"] as TokenInfo;

        /// <summary>The signed-in member (null with an onboarding token).</summary>
        static JObject Me(HttpContext http, Store store)
        {
            var id = Token(http)?.UserId;
            return id == null ? null : store.User(id.Value);
        }

        static IResult Forbidden(string message = "Access denied.") => Json.Text(message, 403);

        static IResult NotFound(string message = "Not found.") => Json.Text(message, 404);

        static IResult BadRequest(string message) => Json.Text(message, 400);

        static IResult Ok(string message) => Json.Text(message);

        /// <summary>
        /// A member reads the data of their own household, except that of members who keep it private
        /// (assignedPrivilege "Private").
        /// </summary>
        static bool CanSee(Store store, JObject me, int userId) =>
            me != null && store.SameHousehold(me, userId) && ((int)me["id"] == userId || (string)store.User(userId)["assignedPrivilege"] != "Private");

        /// <summary>
        /// A member changes their own data, that of household members who share it for editing
        /// (assignedPrivilege "Standard"), and, as the account holder, that of members without a login of their own.
        /// </summary>
        static bool CanEdit(Store store, JObject me, int userId)
        {
            if (me == null || !store.SameHousehold(me, userId)) return false;
            if ((int)me["id"] == userId) return true;
            var target = store.User(userId);
            return (string)target["assignedPrivilege"] == "Standard" || ((bool?)me["isPrimary"] == true && store.Account(userId) == null);
        }

        static string NewCode(int length = 10)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            var bytes = RandomNumberGenerator.GetBytes(length);
            return new string(bytes.Select(b => chars[b % chars.Length]).ToArray());
        }

        static string S(JToken token, string name) => (string)token?[name];

        /// <summary>Records a mail or SMS the portal sends, so a run or test can read it at /control/outbox.</summary>
        static JObject Send(Store store, string channel, string to, string subject, string body, string link = null)
        {
            var message = new JObject
            {
                ["channel"] = channel,
                ["to"] = to,
                ["subject"] = subject,
                ["body"] = body,
                ["link"] = link,
                ["sent"] = Store.Now(),
            };
            return store.Add("outbox", message);
        }

        /// <summary>Copies the fields of <paramref name="from"/> onto <paramref name="to"/>, except the protected ones and, when asked, nulls.</summary>
        static void Merge(JObject to, JObject from, bool ignoreNulls, params string[] protectedNames)
        {
            foreach (var property in from.Properties())
            {
                if (protectedNames.Contains(property.Name)) continue;
                if (ignoreNulls && property.Value.Type == JTokenType.Null) continue;
                to[property.Name] = property.Value.DeepClone();
            }
        }

        static int? Int(string text) => int.TryParse(text, out var value) ? value : null;

        static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            const double r = 3958.8;
            double rad(double d) => d * Math.PI / 180;
            var dLat = rad(lat2 - lat1);
            var dLon = rad(lon2 - lon1);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * r * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>Coordinates of a US zip code from the seed's zip table, or null.</summary>
        static (double lat, double lon)? ZipPoint(Store store, string zip)
        {
            if (zip == null) return null;
            zip = zip.Trim();
            if (zip.Length > 5) zip = zip.Substring(0, 5);
            var entry = store.Where("zipCodes", z => (string)z["zip"] == zip).FirstOrDefault();
            return entry == null ? null : ((double)entry["latitude"], (double)entry["longitude"]);
        }
    }
}
