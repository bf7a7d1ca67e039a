// Stand-ins for the Resources tab's servers: saved links and search history (/mazapi), the procedure list,
// CleverRx (/external), Google Custom Search (/customsearch/v1), the NPI registry (/api/) and the procedure price service (/json_results).
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        public static void MapResources(RouteGroupBuilder api, WebApplication app, Store store)
        {
            // Saved links ("custom buttons")

            IEnumerable<JObject> MyLinks(JObject me)
            {
                var type = CurrentSubscriptionType(store, me);
                return store.Where("links", l => (int?)l["userProfileId"] == (int)me["id"] || ((int?)l["subscriptionTypeId"] ?? 0) > 0 && (int?)l["subscriptionTypeId"] == type);
            }

            JObject Masked(JObject link)
            {
                var copy = (JObject)link.DeepClone();
                copy["linkUsername"] = null;
                copy["linkPassword"] = null;
                return copy;
            }

            string CheckLink(JObject body)
            {
                if (string.IsNullOrWhiteSpace(S(body, "linkTitle"))) return "The link needs a title.";
                if (!Uri.TryCreate(S(body, "link"), UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return "The link is not a web address.";
                return null;
            }

            api.MapGet("/v1/members/data/links/current", (HttpContext h) =>
            {
                lock (store.Sync) return Json.Result(new JArray(MyLinks(Me(h, store)).Select(Masked)));
            });

            api.MapGet("/v1/members/data/links/current/{id:int}/decrypt", (int id, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var link = MyLinks(Me(h, store)).FirstOrDefault(l => (int)l["id"] == id);
                    return link == null ? NotFound("No such link.") : Json.Result(link);
                }
            });

            api.MapPost("/v1/members/data/links/current", async (HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The link is missing.");
                var error = CheckLink(body);
                if (error != null) return BadRequest(error);
                lock (store.Sync)
                {
                    var link = new JObject
                    {
                        ["userProfileId"] = (int)Me(h, store)["id"],
                        ["linkTitle"] = S(body, "linkTitle"),
                        ["link"] = S(body, "link"),
                        ["linkUsername"] = S(body, "linkUsername"),
                        ["linkPassword"] = S(body, "linkPassword"),
                        ["notes"] = S(body, "notes"),
                        ["subscriptionTypeId"] = null,
                    };
                    return Json.Result(Masked(store.Add("links", link)));
                }
            });

            api.MapPut("/v1/members/data/links/current/{id:int}", async (int id, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The link is missing.");
                var error = CheckLink(body);
                if (error != null) return BadRequest(error);
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    var link = MyLinks(me).FirstOrDefault(l => (int)l["id"] == id);
                    if (link == null) return NotFound("No such link.");
                    if ((int?)link["userProfileId"] != (int)me["id"]) return Forbidden("Links that come with your plan cannot be changed.");
                    foreach (var name in new[] { "linkTitle", "link", "linkUsername", "linkPassword", "notes" })
                        link[name] = S(body, name);
                    return Json.Result(Masked(link));
                }
            });

            api.MapDelete("/v1/members/data/links/current/{id:int}", (int id, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    var link = MyLinks(me).FirstOrDefault(l => (int)l["id"] == id);
                    if (link == null) return NotFound("No such link.");
                    if ((int?)link["userProfileId"] != (int)me["id"]) return Forbidden("Links that come with your plan cannot be deleted.");
                    link.Remove();
                    return Ok("Link deleted.");
                }
            });

            // Search history

            api.MapGet("/v1/members/searchhistory/current", (HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    return Json.Result(new JArray(store.Where("searchHistory", s => (int)s["userProfileId"] == (int)me["id"]).OrderByDescending(s => (string)s["searchDate"])));
                }
            });

            api.MapPost("/v1/members/searchhistory/current", async (HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null || string.IsNullOrWhiteSpace(S(body, "searchUrl"))) return BadRequest("The search is missing.");
                lock (store.Sync)
                {
                    var entry = new JObject
                    {
                        ["userProfileId"] = (int)Me(h, store)["id"],
                        ["searchUrl"] = S(body, "searchUrl"),
                        ["searchEngine"] = S(body, "searchEngine"),
                        ["searchTitle"] = S(body, "searchTitle"),
                        ["searchDescription"] = S(body, "searchDescription"),
                        ["searchEngineSubCategory"] = S(body, "searchEngineSubCategory"),
                        ["searchDate"] = S(body, "searchDate") ?? Store.Now(),
                    };
                    return Json.Result(store.Add("searchHistory", entry));
                }
            });

            api.MapDelete("/v1/members/searchhistory/current", (HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    foreach (var s in store.Where("searchHistory", s => (int)s["userProfileId"] == (int)me["id"])) s.Remove();
                    return Json.Result(new JArray());
                }
            });

            // Procedure list

            api.MapGet("/v2/CPTCode", () => { lock (store.Sync) return Json.Result(store.List("cptCodes")); });

            // CleverRx

            var cleverSessions = new Dictionary<string, DateTime>();
            bool CleverAuthorized(HttpRequest r)
            {
                var header = r.Headers.Authorization.ToString();
                if (!header.StartsWith("Bearer ")) return false;
                lock (cleverSessions)
                    return cleverSessions.TryGetValue(header.Substring(7).Trim(), out var expires) && expires > DateTime.UtcNow;
            }

            app.MapPost("/external/authenticate", async (HttpRequest r) =>
            {
                var body = await Json.Read(r);
                string key;
                lock (store.Sync) key = (string)store.Settings["cleverRxApiKey"];
                if (S(body, "apiKey") != key) return Json.Result(new JObject { ["message"] = "Invalid API key" }, 401);
                var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
                var expires = DateTime.UtcNow.AddHours(1);
                lock (cleverSessions) cleverSessions[token] = expires;
                return Json.Result(new JObject { ["accessToken"] = token, ["expirationDate"] = expires.ToString("yyyy-MM-ddTHH:mm:ssZ") });
            });

            app.MapGet("/external/search", (string drugName, HttpRequest r) =>
            {
                if (!CleverAuthorized(r)) return Results.Unauthorized();
                var term = (drugName ?? "").Trim();
                if (term.Length < 2) return BadRequest("drugName needs at least 2 characters.");
                lock (store.Sync)
                {
                    var names = store.List("drugs").SelectMany(d => new[] { (string)d["brand"]?["name"], (string)d["generic"]?["name"] })
                        .Where(n => n != null && n.Contains(term, StringComparison.OrdinalIgnoreCase)).Distinct(StringComparer.OrdinalIgnoreCase)
                        .OrderBy(n => n.StartsWith(term, StringComparison.OrdinalIgnoreCase) ? 0 : 1).ThenBy(n => n);
                    return Json.Result(new JObject { ["results"] = new JArray(names) });
                }
            });

            app.MapGet("/external/drug-structure", (string drugName, HttpRequest r) =>
            {
                if (!CleverAuthorized(r)) return Results.Unauthorized();
                lock (store.Sync)
                {
                    var drug = store.List("drugs").OfType<JObject>().FirstOrDefault(d =>
                        string.Equals((string)d["brand"]?["name"], drugName, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals((string)d["generic"]?["name"], drugName, StringComparison.OrdinalIgnoreCase));
                    return drug == null ? NotFound("Drug not found") : Json.Result(drug);
                }
            });

            app.MapPost("/external/price", async (HttpRequest r) =>
            {
                if (!CleverAuthorized(r)) return Results.Unauthorized();
                var body = await Json.Read(r) as JObject;
                var ndc = S(body, "ndc");
                var quantity = (double?)body?["quantity"] ?? 0;
                if (ndc == null || quantity <= 0) return BadRequest("ndc and quantity are required.");
                lock (store.Sync)
                {
                    JObject form = null, dispensable = null, ndcEntry = null;
                    string drugName = null;
                    foreach (var drug in store.List("drugs").OfType<JObject>())
                        foreach (var kind in new[] { "brand", "generic" })
                            foreach (var f in (drug[kind]?["doseForms"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                                foreach (var d in (f["dispensables"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                                    foreach (var n in (d["ndcs"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                                        if ((string)n["ndc"] == ndc && ndcEntry == null)
                                            (form, dispensable, ndcEntry, drugName) = (f, d, n, (string)drug[kind]["name"]);
                    if (ndcEntry == null) return NotFound("Unknown NDC");
                    var zip = S(body, "zipcode");
                    var origin = ZipPoint(store, zip);
                    if (origin == null) return BadRequest("Unknown zip code");
                    var radius = (double?)store.Settings["pharmacyRadiusMiles"] ?? 25;
                    var display = (dispensable["dispensedQuantities"] as JArray)?.FirstOrDefault(q => (double?)q["quantity"] == quantity)?["displayQuantity"];
                    var picked = new JObject
                    {
                        ["zipcode"] = zip,
                        ["isGeneric"] = (bool?)ndcEntry["isGeneric"] ?? false,
                        ["forceBranded"] = (bool?)body["forceBranded"] ?? false,
                        ["drugName"] = drugName,
                        ["strengthItem"] = (string)dispensable["strengthItem"],
                        ["form"] = (string)form["form"],
                        ["ndc"] = ndc,
                        ["quantity"] = quantity.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        ["displayQuantity"] = (string)display ?? quantity + " " + (string)form["form"],
                    };
                    var prices = new List<JObject>();
                    foreach (var pharmacy in store.List("pharmacies").OfType<JObject>())
                    {
                        var unit = (double?)pharmacy["prices"]?[ndc];
                        if (unit == null) continue;
                        var distance = Math.Round(Distance(origin.Value.lat, origin.Value.lon, (double)pharmacy["latitude"], (double)pharmacy["longitude"]), 1);
                        if (distance > radius) continue;
                        prices.Add(new JObject
                        {
                            ["pickedDrug"] = picked.DeepClone(),
                            ["pharmacy"] = pharmacy["pharmacy"],
                            ["pharmacyType"] = pharmacy["pharmacyType"],
                            ["nabp"] = pharmacy["nabp"],
                            ["street1"] = pharmacy["street1"],
                            ["street2"] = pharmacy["street2"],
                            ["city"] = pharmacy["city"],
                            ["state"] = pharmacy["state"],
                            ["zipCode"] = pharmacy["zipCode"],
                            ["ndc"] = ndc,
                            ["price"] = Math.Round(unit.Value * quantity, 2),
                            ["latitude"] = pharmacy["latitude"],
                            ["longitude"] = pharmacy["longitude"],
                            ["distance"] = distance,
                            ["coupon"] = store.Settings["cleverRxCoupon"]?.DeepClone(),
                            ["closest"] = false,
                            ["cheapest"] = false,
                            ["preferredPharmacy"] = false,
                            ["preferredPharmacyType"] = false,
                            ["phoneNumber"] = pharmacy["phoneNumber"],
                        });
                    }
                    prices = prices.OrderBy(p => (double)p["price"]).ToList();
                    if (prices.Count > 0)
                    {
                        prices[0]["cheapest"] = true;
                        prices.OrderBy(p => (double)p["distance"]).First()["closest"] = true;
                    }
                    return Json.Result(new JObject { ["pickedDrug"] = picked, ["prices"] = new JArray(prices) });
                }
            });

            // Google Custom Search

            app.MapGet("/customsearch/v1", (string key, string cx, string q) =>
            {
                lock (store.Sync)
                {
                    JObject Error(int code, string message) => new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message, ["status"] = "INVALID_ARGUMENT" } };
                    if (key != (string)store.Settings["googleApiKey"]) return Json.Result(Error(400, "API key not valid. Please pass a valid API key."), 400);
                    var engine = store.Where("searchEngines", e => (string)e["cx"] == cx).FirstOrDefault();
                    if (engine == null) return Json.Result(Error(400, "Request contains an invalid argument."), 400);
                    var words = (q ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0) return Json.Result(Error(400, "Missing query."), 400);
                    var sites = (engine["sites"] as JArray)?.Select(s => (string)s).ToList() ?? new List<string>();
                    // Documents are matched only when every query word appears, ignoring case,
                    // inside their title and snippet, and only on hosts of the engine's sites or
                    // their subdomains; there is no ranking, and paging arguments such as start
                    // and num are not read, so the answer always holds at most the first 10
                    // matches in store order, unlike Google Custom Search, which ranks pages from
                    // its web index and pages through them. htmlTitle and htmlSnippet are plain
                    // copies here, while Google marks the matched terms in them with bold tags.
                    var items = store.List("searchDocuments").OfType<JObject>().Where(d =>
                    {
                        var host = new Uri((string)d["link"]).Host;
                        if (sites.Count > 0 && !sites.Any(s => host == s || host.EndsWith("." + s))) return false;
                        var text = (string)d["title"] + " " + (string)d["snippet"];
                        return words.All(w => text.Contains(w, StringComparison.OrdinalIgnoreCase));
                    }).Take(10).Select(d => new JObject
                    {
                        ["kind"] = "customsearch#result",
                        ["title"] = d["title"],
                        ["htmlTitle"] = d["title"],
                        ["link"] = d["link"],
                        ["displayLink"] = new Uri((string)d["link"]).Host,
                        ["snippet"] = d["snippet"],
                        ["htmlSnippet"] = d["snippet"],
                        ["pagemap"] = new JObject { ["metatags"] = new JArray(new JObject { ["cdc:last_updated"] = d["updated"], ["article:published_time"] = d["updated"] }) },
                    }).ToList();
                    // totalResults and formattedTotalResults carry the number of returned items,
                    // so never more than 10, whereas Google reports an estimate of all matching
                    // pages, usually far above the ten on one page.
                    var result = new JObject
                    {
                        ["kind"] = "customsearch#search",
                        ["queries"] = new JObject { ["request"] = new JArray(new JObject { ["searchTerms"] = q, ["count"] = items.Count, ["cx"] = cx }) },
                        ["context"] = new JObject { ["title"] = (string)engine["title"] ?? "Health search" },
                        ["searchInformation"] = new JObject { ["totalResults"] = items.Count.ToString(), ["formattedTotalResults"] = items.Count.ToString() },
                    };
                    if (items.Count > 0) result["items"] = new JArray(items);
                    return Json.Result(result);
                }
            });

            // NPI registry

            app.MapGet("/api/", (HttpRequest r) =>
            {
                var query = r.Query;
                JObject Errors(string description) => new JObject { ["Errors"] = new JArray(new JObject { ["description"] = description, ["field"] = "version", ["number"] = "04" }) };
                if (query["version"] != "2.1") return Json.Result(Errors("Unsupported Version"));
                string Q(string name) => string.IsNullOrWhiteSpace(query[name]) ? null : query[name].ToString().Trim();
                // Only these six criteria, plus limit and skip, are read; the NPPES registry also
                // accepts others, such as enumeration_type, organization_name,
                // taxonomy_description and address_purpose, which this stub ignores, so a search
                // made only with those gets the "No valid search criteria provided" error here.
                string number = Q("number"), first = Q("first_name"), last = Q("last_name"), city = Q("city"), state = Q("state"), postal = Q("postal_code");
                if (new[] { number, first, last, city, state, postal }.All(x => x == null))
                    return Json.Result(Errors("No valid search criteria provided"));
                if (state != null && new[] { number, first, last, city, postal }.All(x => x == null))
                    return Json.Result(Errors("State may not be the only criteria"));
                var limit = Math.Clamp(Int(Q("limit")) ?? 10, 1, 200);
                var skip = Math.Max(Int(Q("skip")) ?? 0, 0);
                // Every first name, last name, city and postal code filter matches as a
                // case-insensitive prefix, with trailing asterisks dropped, so "smi" finds "Smith"
                // even without a wildcard; the NPPES registry matches names and city exactly
                // unless a trailing asterisk is given after at least two characters.
                bool Starts(string value, string prefix) => prefix == null || (value ?? "").StartsWith(prefix.TrimEnd('*'), StringComparison.OrdinalIgnoreCase);
                lock (store.Sync)
                {
                    var matches = store.List("npiRegistry").OfType<JObject>().Where(p =>
                    {
                        var addresses = (p["addresses"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
                        return (number == null || (string)p["number"] == number)
                            && Starts((string)p["basic"]?["first_name"], first) && Starts((string)p["basic"]?["last_name"], last)
                            && (city == null && state == null && postal == null || addresses.Any(a =>
                                Starts((string)a["city"], city) && (state == null || string.Equals((string)a["state"], state, StringComparison.OrdinalIgnoreCase)) && Starts((string)a["postal_code"], postal)));
                    }).Skip(skip).Take(limit).ToList();
                    return Json.Result(new JObject { ["result_count"] = matches.Count, ["results"] = new JArray(matches) });
                }
            });

            // Procedure prices

            app.MapGet("/json_results/{cpt}/{zip}/{radius}/{limit}", (string cpt, string zip, string radius, int limit, HttpRequest r) =>
            {
                var header = r.Headers.Authorization.ToString();
                string expected;
                lock (store.Sync) expected = (string)store.Settings["priceServiceLogin"];
                if (!header.StartsWith("Basic ") || Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())) != expected)
                    return Results.Unauthorized();
                if (!double.TryParse(radius, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var miles) || miles <= 0)
                    return BadRequest("radius must be a number of miles");
                lock (store.Sync)
                {
                    var origin = ZipPoint(store, zip);
                    if (origin == null) return Json.Text("no results");
                    var rows = store.List("facilities").OfType<JObject>()
                        .Where(f => f["prices"]?[cpt] != null)
                        .Select(f => (f, d: Distance(origin.Value.lat, origin.Value.lon, (double)f["latitude"], (double)f["longitude"])))
                        .Where(x => x.d <= miles).OrderBy(x => x.d).Take(limit)
                        .Select(x => new JObject
                        {
                            ["name"] = x.f["name"],
                            ["address"] = x.f["address"],
                            ["phone"] = x.f["phone"],
                            ["distance"] = x.d.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture),
                            ["charge"] = x.f["prices"][cpt]["charge"],
                            ["cash price"] = x.f["prices"][cpt]["cash"],
                            ["network"] = x.f["network"],
                            ["reimbursement"] = x.f["prices"][cpt]["reimbursement"],
                        }).ToList();
                    if (rows.Count == 0) return Json.Text("no results");
                    // The answer opens with a row naming the search; the price rows follow it.
                    var procedure = store.Where("cptCodes", c => (string)c["cptCode"] == cpt).FirstOrDefault();
                    rows.Insert(0, new JObject { ["name"] = (string)procedure?["procedureName"] ?? cpt, ["address"] = zip, ["distance"] = radius });
                    return Json.Result(new JArray(rows));
                }
            });
        }
    }
}
