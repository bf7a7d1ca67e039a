// Stand-in for the health portal API (/mazapi): health records, providers and their notes, appointments, the PAM survey.
using System.Globalization;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        public static void MapHealth(RouteGroupBuilder api, Store store)
        {
            // Health records

            api.MapGet("/v1/members/records/{userId:int}", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    return Json.Result(new JArray(store.Where("records", r => (int)r["userProfileId"] == userId)));
                }
            });

            api.MapPost("/v1/members/records/{userId:int}", async (int userId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The record is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var label = S(body["medicalRecordType"], "recordType");
                    var type = store.Where("recordTypes", t => string.Equals((string)t["recordType"], label, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (type == null) return BadRequest("Unknown record type " + label + ".");
                    if (string.IsNullOrWhiteSpace(S(body, "title"))) return BadRequest("The record needs a title.");
                    var record = new JObject
                    {
                        ["userProfileId"] = userId,
                        ["medicalRecordType"] = type.DeepClone(),
                        ["documents"] = body["documents"]?.DeepClone() ?? new JArray(),
                        ["notes"] = S(body, "notes"),
                        ["title"] = S(body, "title"),
                        ["detail"] = S(body, "detail"),
                        ["recordDate"] = S(body, "recordDate") ?? Store.Now(),
                        ["created"] = Store.Now(),
                    };
                    return Json.Result(store.Add("records", record));
                }
            });

            api.MapDelete("/v1/members/records/{userId:int}/{recordId:int}", (int userId, int recordId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var record = store.Find("records", recordId);
                    if (record == null || (int)record["userProfileId"] != userId) return NotFound("No such record.");
                    record.Remove();
                    return Ok("Record deleted.");
                }
            });

            api.MapGet("/v1/members/records/{userId:int}/share/{email}", (int userId, string email, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    if (!email.Contains('@')) return BadRequest("The email address is not valid.");
                    var records = store.Where("records", r => (int)r["userProfileId"] == userId).ToList();
                    if (records.Count == 0) return Ok("");
                    var user = store.User(userId);
                    var text = new StringBuilder($"Health summary of {user["firstName"]} {user["lastName"]}\n");
                    foreach (var group in records.GroupBy(r => (string)r["medicalRecordType"]?["recordType"]))
                    {
                        text.Append('\n').Append(group.Key).Append('\n');
                        foreach (var r in group)
                            text.Append("- ").Append((string)r["title"]).Append(string.IsNullOrEmpty((string)r["detail"]) ? "" : ": " + (string)r["detail"]).Append('\n');
                    }
                    Send(store, "Email", email, "Health summary", text.ToString());
                    return Ok("The health summary has been sent to " + email + ".");
                }
            });

            // Providers

            api.MapGet("/v1/members/providers/{userId:int}", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    return Json.Result(new JArray(store.Where("providers", p => (int)p["userProfileId"] == userId)));
                }
            });

            api.MapPost("/v1/members/providers/{userId:int}/npi", async (int userId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                var results = body?["results"] as JArray;
                if (results == null || results.Count == 0) return BadRequest("No provider was given.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    foreach (var npi in results.OfType<JObject>())
                    {
                        var basic = npi["basic"] as JObject ?? new JObject();
                        var number = (long?)npi["number"] ?? 0;
                        if (number > 0 && store.Where("providers", p => (int)p["userProfileId"] == userId && (string)p["npi"] == number.ToString()).Any())
                            return BadRequest("This provider is already in your list.");
                        if (string.IsNullOrWhiteSpace(S(basic, "first_name")) && string.IsNullOrWhiteSpace(S(basic, "last_name")) && string.IsNullOrWhiteSpace(S(basic, "organization_name")))
                            return BadRequest("The provider needs a name.");
                        var addresses = (npi["addresses"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
                        var address = addresses.FirstOrDefault(a => (string)a["address_purpose"] == "LOCATION") ?? addresses.FirstOrDefault() ?? new JObject();
                        var taxonomy = (npi["taxonomies"] as JArray)?.OfType<JObject>().FirstOrDefault();
                        var first = !store.Where("providers", p => (int)p["userProfileId"] == userId).Any();
                        store.Add("providers", new JObject
                        {
                            ["userProfileId"] = userId,
                            ["certification"] = S(basic, "credential"),
                            ["firstName"] = S(basic, "first_name"),
                            ["lastName"] = S(basic, "last_name"),
                            ["organization"] = S(basic, "organization_name"),
                            ["providerType"] = S(npi, "enumeration_type"),
                            ["city"] = S(address, "city"),
                            ["state"] = S(address, "state"),
                            ["zip"] = S(address, "postal_code"),
                            ["taxonomies"] = S(taxonomy, "desc"),
                            ["phone"] = S(address, "telephone_number"),
                            ["fax"] = S(address, "fax_number"),
                            ["npi"] = number > 0 ? number.ToString() : null,
                            ["isInsuranceProvider"] = false,
                            ["isPrimary"] = first,
                            ["npiInfo"] = addresses.Count > 0 && taxonomy != null ? npi.DeepClone() : null,
                        });
                    }
                    return Json.Result(new JArray(store.Where("providers", p => (int)p["userProfileId"] == userId)));
                }
            });

            api.MapDelete("/v1/members/providers/{userId:int}/{providerId:int}", (int userId, int providerId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var provider = store.Find("providers", providerId);
                    if (provider == null || (int)provider["userProfileId"] != userId) return NotFound("No such provider.");
                    provider.Remove();
                    foreach (var note in store.Where("providerNotes", n => (int)n["providerId"] == providerId)) note.Remove();
                    return Ok("Provider removed.");
                }
            });

            api.MapGet("/v1/members/providers/primary/{userId:int}", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    return Json.Result(new JArray(store.Where("providers", p => (int)p["userProfileId"] == userId && (bool?)p["isPrimary"] == true)));
                }
            });

            IResult SetPrimary(int userId, int providerId, bool primary, HttpContext h)
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var provider = store.Find("providers", providerId);
                    if (provider == null || (int)provider["userProfileId"] != userId) return NotFound("No such provider.");
                    if (primary)
                        foreach (var other in store.Where("providers", p => (int)p["userProfileId"] == userId)) other["isPrimary"] = false;
                    provider["isPrimary"] = primary;
                    return Ok(primary ? "Primary provider set." : "Primary provider unset.");
                }
            }
            api.MapPost("/v1/members/providers/primary/{userId:int}/{providerId:int}", (int userId, int providerId, HttpContext h) => SetPrimary(userId, providerId, true, h));
            api.MapDelete("/v1/members/providers/primary/{userId:int}/{providerId:int}", (int userId, int providerId, HttpContext h) => SetPrimary(userId, providerId, false, h));

            api.MapPost("/v1/members/providers/contact/{providerId:int}", async (int providerId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The address is missing.");
                lock (store.Sync)
                {
                    var provider = store.Find("providers", providerId);
                    if (provider == null || !CanEdit(store, Me(h, store), (int)provider["userProfileId"])) return NotFound("No such provider.");
                    if (body["address1"] != null) provider["address1"] = S(body, "address1");
                    if (body["city"] != null) provider["city"] = S(body, "city");
                    if (body["stateCode"] != null) provider["state"] = S(body, "stateCode");
                    if (body["phoneNumber"] != null) provider["phone"] = S(body, "phoneNumber");
                    if (provider["npiInfo"]?["addresses"] is JArray addresses && addresses.FirstOrDefault() is JObject a)
                    {
                        if (body["address1"] != null) a["address_1"] = S(body, "address1");
                        if (body["city"] != null) a["city"] = S(body, "city");
                        if (body["stateCode"] != null) a["state"] = S(body, "stateCode");
                        if (body["phoneNumber"] != null) a["telephone_number"] = S(body, "phoneNumber");
                    }
                    var update = (JObject)body.DeepClone();
                    update["providerId"] = providerId;
                    update["userProfileId"] = provider["userProfileId"];
                    return Json.Result(store.Add("providerContacts", update));
                }
            });

            api.MapGet("/v1/members/providers/notes/provider/{userId:int}/{providerId:int}", (int userId, int providerId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    return Json.Result(new JArray(store.Where("providerNotes", n => (int)n["userProfileId"] == userId && (int)n["providerId"] == providerId)));
                }
            });

            api.MapPost("/v1/members/providers/notes/{userId:int}", async (int userId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The note is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var providerId = (int?)body["providerId"] ?? 0;
                    var provider = store.Find("providers", providerId);
                    if (provider == null || (int)provider["userProfileId"] != userId) return NotFound("No such provider.");
                    return Json.Result(store.Add("providerNotes", new JObject { ["userProfileId"] = userId, ["providerId"] = providerId, ["note"] = S(body, "note") }));
                }
            });

            api.MapPut("/v1/members/providers/notes/{userId:int}/{noteId:int}", async (int userId, int noteId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The note is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var note = store.Find("providerNotes", noteId);
                    if (note == null || (int)note["userProfileId"] != userId) return NotFound("No such note.");
                    note["note"] = S(body, "note");
                    return Json.Result(note);
                }
            });

            // Appointments

            JObject Shown(JObject a)
            {
                var copy = (JObject)a.DeepClone();
                var provider = (int?)a["providerId"] is int pid ? store.Find("providers", pid) : null;
                copy["providerInfo"] = provider?.DeepClone();
                return copy;
            }

            JArray Appointments(Func<JObject, bool> filter) =>
                new JArray(store.Where("appointments", filter).OrderBy(a => (string)a["scheduledTime"]).Select(Shown));

            // Fills an appointment from what the member sent; the provider, if any, must be one of the member's. Gives the error, if any.
            string Fill(JObject appointment, JObject body, int userId)
            {
                if (!DateTime.TryParse(S(body, "scheduledTime"), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var time))
                    return "The appointment needs a time.";
                var providerId = (int?)body["providerId"];
                var provider = providerId is int pid ? store.Find("providers", pid) : null;
                if (providerId != null && (provider == null || (int)provider["userProfileId"] != userId)) return "No such provider.";
                appointment["userProfileId"] = userId;
                appointment["scheduledTime"] = time.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
                appointment["providerId"] = providerId;
                foreach (var field in new[] { "notes", "npiid", "location", "priorNotification", "facilityName", "reason" })
                    appointment[field] = S(body, field);
                foreach (var field in new[] { "appointmentReview", "checkList", "amazeCheckList" })
                    appointment[field] = body[field]?.DeepClone();
                return null;
            }

            api.MapGet("/v1/members/appointments/current", (HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    return Json.Result(Appointments(a => (int)a["userProfileId"] == (int)me["id"]));
                }
            });

            api.MapGet("/v1/members/appointments/{userId:int}", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    return Json.Result(Appointments(a => (int)a["userProfileId"] == userId));
                }
            });

            api.MapPost("/v1/members/appointments/{userId:int}", async (int userId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The appointment is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var appointment = new JObject();
                    var error = Fill(appointment, body, userId);
                    if (error != null) return BadRequest(error);
                    return Json.Result(Shown(store.Add("appointments", appointment)));
                }
            });

            api.MapPut("/v1/members/appointments/{userId:int}/{apptId:int}", async (int userId, int apptId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The appointment is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var appointment = store.Find("appointments", apptId);
                    if (appointment == null || (int)appointment["userProfileId"] != userId) return NotFound("No such appointment.");
                    var error = Fill(appointment, body, userId);
                    return error != null ? BadRequest(error) : Json.Result(Shown(appointment));
                }
            });

            api.MapDelete("/v1/members/appointments/{userId:int}/{apptId:int}", (int userId, int apptId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var appointment = store.Find("appointments", apptId);
                    if (appointment == null || (int)appointment["userProfileId"] != userId) return NotFound("No such appointment.");
                    appointment.Remove();
                    return Ok("Appointment cancelled.");
                }
            });

            // PAM survey: 1 to 4 an answer (0 = not applicable); at least 10 of every 13 questions sent must be answered;
            // the score is the mean answer scaled to 0-100.

            api.MapPost("/v1/members/pam/{userId:int}", async (int userId, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The survey is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var sent = Enumerable.Range(1, 13).Select(i => (int?)body["pA" + i]).Where(a => a != null).ToList();
                    if (sent.Any(a => a < 0 || a > 4)) return BadRequest("An answer is out of range.");
                    var answers = sent.Where(a => a >= 1).Select(a => a.Value).ToList();
                    var needed = Math.Max(1, (sent.Count * 10 + 12) / 13);
                    if (answers.Count < needed) return BadRequest($"Please answer at least {needed} of the {sent.Count} questions.");
                    var score = Math.Round((answers.Average() - 1) / 3 * 100, 1);
                    var level = score <= 47 ? 1 : score <= 55.1 ? 2 : score <= 67 ? 3 : 4;
                    var survey = (JObject)body.DeepClone();
                    survey["userProfileId"] = userId;
                    survey["pamScore"] = score;
                    survey["pamLevel"] = level;
                    survey["surveyDate"] ??= Store.Now();
                    store.Add("surveys", survey);
                    return Ok($"Survey saved. Activation level {level}.");
                }
            });
        }
    }
}
