// Stand-in for the health portal API (/mazapi): users, profiles, sign-up, forms, lookup values, subscriptions, devices, log, Twilio tokens.
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        static readonly string[] ProtectedUserFields = { "id", "loginId", "isPrimary", "canImpersonateFamily", "createdBy", "createdDate", "status", "password", "activationCode", "activationReference", "activationCodes", "userId" };

        public static void MapAccount(RouteGroupBuilder api, WebApplication app, Store store, Auth auth)
        {
            var anonymous = new AllowAnonymousAttribute();
            var clientToken = new ClientTokenAllowed();

            // Users (anonymous)

            api.MapPost("/v1/user/reset", async (HttpRequest r) =>
            {
                var body = await Json.Read(r);
                lock (store.Sync)
                {
                    var user = store.UserByLogin(S(body, "user"));
                    if (user == null || store.Account((int)user["id"]) == null) return NotFound("No account has this username.");
                    var link = ResetLink(store, user);
                    Send(store, "Email", (string)user["personalEmail"], "Reset your password", "Open the link to choose a new password.", link);
                    return Ok("A password reset link has been sent to your email.");
                }
            }).WithMetadata(anonymous);

            api.MapPost("/v1/user/resetsms", async (HttpRequest r) =>
            {
                var body = await Json.Read(r);
                lock (store.Sync)
                {
                    var user = store.UserByLogin(S(body, "user"));
                    if (user == null || store.Account((int)user["id"]) == null) return NotFound("No account has this username.");
                    var digits = new string(((string)user["mobileNumber"] ?? "").Where(char.IsDigit).ToArray());
                    var last4 = S(body, "phoneLast4") ?? "";
                    if (digits.Length < 4 || !digits.EndsWith(last4) || last4.Length != 4)
                        return BadRequest("The phone number does not match our records.");
                    var link = ResetLink(store, user);
                    Send(store, "SMS", (string)user["mobileNumber"], "Reset your password", "Open the link to choose a new password.", link);
                    return Ok("A password reset link has been sent to your phone.");
                }
            }).WithMetadata(anonymous);

            api.MapPost("/v1/user/getuserid", async (HttpRequest r) =>
            {
                var body = await Json.Read(r);
                lock (store.Sync)
                {
                    var dob = S(body, "dateOfBirth");
                    var user = store.Where("users", u => store.Account((int)u["id"]) != null
                        && string.Equals((string)u["personalEmail"], S(body, "email"), StringComparison.OrdinalIgnoreCase)
                        && string.Equals((string)u["firstName"], S(body, "firstName"), StringComparison.OrdinalIgnoreCase)
                        && string.Equals((string)u["lastName"], S(body, "lastName"), StringComparison.OrdinalIgnoreCase)
                        && (dob == null || SameDate((string)u["dateOfBirth"], dob))).FirstOrDefault();
                    if (user == null) return NotFound("We could not find an account with these details.");
                    var sms = S(body, "responseType") == "SMS";
                    Send(store, sms ? "SMS" : "Email", sms ? (string)user["mobileNumber"] : (string)user["personalEmail"], "Your username", "Your username is " + (string)user["loginId"] + ".");
                    return Ok(sms ? "Your username has been sent to your phone." : "Your username has been sent to your email.");
                }
            }).WithMetadata(anonymous);

            api.MapPost("/v1/user/userreset/{user}", async (string user, string code, HttpRequest r) =>
            {
                var body = await Json.Read(r);
                string password;
                try
                {
                    password = Encoding.UTF8.GetString(Convert.FromBase64String(body?.Type == JTokenType.String ? (string)body : ""));
                }
                catch (FormatException)
                {
                    return BadRequest("The password could not be read.");
                }
                lock (store.Sync)
                {
                    var target = store.UserByLogin(user);
                    var reset = target == null ? null : store.Where("passwordResets", p => (int)p["userId"] == (int)target["id"] && (string)p["code"] == code).FirstOrDefault();
                    if (reset == null) return BadRequest("The reset link is invalid or has been used.");
                    if (DateTime.Parse((string)reset["expires"]).ToUniversalTime() < DateTime.UtcNow) return BadRequest("The reset link has expired.");
                    if (password.Length < 6) return BadRequest("The password is too short.");
                    store.Account((int)target["id"])["password"] = password;
                    reset.Remove();
                    return Ok("Your password has been updated.");
                }
            }).WithMetadata(anonymous);

            // Profile

            api.MapGet("/v2/members/profile/current", (HttpContext h) =>
            {
                lock (store.Sync) return Json.Result(store.Profile(Me(h, store)));
            });

            api.MapGet("/v2/members/family/detail/{userId:int}/lite", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanSee(store, me, userId)) return Forbidden();
                    var list = store.Household(store.User(userId))
                        .OrderByDescending(u => (bool?)u["isPrimary"] == true).ThenBy(u => (int)u["id"])
                        .Select(store.Profile);
                    return Json.Result(new JArray(list));
                }
            });

            api.MapPost("/v1/members/profile", async (HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The member's details are missing.");
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if ((bool?)me["isPrimary"] != true) return Forbidden("Only the account holder can add family members.");
                    if (string.IsNullOrWhiteSpace(S(body, "firstName")) || string.IsNullOrWhiteSpace(S(body, "lastName")))
                        return BadRequest("First and last name are required.");
                    var member = new JObject();
                    Merge(member, body, true, ProtectedUserFields);
                    member["isPrimary"] = false;
                    member["createdBy"] = (int)me["id"];
                    member["createdDate"] = Store.Now();
                    member["activationCode"] = (string)me["activationCode"];
                    member["status"] = "Active";
                    if (new[] { "insuranceCompany", "insuranceCompanyId", "insurancePlanId", "groupId" }.Any(f => !string.IsNullOrWhiteSpace(S(body, f))))
                        member["userInsurance"] = InsuranceOf(body);
                    store.Add("users", member);
                    NumberInsurances(store, member);
                    if (!string.IsNullOrWhiteSpace((string)member["personalEmail"]))
                        Invite(store, member, me);
                    return Json.Result(store.Profile(member));
                }
            });

            api.MapPut("/v2/members/profile/{id:int}", async (int id, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The profile is missing.");
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanEdit(store, me, id)) return Forbidden("You cannot change this member's profile.");
                    var user = store.User(id);
                    Merge(user, body, (bool?)body["ignoreNulls"] ?? false, ProtectedUserFields);
                    user.Remove("ignoreNulls");
                    NumberInsurances(store, user);
                    return Json.Result(store.Profile(user));
                }
            });

            api.MapPut("/v1/members/profile/{id:int}", async (int id, HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The profile is missing.");
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanEdit(store, me, id)) return Forbidden("You cannot change this member's profile.");
                    var user = store.User(id);
                    Merge(user, body, true, ProtectedUserFields);
                    NumberInsurances(store, user);
                    return Json.Result(store.Profile(user));
                }
            });

            api.MapDelete("/v2/members/profile/{id:int}/archive", (int id, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanSee(store, me, id)) return Forbidden();
                    if ((bool?)me["isPrimary"] != true) return Forbidden("Only the account holder can remove family members.");
                    var user = store.User(id);
                    if ((bool?)user["isPrimary"] == true) return BadRequest("The account holder cannot be removed.");
                    user["status"] = "Archived";
                    return Json.Result(store.Profile(user));
                }
            });

            api.MapPut("/v1/members/profile/reinvite/{userId:int}", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanSee(store, me, userId)) return Forbidden();
                    if ((bool?)me["isPrimary"] != true) return Forbidden("Only the account holder can invite family members.");
                    var user = store.User(userId);
                    if (store.Account(userId) != null) return BadRequest("This member has already joined.");
                    if (string.IsNullOrWhiteSpace((string)user["personalEmail"])) return BadRequest("This member has no email address.");
                    Invite(store, user, me);
                    return Json.Result(store.Profile(user));
                }
            });

            // Invited member: prefill, username check, confirm (Basic client credentials or onboarding token)
            api.MapGet("/v1/members/profile/newprofile", (string user, string code, HttpRequest r) =>
            {
                if (!BasicClient(store, r)) return Results.Unauthorized();
                lock (store.Sync)
                {
                    var invited = FindInvitation(store, user, code, out var error);
                    return invited == null ? BadRequest(error) : Json.Result(store.Profile(invited));
                }
            }).WithMetadata(anonymous);

            api.MapGet("/v1/members/profile/getId/{invUserId:int}/{username}", (int invUserId, string username) =>
            {
                lock (store.Sync)
                {
                    var taken = store.UserByLogin(username);
                    if (taken != null && (int)taken["id"] != invUserId)
                        return Json.Result((int)taken["id"]);
                    var reservations = store.List("usernameReservations");
                    foreach (var old in reservations.Where(x => (int)x["userId"] == invUserId).ToList()) old.Remove();
                    reservations.Add(new JObject { ["userId"] = invUserId, ["loginId"] = username });
                    return Json.Text("Reserved:" + username, 404);
                }
            }).WithMetadata(anonymous);

            api.MapPost("/v1/members/profile/insured", async (HttpRequest r) =>
            {
                var body = await Json.Read(r) as JObject;
                if (body == null) return BadRequest("The sign-up form is missing.");
                lock (store.Sync)
                {
                    var error = CheckNewLogin(store, S(body, "loginId"), S(body, "password"), null);
                    if (error != null) return BadRequest(error);
                    var code = S(body, "ActivationCode");
                    if (string.IsNullOrWhiteSpace(code) || !store.Where("activationCodes", a => (string)a["code"] == code && (bool?)a["isInactive"] != true).Any())
                        return BadRequest("The activation code is not valid.");
                    var user = new JObject();
                    Merge(user, body, true, "password", "returnToken", "ActivationCode", "Ssn", "userEmail", "referenceCode", "ipAddress", "platform", "appVersion", "osVersion", "browser", "ignoreNulls");
                    user["ssn"] = S(body, "Ssn");
                    user["personalEmail"] = S(body, "userEmail");
                    user["referralCode"] = S(body, "referenceCode");
                    user["isPrimary"] = true;
                    user["status"] = "Active";
                    user["assignedPrivilege"] = "Insured";
                    user["relationship"] = "Self";
                    user["createdDate"] = Store.Now();
                    user["activationCode"] = code;
                    if (!(bool?)body["noInsurance"] ?? true)
                        user["userInsurance"] = InsuranceOf(body);
                    store.Add("users", user);
                    user["createdBy"] = (int)user["id"];
                    NumberInsurances(store, user);
                    store.List("accounts").Add(new JObject { ["userId"] = (int)user["id"], ["password"] = S(body, "password") });
                    var ac = store.Where("activationCodes", a => (string)a["code"] == code).First();
                    ac["userProfileId"] ??= (int)user["id"];
                    ac["activateDate"] ??= Store.Now();
                    AcceptTerms(store, user);
                    return Json.Result(SignUpResponse(store, auth, user, (bool?)body["returnToken"] == true));
                }
            }).WithMetadata(clientToken);

            api.MapPost("/v1/members/profile/confirm", async (string user, string code, HttpRequest r) =>
            {
                var body = await Json.Read(r) as JObject;
                if (body == null) return BadRequest("The sign-up form is missing.");
                lock (store.Sync)
                {
                    var invited = FindInvitation(store, user, code, out var invitationError);
                    if (invited == null) return BadRequest(invitationError);
                    var error = CheckNewLogin(store, S(body, "loginId"), S(body, "password"), (int)invited["id"]);
                    if (error != null) return BadRequest(error);
                    Merge(invited, body, true, "password", "returnToken", "Ssn", "ipAddress", "platform", "appVersion", "osVersion", "browser", "ignoreNulls", "id", "isPrimary", "createdBy", "status", "activationCode");
                    invited["ssn"] = S(body, "Ssn") ?? (string)invited["ssn"];
                    invited["status"] = "Active";
                    store.List("accounts").Add(new JObject { ["userId"] = (int)invited["id"], ["password"] = S(body, "password") });
                    foreach (var i in store.Where("invitations", x => (int)x["userId"] == (int)invited["id"])) i.Remove();
                    AcceptTerms(store, invited);
                    return Json.Result(SignUpResponse(store, auth, invited, true));
                }
            }).WithMetadata(clientToken);

            api.MapPut("/v2/members/profile/activation/{userId:int}/{code}", (int userId, string code) =>
            {
                lock (store.Sync)
                {
                    var user = store.User(userId);
                    if (user == null) return NotFound("No such member.");
                    var ac = store.Where("activationCodes", a => (string)a["code"] == code && (bool?)a["isInactive"] != true).FirstOrDefault();
                    if (ac == null) return NotFound("The activation code is not valid.");
                    foreach (var member in store.Household(user)) member["activationCode"] = code;
                    ac["userProfileId"] ??= userId;
                    ac["activateDate"] ??= Store.Now();
                    return Ok("Activation code applied.");
                }
            }).WithMetadata(clientToken);

            api.MapGet("/v2/system/formfields/{code?}", (string code) =>
            {
                lock (store.Sync)
                {
                    var sets = store.Data["formFields"] as JObject;
                    var set = sets?.GetValue(code ?? "default", StringComparison.OrdinalIgnoreCase) as JArray;
                    if (set == null)
                    {
                        if (!store.Where("activationCodes", a => string.Equals((string)a["code"], code, StringComparison.OrdinalIgnoreCase)).Any())
                            return NotFound("The activation code is not valid.");
                        set = sets?["default"] as JArray ?? new JArray();
                    }
                    var list = new JArray();
                    var n = 0;
                    foreach (var f in set.OfType<JObject>())
                    {
                        n++;
                        list.Add(new JObject
                        {
                            ["id"] = n,
                            ["formFieldId"] = n,
                            ["code"] = code,
                            ["title"] = (string)f["title"] ?? (string)f["fieldName"],
                            ["placeholder"] = (string)f["placeholder"] ?? (string)f["title"] ?? "",
                            ["defaultValue"] = (string)f["defaultValue"] ?? "",
                            ["changeable"] = (bool?)f["changeable"] ?? true,
                            ["required"] = (bool?)f["required"] ?? false,
                            ["validationFormula"] = (string)f["validationFormula"],
                            ["screens"] = (string)f["screens"] ?? "onboarding,addmember,editprofile",
                            ["formField"] = new JObject
                            {
                                ["id"] = n,
                                ["fieldName"] = (string)f["fieldName"],
                                ["fieldDataType"] = (string)f["fieldDataType"] ?? "string",
                                ["fieldSection"] = (string)f["fieldSection"] ?? "profile",
                            },
                        });
                    }
                    return Json.Result(list);
                }
            }).WithMetadata(clientToken);

            // Lookup values and system

            api.MapGet("/v1/values/relationships", () => { lock (store.Sync) return Json.Result(store.List("relationships")); }).WithMetadata(anonymous);
            api.MapGet("/v1/values/states", () => { lock (store.Sync) return Json.Result(store.List("states")); }).WithMetadata(anonymous);
            api.MapGet("/v1/values/states/allowed", () =>
            {
                lock (store.Sync)
                {
                    var allowed = store.List("allowedStates").Select(x => (string)x).ToList();
                    return Json.Result(new JArray(store.List("states").Where(s => allowed.Contains((string)s["stateCode"]))));
                }
            }).WithMetadata(anonymous);
            api.MapGet("/v1/values/tradingpartners", () => { lock (store.Sync) return Json.Result(store.List("tradingPartners")); }).WithMetadata(anonymous);
            api.MapGet("/v1/values/workinghours", () => { lock (store.Sync) return Json.Result(store.List("workingHours")); });

            api.MapGet("/v1/values/user/{userId:int}/termsandconditions", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    var current = (int?)store.Settings["termsAndConditionsId"] ?? 1;
                    return Json.Result(store.Where("termsAccepted", t => (int)t["userProfileId"] == userId && (int)t["termsAndConditionId"] == current).Any());
                }
            });

            api.MapPut("/v1/values/termsandconditions/accept", (HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    var current = (int?)store.Settings["termsAndConditionsId"] ?? 1;
                    var accepted = store.Where("termsAccepted", t => (int)t["userProfileId"] == (int)me["id"] && (int)t["termsAndConditionId"] == current).FirstOrDefault()
                        ?? store.Add("termsAccepted", new JObject { ["termsAndConditionId"] = current, ["userProfileId"] = (int)me["id"], ["created"] = Store.Now() });
                    return Json.Result(accepted);
                }
            });

            api.MapPost("/v1/values/sendmail/{subject}/{body}", (string subject, string body, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var to = (string)store.Settings["staffEmail"] ?? "support@healthportal.example";
                    Send(store, "Email", to, subject, body + " (reported by member " + (int)Me(h, store)["id"] + ")");
                    return Ok("Mail sent.");
                }
            });

            api.MapGet("/v1/system/appmgr/profile/picture/{physician}", (string physician, HttpRequest r) =>
            {
                lock (store.Sync)
                {
                    var p = store.Where("physicians", x => (string)x["userName"] == physician).FirstOrDefault();
                    if (p == null) return NotFound("No such physician.");
                    return Json.Result($"{Auth.Issuer(r)}/files/physicians/{physician}.png");
                }
            });

            // Subscription, popup, device, log

            api.MapGet("/v2/subscription/types/{typeId:int}", (int typeId) =>
            {
                lock (store.Sync)
                {
                    var type = store.Find("subscriptionTypes", typeId);
                    return type == null ? NotFound("No such subscription type.") : Json.Result(Subscription(store, type));
                }
            });

            api.MapGet("/v2/subscription/user/current", (HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    var current = CurrentSubscriptionType(store, me);
                    var visible = store.List("subscriptionTypes").OfType<JObject>().Where(t => (bool?)t["isActive"] != false && (
                        (int)t["id"] == current ||
                        (t["subscriptionTypesVisibility"] as JArray)?.Any(v => (int?)v["visibleToSubscriptionTypesId"] == current) == true));
                    return Json.Result(new JArray(visible.Select(t => Subscription(store, t))));
                }
            });

            api.MapPost("/v2/subscription/code", (string source, string key, string months, int? subscriptionTypeId, string referredBy) =>
            {
                lock (store.Sync)
                {
                    int typeId;
                    string keyType;
                    if (string.IsNullOrEmpty(key) || key == "Free")
                    {
                        typeId = (int?)store.Settings["freeSubscriptionTypeId"] ?? 1;
                        keyType = "Free";
                    }
                    else
                    {
                        var purchase = store.Where("purchases", p => (string)p["id"] == key).FirstOrDefault();
                        if (purchase == null) return Json.Text("The purchase could not be verified.", 402);
                        if ((bool?)purchase["used"] == true) return BadRequest("The purchase has already been used.");
                        var type = subscriptionTypeId == null ? null : store.Find("subscriptionTypes", subscriptionTypeId.Value);
                        type ??= ProductType(store, (string)purchase["productId"]);
                        if (type == null) return BadRequest("The purchase is not for a subscription.");
                        typeId = (int)type["id"];
                        keyType = "Purchase";
                        purchase["used"] = true;
                    }
                    var code = new JObject
                    {
                        ["code"] = NewCode(),
                        ["codeType"] = "Individual",
                        ["isInactive"] = false,
                        ["referringCode"] = referredBy,
                        ["activationSourceKeys"] = new JArray(),
                    };
                    store.Add("activationCodes", code);
                    code["activationCodeId"] = (int)code["id"];
                    AddSourceKey(store, code, source, key ?? "Free", keyType, typeId, null);
                    return Json.Result(code);
                }
            }).WithMetadata(clientToken);

            api.MapPut("/v2/subscription/code/{code}", async (string code, string source, string key, string months, int? subscriptionTypeId, string referredBy, HttpRequest r) =>
            {
                string token;
                using (var reader = new StreamReader(r.Body)) token = await reader.ReadToEndAsync();
                lock (store.Sync)
                {
                    var ac = store.Where("activationCodes", a => (string)a["code"] == code).FirstOrDefault();
                    if (ac == null) return NotFound("The activation code is not valid.");
                    if (string.IsNullOrEmpty(key)) return Ok("Nothing to record.");
                    var purchase = store.Where("purchases", p => (string)p["id"] == key).FirstOrDefault();
                    if (purchase == null || (!string.IsNullOrEmpty(token) && (string)purchase["token"] != null && (string)purchase["token"] != token))
                        return Json.Text("The purchase could not be verified.", 402);
                    if ((bool?)purchase["used"] == true) return BadRequest("The purchase has already been used.");
                    var type = subscriptionTypeId == null ? null : store.Find("subscriptionTypes", subscriptionTypeId.Value);
                    type ??= ProductType(store, (string)purchase["productId"]);
                    if (type == null) return BadRequest("The purchase is not for a subscription.");
                    purchase["used"] = true;
                    AddSourceKey(store, ac, source, key, "Purchase", (int)type["id"], token);
                    ac["deactivateDate"] = DateTime.UtcNow.AddMonths(Int(months) ?? Int((string)type["duration"]) ?? 0).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                    return Ok("Subscription updated.");
                }
            }).WithMetadata(clientToken);

            api.MapGet("/v2/notifications/popup/current", (HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var type = CurrentSubscriptionType(store, Me(h, store));
                    var now = DateTime.UtcNow;
                    var list = store.List("popups").OfType<JObject>().Where(p =>
                        DateTime.Parse((string)p["startDate"]).ToUniversalTime() <= now && DateTime.Parse((string)p["endDate"]).ToUniversalTime() >= now &&
                        ((p["notificationSubscriptions"] as JArray)?.Count is null or 0 || p["notificationSubscriptions"].Any(s => (int?)s["subscriptionType"] == type)));
                    return Json.Result(new JArray(list));
                }
            });

            api.MapPost("/v1/messaging/device", async (HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null || string.IsNullOrEmpty(S(body, "deviceId"))) return BadRequest("The device id is missing.");
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    var device = store.Where("devices", d => (string)d["deviceId"] == S(body, "deviceId")).FirstOrDefault();
                    if (device == null)
                        device = store.Add("devices", new JObject());
                    device["userProfileId"] = (int)me["id"];
                    device["userType"] = S(body, "userType") ?? "Member";
                    device["deviceId"] = S(body, "deviceId");
                    device["applicationId"] = S(body, "applicationId");
                    device["isActive"] = (bool?)body["isActive"] ?? true;
                    return Json.Result(device);
                }
            });

            api.MapDelete("/v1/messaging/devices/id/{installId}", (string installId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    var device = store.Where("devices", d => (string)d["deviceId"] == installId && (int)d["userProfileId"] == (int)me["id"]).FirstOrDefault();
                    if (device == null) return NotFound("The device is not registered.");
                    device.Remove();
                    return Ok("Device removed.");
                }
            });

            api.MapPost("/v2/activitylog", async (HttpContext h) =>
            {
                var body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The log entry is missing.");
                lock (store.Sync)
                {
                    body["userProfileId"] = Token(h).UserId;
                    body["logged"] = Store.Now();
                    store.Add("activityLog", body);
                    return Ok("Logged.");
                }
            }).WithMetadata(clientToken);

            // Twilio tokens

            api.MapGet("/v1/twiliotoken/videochat", (HttpContext h) =>
            {
                JObject me;
                lock (store.Sync) me = Me(h, store);
                return Json.Text(TwilioToken(auth, h.Request, (string)me["loginId"], "video chat"));
            });

            app.MapPost("/Token/GenerateForApp", (string page, HttpContext h) =>
            {
                var token = auth.FromRequest(h.Request);
                if (token?.UserId == null) return Results.Unauthorized();
                if (page != "customer") return BadRequest("Unknown page.");
                JObject me;
                lock (store.Sync) me = store.User(token.UserId.Value);
                return Json.Result(new JObject { ["token"] = TwilioToken(auth, h.Request, (string)me["loginId"], "voice") });
            });
        }

        /// <summary>
        /// Unlike a Twilio access token, which is signed with a Twilio API key secret so that
        /// Twilio's services accept it, this one is signed by this server's own Auth with the
        /// subject "twilio". Its grants carry the identity, an empty voice or video grant (video
        /// for any grant name other than "voice"), and an empty chat grant.
        /// </summary>
        static string TwilioToken(Auth auth, HttpRequest r, string identity, string grant) =>
            auth.Sign(Auth.Issuer(r), new Dictionary<string, object>
            {
                ["sub"] = "twilio",
                ["grants"] = new Dictionary<string, object> { ["identity"] = identity, [grant == "voice" ? "voice" : "video"] = new Dictionary<string, object>(), ["chat"] = new Dictionary<string, object>() },
            }, TimeSpan.FromHours(1));

        static bool SameDate(string a, string b) =>
            a != null && b != null && DateTime.TryParse(a, out var x) && DateTime.TryParse(b, out var y) && x.Date == y.Date;

        static string ResetLink(Store store, JObject user)
        {
            var code = NewCode(16);
            store.List("passwordResets").Add(new JObject { ["userId"] = (int)user["id"], ["code"] = code, ["expires"] = DateTime.UtcNow.AddDays(1).ToString("o") });
            var baseLink = (string)store.Settings["linkBase"] ?? "https://invite-links.example/";
            return $"{baseLink}?user={Uri.EscapeDataString((string)user["loginId"])}&code={code}&rs=1";
        }

        static void Invite(Store store, JObject member, JObject by)
        {
            foreach (var old in store.Where("invitations", x => (int)x["userId"] == (int)member["id"])) old.Remove();
            var code = NewCode(12);
            store.List("invitations").Add(new JObject { ["userId"] = (int)member["id"], ["code"] = code, ["created"] = Store.Now() });
            member["status"] = "Invited";
            var baseLink = (string)store.Settings["linkBase"] ?? "https://invite-links.example/";
            Send(store, "Email", (string)member["personalEmail"], "You are invited",
                $"{by["firstName"]} {by["lastName"]} invited you to join the household.", $"{baseLink}?user={member["id"]}&code={code}&rs=0");
        }

        static JObject FindInvitation(Store store, string user, string code, out string error)
        {
            error = "The invitation is not valid.";
            var id = Int(user);
            if (id == null || code == null) return null;
            var invitation = store.Where("invitations", x => (int)x["userId"] == id && (string)x["code"] == code).FirstOrDefault();
            if (invitation == null) return null;
            var invited = store.User(id.Value);
            if (invited == null || (string)invited["status"] == "Archived") return null;
            if (store.Account(id.Value) != null)
            {
                error = "This invitation has already been accepted.";
                return null;
            }
            return invited;
        }

        static bool BasicClient(Store store, HttpRequest r)
        {
            var header = r.Headers.Authorization.ToString();
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            try
            {
                var text = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                var parts = text.Split(':', 2);
                lock (store.Sync)
                    return parts.Length == 2 && store.Where("clients", c => (string)c["clientId"] == parts[0] && (string)c["clientSecret"] == parts[1]).Any();
            }
            catch (FormatException)
            {
                return false;
            }
        }

        static string CheckNewLogin(Store store, string loginId, string password, int? forUser)
        {
            if (string.IsNullOrWhiteSpace(loginId)) return "A username is required.";
            var taken = store.UserByLogin(loginId);
            if (taken != null && (int)taken["id"] != forUser) return "The username is already taken.";
            var reserved = store.List("usernameReservations").FirstOrDefault(x => string.Equals((string)x["loginId"], loginId, StringComparison.OrdinalIgnoreCase));
            if (reserved != null && (int)reserved["userId"] != forUser) return "The username is already taken.";
            if (string.IsNullOrEmpty(password) || password.Length < 6 || !password.Any(char.IsLetter) || !password.Any(char.IsDigit))
                return "The password needs at least 6 characters with a letter and a digit.";
            return null;
        }

        /// <summary>The sign-up forms cannot be sent without agreeing to the current terms.</summary>
        static void AcceptTerms(Store store, JObject user) =>
            store.Add("termsAccepted", new JObject { ["termsAndConditionId"] = (int?)store.Settings["termsAndConditionsId"] ?? 1, ["userProfileId"] = (int)user["id"], ["created"] = Store.Now() });

        static JObject SignUpResponse(Store store, Auth auth, JObject user, bool withToken)
        {
            var response = store.Profile(user);
            if (withToken)
                response["refreshToken"] = auth.NewRefreshToken((int)user["id"], "signup");
            return response;
        }

        /// <summary>The insurance a sign-up or new member's form sends as flat fields, as the member's one (primary) insurance.</summary>
        static JArray InsuranceOf(JObject body) => new JArray(new JObject
        {
            ["insuranceCompanyName"] = S(body, "insuranceCompany"),
            ["insuranceCompanyId"] = S(body, "insuranceCompanyId"),
            ["insurancePlanId"] = S(body, "insurancePlanId"),
            ["groupId"] = S(body, "groupId"),
            ["isPrimary"] = true,
        });

        static void NumberInsurances(Store store, JObject user)
        {
            if (user["userInsurance"] is not JArray list) return;
            var next = store.List("users").OfType<JObject>().SelectMany(u => (u["userInsurance"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .Select(i => (int?)i["id"] ?? 0).DefaultIfEmpty(0).Max();
            foreach (var insurance in list.OfType<JObject>())
            {
                if ((int?)insurance["id"] is null or 0) insurance["id"] = ++next;
                insurance["userProfileId"] = (int)user["id"];
                insurance["created"] ??= Store.Now();
                insurance["updated"] = Store.Now();
            }
        }

        /// <summary>The subscription type that gives the member their features (as the app works it out).</summary>
        static int CurrentSubscriptionType(Store store, JObject user)
        {
            var code = (string)user?["activationCode"];
            var ac = code == null ? null : store.Where("activationCodes", a => (string)a["code"] == code).FirstOrDefault();
            if (ac == null) return 1;
            if ((string)ac["codeType"] == "Company")
                return (int?)ac["d_Company"]?["u_SubscriptionTypeId"] ?? 1;
            return (int?)(ac["activationSourceKeys"] as JArray)?.LastOrDefault()?["subscriptionTypeId"] ?? 1;
        }

        static JObject ProductType(Store store, string productId) =>
            store.Where("subscriptionTypes", t => (string)t["google_Product"] == productId || (string)t["apple_Product"] == productId).FirstOrDefault();

        static void AddSourceKey(Store store, JObject code, string source, string key, string keyType, int typeId, string token)
        {
            if (code["activationSourceKeys"] is not JArray keys)
            {
                keys = new JArray();
                code["activationSourceKeys"] = keys;
            }
            var next = store.List("activationCodes").SelectMany(a => (a["activationSourceKeys"] as JArray) ?? new JArray()).Select(k => (int?)k["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
            keys.Add(new JObject
            {
                ["id"] = next,
                ["code"] = (string)code["code"],
                ["source"] = source,
                ["sourceKey"] = key,
                ["subscriptionDate"] = Store.Now(),
                ["subscriptionTypeId"] = typeId,
                ["keyType"] = keyType,
                ["token"] = token,
            });
        }

        /// <summary>A subscription type with its features spelled out from the seed's feature titles.</summary>
        static JObject Subscription(Store store, JObject type)
        {
            var result = (JObject)type.DeepClone();
            var enabled = (type["features"] as JArray)?.Select(x => (string)x).ToList() ?? new List<string>();
            result.Remove("features");
            var features = new JArray();
            var n = 0;
            foreach (var featureType in store.List("featureTypes").OfType<JObject>())
            {
                n++;
                features.Add(new JObject
                {
                    ["id"] = (int)type["id"] * 100 + n,
                    ["subscriptionTypeId"] = (int)type["id"],
                    ["featureTypeId"] = (int)featureType["id"],
                    ["enabled"] = enabled.Contains((string)featureType["featureTitle"]),
                    ["trialable"] = false,
                    ["trialDays"] = null,
                    ["featureType"] = featureType.DeepClone(),
                });
            }
            result["subscriptionFeatures"] = features;
            return result;
        }
    }
}
