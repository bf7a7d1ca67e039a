// Stand-in for the health portal API (/mazapi): care-team messages, notes and feedback, and the attachment files they carry.
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public static partial class Api
    {
        public static void MapContact(RouteGroupBuilder api, WebApplication app, Store store, Auth auth)
        {
            app.MapGet("/files/{key}/{name}", (string key, string name) =>
            {
                lock (store.Sync)
                {
                    if (key == "physicians")
                        return store.Where("physicians", p => (string)p["userName"] + ".png" == name).Any() ? Results.File(Portrait, "image/png") : Results.NotFound();
                    var file = store.Where("files", f => (string)f["key"] == key).FirstOrDefault();
                    if (file == null) return Results.NotFound();
                    return Results.File(Convert.FromBase64String((string)file["content"]), (string)file["contentType"] ?? "application/octet-stream", (string)file["name"]);
                }
            });

            // Messages

            api.MapGet("/v1/messaging/list/{userId:int}/{userType}", (int userId, string userType, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    var list = new JArray();
                    foreach (var message in store.List("messages").OfType<JObject>().OrderByDescending(m => (string)m["createdDate"]))
                    {
                        var mine = (message["destinations"] as JArray)?.OfType<JObject>().Where(d => (int?)d["userId"] == userId && (string)d["userType"] == userType).ToList();
                        if (mine == null || mine.Count == 0) continue;
                        var copy = (JObject)message.DeepClone();
                        copy["destinations"] = new JArray(mine.Select(d => d.DeepClone()));
                        copy["destinationId"] = (int)mine[0]["id"];
                        list.Add(copy);
                    }
                    return Json.Result(list);
                }
            });

            api.MapGet("/v1/messaging/conversation/{userId:int}/{destinationId:int}", (int userId, int destinationId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    var destination = Destination(store, destinationId);
                    if (destination == null || (int)destination["userId"] != userId) return NotFound("No such conversation.");
                    return Json.Result(Conversation(destination));
                }
            });

            async Task<IResult> Reply(int userId, HttpContext h, bool multipart)
            {
                JObject body;
                List<JObject> attachments = new List<JObject>();
                if (multipart)
                {
                    if (!h.Request.HasFormContentType) return BadRequest("The message is missing.");
                    var form = await h.Request.ReadFormAsync();
                    body = Json.Parse(form["DTO"].ToString() ?? "") as JObject;
                    foreach (var file in form.Files)
                        attachments.Add(await SaveFile(store, h.Request, file));
                }
                else
                    body = await Json.Read(h.Request) as JObject;
                if (body == null) return BadRequest("The message is missing.");
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanEdit(store, me, userId)) return Forbidden();
                    var destination = Destination(store, (int?)body["destinationId"] ?? 0);
                    if (destination == null || (int)destination["userId"] != userId) return NotFound("No such conversation.");
                    var text = S(body, "conversationText");
                    if (string.IsNullOrWhiteSpace(text) && attachments.Count == 0) return BadRequest("The message is empty.");
                    var item = AddConversationItem(store, destination, (int)me["id"], "Member", text, attachments, true);
                    return Json.Result(item);
                }
            }

            api.MapPost("/v1/messaging/conversation/{userId:int}", (int userId, HttpContext h) => Reply(userId, h, false));
            api.MapPut("/v1/messaging/conversation/{userId:int}", (int userId, HttpContext h) => Reply(userId, h, false));
            api.MapPost("/v1/messaging/conversation/attachments/{userId:int}", (int userId, HttpContext h) => Reply(userId, h, true));
            api.MapPut("/v1/messaging/conversation/attachments/{userId:int}", (int userId, HttpContext h) => Reply(userId, h, true));

            api.MapDelete("/v1/messaging/conversation/item/{posterId:int}/{itemId:int}", (int posterId, int itemId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if ((int)me["id"] != posterId) return Forbidden("You can delete only your own messages.");
                    var (item, _) = ConversationItem(store, itemId);
                    if (item == null) return NotFound("No such message.");
                    if ((int?)item["posterId"] != posterId || (string)item["posterType"] != "Member") return Forbidden("You can delete only your own messages.");
                    item.Remove();
                    return Ok("Message deleted.");
                }
            });

            api.MapPut("/v1/messaging/conversation/item/read/{userId:int}/{itemId:int}", (int userId, int itemId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var (item, destination) = ConversationItem(store, itemId);
                    if (item == null || (int)destination["userId"] != userId) return NotFound("No such message.");
                    item["itemRead"] = true;
                    var delivery = (JObject)destination["messageDelivery"];
                    if (((JArray)delivery["conversation"]).All(i => (bool?)i["itemRead"] == true)) delivery["messageRead"] = true;
                    return Ok("Marked read.");
                }
            });

            api.MapPut("/v1/messaging/read/{messageId:int}/{userId:int}", (int messageId, int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var message = store.Find("messages", messageId);
                    var destination = (message?["destinations"] as JArray)?.OfType<JObject>().FirstOrDefault(d => (int?)d["userId"] == userId);
                    if (destination == null) return NotFound("No such message.");
                    var delivery = Delivery(destination);
                    delivery["messageRead"] = true;
                    delivery["deliveredTime"] ??= Store.Now();
                    foreach (var item in (JArray)delivery["conversation"]) item["itemRead"] = true;
                    return Ok("Marked read.");
                }
            });

            // Notes and feedback

            api.MapGet("/v1/members/note/{userId:int}", (int userId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanSee(store, Me(h, store), userId)) return Forbidden();
                    return Json.Result(new JArray(store.Where("notes", n => (int)n["userProfileId"] == userId).OrderByDescending(n => (string)n["createdDate"])));
                }
            });

            api.MapPost("/v1/members/note/attachments/{userId:int}", async (int userId, HttpContext h) =>
            {
                var (body, files) = await ReadNoteForm(store, h.Request);
                if (body == null) return BadRequest("The note is missing.");
                lock (store.Sync)
                {
                    var me = Me(h, store);
                    if (!CanEdit(store, me, userId)) return Forbidden();
                    if (string.IsNullOrWhiteSpace(S(body, "title")) && string.IsNullOrWhiteSpace(S(body, "body")) && files.Count == 0)
                        return BadRequest("The note is empty.");
                    var note = new JObject
                    {
                        ["userProfileId"] = userId,
                        ["title"] = S(body, "title"),
                        ["body"] = S(body, "body"),
                        ["createdDate"] = Store.Now(),
                        ["shared"] = (bool?)body["shared"] ?? false,
                        ["hasAttachments"] = files.Count > 0,
                        ["d_AttachmentList"] = new JArray(files),
                    };
                    store.Add("notes", note);
                    if ((bool)note["shared"])
                        Send(store, "Email", (string)store.Settings["staffEmail"] ?? "support@healthportal.example",
                            $"Member note from {me["firstName"]} {me["lastName"]}: {note["title"]}", (string)note["body"]);
                    return Json.Result(note);
                }
            });

            api.MapPut("/v1/members/note/attachments/{userId:int}/{noteId:int}", async (int userId, int noteId, HttpContext h) =>
            {
                var (body, files) = await ReadNoteForm(store, h.Request);
                if (body == null) return BadRequest("The note is missing.");
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var note = store.Find("notes", noteId);
                    if (note == null || (int)note["userProfileId"] != userId) return NotFound("No such note.");
                    note["title"] = S(body, "title");
                    note["body"] = S(body, "body");
                    note["shared"] = (bool?)body["shared"] ?? (bool)note["shared"];
                    var list = note["d_AttachmentList"] as JArray ?? new JArray();
                    foreach (var f in files) list.Add(f);
                    note["d_AttachmentList"] = list;
                    note["hasAttachments"] = list.Count > 0;
                    return Json.Result(note);
                }
            });

            api.MapDelete("/v1/members/note/attachments/{userId:int}/{noteId:int}/{fileName}", (int userId, int noteId, string fileName, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var note = store.Find("notes", noteId);
                    if (note == null || (int)note["userProfileId"] != userId) return NotFound("No such note.");
                    var list = note["d_AttachmentList"] as JArray;
                    var file = list?.FirstOrDefault(f => (string)f["key"] == fileName);
                    if (file == null) return NotFound("No such attachment.");
                    file.Remove();
                    note["hasAttachments"] = list.Count > 0;
                    return Ok("Attachment removed.");
                }
            });

            api.MapDelete("/v1/members/note/{userId:int}/{noteId:int}", (int userId, int noteId, HttpContext h) =>
            {
                lock (store.Sync)
                {
                    if (!CanEdit(store, Me(h, store), userId)) return Forbidden();
                    var note = store.Find("notes", noteId);
                    if (note == null || (int)note["userProfileId"] != userId) return NotFound("No such note.");
                    note.Remove();
                    return Ok("Note deleted.");
                }
            });
        }

        /// <summary>A 1x1 grey PNG, the physicians' portrait.</summary>
        static readonly byte[] Portrait = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGOwBwAAPgA9Sj9NLwAAAABJRU5ErkJggg==");

        static async Task<(JObject body, List<JObject> files)> ReadNoteForm(Store store, HttpRequest request)
        {
            var files = new List<JObject>();
            if (!request.HasFormContentType) return (null, files);
            var form = await request.ReadFormAsync();
            var body = Json.Parse(form["DTO"].ToString() ?? "") as JObject;
            foreach (var file in form.Files)
                files.Add(await SaveFile(store, request, file));
            return (body, files);
        }

        /// <summary>Keeps an uploaded file and answers the DocumentLink (key = file name, value = its address) the app shows.</summary>
        static async Task<JObject> SaveFile(Store store, HttpRequest request, IFormFile file)
        {
            using var memory = new MemoryStream();
            await file.CopyToAsync(memory);
            var name = Path.GetFileName(string.IsNullOrEmpty(file.FileName) ? file.Name : file.FileName).Trim('"');
            var key = Guid.NewGuid().ToString("N");
            lock (store.Sync)
                store.List("files").Add(new JObject { ["key"] = key, ["name"] = name, ["contentType"] = file.ContentType, ["content"] = Convert.ToBase64String(memory.ToArray()) });
            return new JObject { ["key"] = name, ["value"] = $"{Auth.Issuer(request)}/files/{key}/{Uri.EscapeDataString(name)}" };
        }

        static JObject Destination(Store store, int destinationId) =>
            store.List("messages").SelectMany(m => (m["destinations"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .FirstOrDefault(d => (int?)d["id"] == destinationId);

        static JObject Delivery(JObject destination)
        {
            if (destination["messageDelivery"] is not JObject delivery)
            {
                delivery = new JObject { ["destinationId"] = destination["id"], ["deliveredTime"] = null, ["messageRead"] = false };
                destination["messageDelivery"] = delivery;
            }
            if (delivery["conversation"] is not JArray)
                delivery["conversation"] = new JArray();
            return delivery;
        }

        static JArray Conversation(JObject destination) => (JArray)Delivery(destination)["conversation"];

        static (JObject item, JObject destination) ConversationItem(Store store, int itemId)
        {
            foreach (var destination in store.List("messages").SelectMany(m => (m["destinations"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>()))
            {
                var item = Conversation(destination).OfType<JObject>().FirstOrDefault(i => (int?)i["id"] == itemId);
                if (item != null) return (item, destination);
            }
            return (null, null);
        }

        static int NextConversationItemId(Store store) =>
            store.List("messages").SelectMany(m => (m["destinations"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .SelectMany(d => Conversation(d).OfType<JObject>()).Select(i => (int?)i["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;

        public static JObject AddConversationItem(Store store, JObject destination, int posterId, string posterType, string text, List<JObject> attachments, bool read)
        {
            var conversation = Conversation(destination);
            var item = new JObject
            {
                ["id"] = NextConversationItemId(store),
                ["userProfileId"] = (int)destination["userId"],
                ["destinationId"] = (int)destination["id"],
                ["posterId"] = posterId,
                ["posterType"] = posterType,
                ["conversationText"] = text ?? "",
                ["itemRead"] = read,
                ["sequence"] = conversation.Count + 1,
                ["hasAttachments"] = attachments != null && attachments.Count > 0,
                ["d_AttachmentList"] = new JArray(attachments ?? new List<JObject>()),
                ["createTime"] = Store.Now(),
            };
            conversation.Add(item);
            if (!read) Delivery(destination)["messageRead"] = false;
            return item;
        }
    }
}
