// Test and run controls of the stand-in server (/control): the physician's side of calls, office hours, token lifetime, paid purchases, staff messages, and reading what the server holds.
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        public static void MapControl(WebApplication app, Store store, Auth auth, Calls calls)
        {
            var control = app.MapGroup("/control");

            control.MapGet("/data/{collection}", (string collection) =>
            {
                lock (store.Sync) return store.Data[collection] == null ? NotFound("No such collection.") : Json.Result(store.Data[collection]);
            });

            control.MapGet("/outbox", () => { lock (store.Sync) return Json.Result(store.List("outbox")); });

            control.MapGet("/calls", () => Json.Result(new JArray(calls.All.Select(calls.Describe))));

            control.MapPost("/physician/available", (bool value, string physician) =>
            {
                lock (store.Sync)
                {
                    var list = store.Where("physicians", p => string.IsNullOrEmpty(physician) || (string)p["userName"] == physician).ToList();
                    if (list.Count == 0) return NotFound("No such physician.");
                    foreach (var p in list) p["available"] = value;
                    return Json.Result(new JArray(store.List("physicians")));
                }
            });

            control.MapPost("/physician/{action}", async (string action, int? user, string physician) =>
            {
                var (ok, message, call) = await calls.PhysicianAction(action, user, physician);
                var body = new JObject { ["ok"] = ok, ["message"] = message, ["call"] = calls.Describe(call) };
                return Json.Result(body, ok ? 200 : 409);
            });

            control.MapPut("/workinghours", async (HttpRequest r) =>
            {
                if (await Json.Read(r) is not JArray hours) return BadRequest("A list of working hours is expected.");
                foreach (var h in hours)
                {
                    if (!Enum.TryParse<DayOfWeek>(S(h, "dayOfWeek"), out _) || !TimeSpan.TryParse(S(h, "startTime"), out _) || !TimeSpan.TryParse(S(h, "endTime"), out _))
                        return BadRequest("Each entry needs dayOfWeek (Monday...), startTime and endTime (HH:mm:ss).");
                }
                lock (store.Sync)
                {
                    store.Data["workingHours"] = hours;
                    return Json.Result(hours);
                }
            });

            control.MapPut("/tokens", (int lifetime) =>
            {
                auth.AccessTokenLifetime = TimeSpan.FromSeconds(lifetime);
                return Json.Result(new JObject { ["lifetime"] = lifetime });
            });

            control.MapPost("/purchases", async (HttpRequest r) =>
            {
                var body = await Json.Read(r) as JObject;
                if (string.IsNullOrEmpty(S(body, "id")) || string.IsNullOrEmpty(S(body, "productId"))) return BadRequest("id and productId are required.");
                lock (store.Sync)
                {
                    body["used"] = false;
                    store.List("purchases").Add(body);
                    return Json.Result(body);
                }
            });

            control.MapPut("/settings/{name}", async (string name, HttpRequest r) =>
            {
                var value = await Json.Read(r);
                lock (store.Sync)
                {
                    store.Settings[name] = value;
                    return Json.Result(store.Settings);
                }
            });

            control.MapPost("/messages", async (HttpRequest r) =>
            {
                var body = await Json.Read(r) as JObject;
                var userId = (int?)body?["userId"];
                lock (store.Sync)
                {
                    if (userId == null || store.User(userId.Value) == null) return BadRequest("userId of a member is required.");
                    var destinationId = store.List("messages").SelectMany(m => (m["destinations"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                        .Select(d => (int?)d["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
                    var message = new JObject
                    {
                        ["title"] = S(body, "title") ?? "Message from your care team",
                        ["shortDescription"] = S(body, "description"),
                        ["description"] = S(body, "description"),
                        ["sender"] = S(body, "sender") ?? "Care Team",
                        ["senderId"] = (int?)body["senderId"] ?? 1,
                        ["senderType"] = "Staff",
                        ["createdDate"] = Store.Now(),
                        ["hasAttachments"] = false,
                        ["d_AttachmentList"] = new JArray(),
                    };
                    store.Add("messages", message);
                    message["destinations"] = new JArray(new JObject
                    {
                        ["id"] = destinationId,
                        ["messageId"] = message["id"],
                        ["userId"] = userId,
                        ["userType"] = "Member",
                        ["destinationType"] = "Internal",
                        ["messageDelivery"] = new JObject { ["destinationId"] = destinationId, ["deliveredTime"] = Store.Now(), ["messageRead"] = false, ["conversation"] = new JArray() },
                    });
                    return Json.Result(message);
                }
            });

            control.MapPost("/messages/{destinationId:int}/reply", async (int destinationId, HttpRequest r) =>
            {
                var body = await Json.Read(r);
                lock (store.Sync)
                {
                    var destination = Destination(store, destinationId);
                    if (destination == null) return NotFound("No such conversation.");
                    var text = body?.Type == JTokenType.String ? (string)body : S(body, "text");
                    return Json.Result(AddConversationItem(store, destination, (int?)body?["posterId"] ?? 1, "Staff", text, null, false));
                }
            });
        }
    }
}
