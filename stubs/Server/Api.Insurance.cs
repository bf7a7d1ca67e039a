// Stand-ins for the insurance servers: Change Healthcare (token and eligibility, /apip, /medicalnetwork) and PokitDok (token and claim status, /oauth2, /api/v4).
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        public static void MapInsurance(WebApplication app, Store store, Auth auth)
        {
            var tokens = new Dictionary<string, (string service, DateTime expires)>();

            async Task<IResult> ClientToken(HttpRequest r, string service, int seconds)
            {
                var form = r.HasFormContentType ? await r.ReadFormAsync() : null;
                string id = form?["client_id"], secret = form?["client_secret"];
                var header = r.Headers.Authorization.ToString();
                if (header.StartsWith("Basic "))
                {
                    var parts = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':', 2);
                    if (parts.Length == 2) (id, secret) = (Uri.UnescapeDataString(parts[0]), Uri.UnescapeDataString(parts[1]));
                }
                if ((string)form?["grant_type"] != "client_credentials")
                    return Json.Result(new JObject { ["error"] = "unsupported_grant_type" }, 400);
                lock (store.Sync)
                    if (!store.Where("clients", c => (string)c["clientId"] == id && (string)c["clientSecret"] == secret && (c["grants"] as JArray)?.Any(g => (string)g == service) == true).Any())
                        return Json.Result(new JObject { ["error"] = "invalid_client" }, 401);
                var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
                lock (tokens) tokens[token] = (service, DateTime.UtcNow.AddSeconds(seconds));
                return Json.Result(new JObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = seconds });
            }

            bool Authorized(HttpRequest r, string service)
            {
                var header = r.Headers.Authorization.ToString();
                if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return false;
                lock (tokens)
                    return tokens.TryGetValue(header.Substring(7).Trim(), out var t) && t.service == service && t.expires > DateTime.UtcNow;
            }

            // Every meta block carries fixed figures (a processing time of 120, one credit billed,
            // 999 credits left, a rate-limit cap of 1000) and always says production mode. The
            // real PokitDok-style services report the calling account's actual mode, usage and
            // limits.
            JObject Meta() => new JObject
            {
                ["application_mode"] = "production",
                ["processing_time"] = 120,
                ["credits_billed"] = 1,
                ["credits_remaining"] = 999,
                ["rate_limit_amount"] = 1,
                ["rate_limit_cap"] = 1000,
                ["rate_limit_reset"] = (int)DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds(),
                ["activity_id"] = Guid.NewGuid().ToString("N"),
            };

            // Change Healthcare

            app.MapPost("/apip/auth/v2/token", (HttpRequest r) => ClientToken(r, "chc", 3600));

            app.MapPost("/medicalnetwork/pd/eligibility/v1/eligibility", async (HttpRequest r) =>
            {
                if (!Authorized(r, "chc")) return Json.Result(new JObject { ["error"] = "invalid_token" }, 401);
                var body = await Json.Read(r) as JObject;
                var member = body?["member"] as JObject;
                var partnerId = S(body, "trading_partner_id");
                lock (store.Sync)
                {
                    JObject Error(string query) => new JObject { ["meta"] = Meta(), ["data"] = new JObject { ["errors"] = new JObject { ["query"] = query } } };
                    if (member == null || string.IsNullOrWhiteSpace(S(member, "id"))) return Json.Result(Error("member.id is required"));
                    var partner = store.Where("tradingPartners", t => (string)t["chcPayerId"] == partnerId).FirstOrDefault();
                    if (partner == null) return Json.Result(Error("Unknown trading_partner_id " + partnerId));
                    var payer = new JObject { ["id"] = partnerId, ["name"] = partner["payerName"] };

                    JObject Rejected(string reason, string followUp) => new JObject
                    {
                        ["meta"] = Meta(),
                        ["data"] = new JObject
                        {
                            ["valid_request"] = false,
                            ["reject_reason"] = reason,
                            ["follow_up_action"] = followUp,
                            ["trading_partner_id"] = partnerId,
                            ["payer"] = payer,
                            ["provider"] = new JObject { ["npi"] = S(body["provider"], "npi"), ["organization_name"] = S(body["provider"], "organization_name") },
                            ["coverage"] = new JObject { ["active"] = false },
                            ["pharmacy"] = new JObject { ["is_eligible"] = false },
                            ["subscriber"] = new JObject
                            {
                                ["id"] = S(member, "id"),
                                ["birth_date"] = S(member, "birth_date"),
                                ["rejections"] = new JArray(new JObject { ["valid_request"] = false, ["reject_reason"] = reason, ["follow_up_action"] = followUp }),
                            },
                        },
                    };

                    var plan = store.Where("insurancePlans", p => (string)p["payerId"] == partnerId && (p["members"] as JArray)?.Any(m => (string)m["memberId"] == S(member, "id")) == true).FirstOrDefault();
                    if (plan == null) return Json.Result(Rejected("invalid_member_id", "please_correct_and_resubmit"));
                    var insured = plan["members"].First(m => (string)m["memberId"] == S(member, "id"));
                    if (!string.Equals((string)insured["lastName"], S(member, "last_name"), StringComparison.OrdinalIgnoreCase))
                        return Json.Result(Rejected("invalid_subscriber_insured_name", "please_correct_and_resubmit"));
                    if (!SameDate((string)insured["birthDate"], S(member, "birth_date")))
                        return Json.Result(Rejected("patient_birth_date_mismatch", "please_correct_and_resubmit"));
                    if ((bool?)plan["active"] == false)
                        return Json.Result(Rejected("no_coverage", "do_not_resubmit"));

                    // What has been applied this plan year comes from the member's (and the family's) claims.
                    var planStart = (string)plan["planBeginDate"];
                    var memberIds = plan["members"].Select(m => (string)m["memberId"]).ToList();
                    decimal Applied(IEnumerable<string> ids, bool inNetwork, bool deductibleOnly) => store.List("claims").OfType<JObject>()
                        .Where(c => ids.Contains((string)c["memberId"]) && (string)c["payerId"] == (string)plan["pokitdokPayerId"]
                            && string.CompareOrdinal((string)c["service_date"], planStart) >= 0 && ((bool?)c["in_network"] ?? true) == inNetwork
                            && (!deductibleOnly || (bool?)c["applied_to_deductible"] == true))
                        .Sum(c => Money(c["total_claim_amount"]) - Money(c["claim_payment_amount"]));

                    JObject Network(decimal limit, decimal applied)
                    {
                        applied = Math.Min(applied, limit);
                        JObject M(decimal v) => new JObject { ["amount"] = v.ToString("0.00", CultureInfo.InvariantCulture), ["currency"] = "USD" };
                        return new JObject { ["limit"] = M(limit), ["applied"] = M(applied), ["remaining"] = M(limit - applied) };
                    }
                    JObject Block(string name, bool deductibleOnly)
                    {
                        var limits = plan[name];
                        return new JObject
                        {
                            ["individual"] = new JObject
                            {
                                ["in_network"] = Network((decimal)limits["individual"]["in_network"], Applied(new[] { S(member, "id") }, true, deductibleOnly)),
                                ["out_of_network"] = Network((decimal)limits["individual"]["out_of_network"], Applied(new[] { S(member, "id") }, false, deductibleOnly)),
                            },
                            ["family"] = new JObject
                            {
                                ["in_network"] = Network((decimal)limits["family"]["in_network"], Applied(memberIds, true, deductibleOnly)),
                                ["out_of_network"] = Network((decimal)limits["family"]["out_of_network"], Applied(memberIds, false, deductibleOnly)),
                            },
                        };
                    }

                    var eligibility = new JObject
                    {
                        ["meta"] = Meta(),
                        ["data"] = new JObject
                        {
                            ["valid_request"] = true,
                            ["trading_partner_id"] = partnerId,
                            ["payer"] = payer,
                            ["subscriber"] = new JObject { ["id"] = S(member, "id"), ["first_name"] = insured["firstName"], ["last_name"] = insured["lastName"], ["birth_date"] = insured["birthDate"] },
                            ["summary"] = new JObject { ["deductible"] = Block("deductible", true), ["out_of_pocket"] = Block("outOfPocket", false) },
                            ["coverage"] = new JObject
                            {
                                ["active"] = true,
                                ["level"] = "family",
                                ["insurance_type"] = plan["insuranceType"],
                                ["plan_description"] = plan["planName"],
                                ["plan_number"] = plan["planNumber"],
                                ["group_number"] = plan["groupNumber"],
                                ["group_description"] = plan["groupDescription"],
                                ["eligibility_begin_date"] = insured["eligibilityBeginDate"] ?? plan["planBeginDate"],
                                ["plan_begin_date"] = plan["planBeginDate"],
                                ["plan_end_date"] = plan["planEndDate"],
                                ["service_date"] = DateTime.UtcNow.ToString("yyyy-MM-dd"),
                                ["copay"] = plan["copay"]?.DeepClone() ?? new JArray(),
                                ["limitations"] = Limitations(store, plan, S(member, "id")),
                                ["deductibles"] = new JArray(),
                                ["out_of_pocket"] = new JArray(),
                                ["coinsurance"] = new JArray(),
                                ["contacts"] = plan["contacts"]?.DeepClone() ?? new JArray(),
                                ["service_types"] = new JArray("health_benefit_plan_coverage"),
                                ["service_type_codes"] = new JArray("30"),
                                ["plans"] = new JArray(),
                            },
                            ["pharmacy"] = new JObject { ["is_eligible"] = true, ["copay"] = plan["pharmacyCopay"]?.DeepClone() ?? new JArray() },
                        },
                    };
                    return Json.Result(eligibility);
                }
            });

            // PokitDok

            app.MapPost("/oauth2/token", (HttpRequest r) => ClientToken(r, "pokitdok", 3600));

            app.MapPost("/api/v4/claims/status", async (HttpRequest r) =>
            {
                if (!Authorized(r, "pokitdok")) return Json.Result(new JObject { ["error"] = "invalid_token" }, 401);
                var body = await Json.Read(r) as JObject;
                var patient = body?["patient"] as JObject;
                var provider = body?["provider"] as JObject;
                var partnerId = S(body, "trading_partner_id");
                lock (store.Sync)
                {
                    var partner = store.Where("tradingPartners", t => (string)t["pokitdokTPID"] == partnerId).FirstOrDefault();
                    var payer = new JObject { ["id"] = partnerId, ["name"] = partner?["payerName"] };
                    var since = S(body, "service_date") ?? "0000";
                    var claims = partner == null || patient == null ? new List<JObject>() : store.Where("claims", c =>
                        (string)c["payerId"] == partnerId && (string)c["memberId"] == S(patient, "id")
                        && string.CompareOrdinal((string)c["service_date"], since) >= 0
                        && (string.IsNullOrEmpty(S(provider, "npi")) || (string)c["providerNpi"] == S(provider, "npi"))).ToList();
                    var data = new JObject
                    {
                        ["client_id"] = "velteno",
                        ["correlation_id"] = Guid.NewGuid().ToString(),
                        ["trading_partner_id"] = partnerId,
                        ["payer"] = payer,
                        ["submitter"] = new JObject { ["id"] = "velteno", ["organization_name"] = "Velteno" },
                    };
                    if (claims.Count == 0)
                    {
                        data["providers"] = new JArray(new JObject
                        {
                            ["npi"] = S(provider, "npi"),
                            ["organization_name"] = ((S(provider, "first_name") ?? "") + " " + (S(provider, "last_name") ?? "")).Trim(),
                            ["trace_number"] = Guid.NewGuid().ToString("N").Substring(0, 12),
                            ["statuses"] = new JArray(new JObject
                            {
                                ["status_category"] = "Data Search Unsuccessful - The payer is unable to return status on the requested claim(s) based on the submitted search criteria.",
                                ["status_category_code"] = "D0",
                                ["status_code"] = "Entity not found.",
                                ["status_code_value"] = "35",
                                ["status_effective_date"] = DateTime.UtcNow.ToString("yyyy-MM-dd"),
                            }),
                        });
                        return Json.Result(new JObject { ["meta"] = Meta(), ["data"] = data });
                    }
                    data["providers"] = new JArray(new JObject { ["first_name"] = S(provider, "first_name"), ["last_name"] = S(provider, "last_name"), ["npi"] = S(provider, "npi") });
                    data["patient"] = new JObject
                    {
                        ["claims"] = new JArray(claims.Select(c =>
                        {
                            var copy = (JObject)c.DeepClone();
                            foreach (var name in new[] { "memberId", "payerId", "providerNpi", "in_network" }) copy.Remove(name);
                            return copy;
                        })),
                    };
                    return Json.Result(new JObject { ["meta"] = Meta(), ["data"] = data });
                }
            });
        }

        static decimal Money(JToken amount) =>
            decimal.TryParse((string)amount?["amount"], NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0;

        /// <summary>Visit limits of the plan, with what is left after the member's claims for those services this plan year.</summary>
        static JArray Limitations(Store store, JObject plan, string memberId)
        {
            var result = new JArray();
            foreach (var limit in (plan["limitations"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
            {
                var cpts = (limit["cptCodes"] as JArray)?.Select(c => (string)c).ToList() ?? new List<string>();
                var used = store.List("claims").OfType<JObject>()
                    .Where(c => (string)c["memberId"] == memberId && string.CompareOrdinal((string)c["service_date"], (string)plan["planBeginDate"]) >= 0)
                    .SelectMany(c => (c["services"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                    .Count(s => cpts.Contains((string)s["cpt_code"]));
                var total = (float?)limit["quantity"] ?? 0;
                JObject Row(string period, float quantity) => new JObject
                {
                    ["time_period_qualifier"] = period,
                    ["service_types"] = limit["service_types"]?.DeepClone(),
                    ["service_type_codes"] = limit["service_type_codes"]?.DeepClone(),
                    ["in_plan_network"] = limit["in_plan_network"] ?? "yes",
                    ["coverage_level"] = "employee_and_spouse",
                    ["plan_description"] = plan["planName"],
                    ["quantity"] = quantity,
                    ["quantity_qualifier"] = limit["quantity_qualifier"] ?? "visits",
                    ["messages"] = new JArray(),
                };
                result.Add(Row("calendar_year", total));
                result.Add(Row("remaining", Math.Max(0, total - used)));
            }
            return result;
        }
    }
}
