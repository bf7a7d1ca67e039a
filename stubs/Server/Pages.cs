// Stand-in for the web pages the app opens on BASE_APP: the symptom checker and its "about" page.
using System.Net;

namespace Velteno.Server
{
    public static partial class Api
    {
        public static void MapPages(WebApplication app, Store store)
        {
            app.MapGet("/ED05D75FB4C1/F7125899F4304227929D8B12D0F1093F", (string g, int? a) =>
            {
                var who = (g == "f" ? "female" : g == "m" ? "male" : "person") + (a is >= 12 and <= 130 ? $", {a} years old" : "");
                List<string> symptoms;
                lock (store.Sync)
                    symptoms = store.List("symptoms").Select(s => (string)s).ToList();
                var items = string.Join("", symptoms.Select(s => $"<li><a href=\"?g={WebUtility.UrlEncode(g)}&a={a}&s={WebUtility.UrlEncode(s)}\">{WebUtility.HtmlEncode(s)}</a></li>"));
                return Results.Content($"<!DOCTYPE html><html><head><title>Symptom checker</title></head><body><h1>Symptom checker</h1><p>Checking symptoms for a {WebUtility.HtmlEncode(who)}.</p><p>Where does it hurt?</p><ul>{items}</ul></body></html>", "text/html; charset=utf-8");
            });

            app.MapGet("/Dashboard/SymptomChecker", () =>
                Results.Content("<!DOCTYPE html><html><head><title>About the symptom checker</title></head><body><h1>About the symptom checker</h1><p>The symptom checker asks about your symptoms and suggests where to get care. It does not replace a visit to a clinician. In an emergency call 911.</p></body></html>", "text/html; charset=utf-8"));
        }
    }
}
