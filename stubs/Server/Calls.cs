// Stand-in for the care team's call centre behind /callHub: the physicians, their answers and the calls' states.
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json.Linq;

namespace Velteno.Server
{
    public class Call
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Physician { get; set; }
        /// <summary>"Member" when the member called, "Physician" when the physician did.</summary>
        public string CallOwner { get; set; }
        /// <summary>"Video" or "Chat".</summary>
        public string CommunicationType { get; set; }
        public string Action { get; set; }
        public string Room { get; set; }
        public string Channel { get; set; }
        /// <summary>Ringing, OnCall, Declined, Cancelled, Ended or Expired.</summary>
        public string Status { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public DateTime Started { get; set; }
        public bool VideoEnabled { get; set; }
    }

    public class Calls
    {
        readonly Store _store;
        readonly List<Call> _calls = new List<Call>();
        IHubContext<CallHub> _hub;

        public Calls(Store store)
        {
            _store = store;
        }

        internal void Attach(IHubContext<CallHub> hub) => _hub = hub;

        public static string Group(int userId) => "user-" + userId;

        public IReadOnlyList<Call> All
        {
            get { lock (_calls) return _calls.ToList(); }
        }

        public static bool IsActive(Call c) => c.Status == "Ringing" || c.Status == "OnCall";

        public Call Current(int userId)
        {
            lock (_calls) return _calls.LastOrDefault(c => c.UserId == userId && IsActive(c));
        }

        /// <summary>Physicians on duty who are not in a call.</summary>
        public List<string> FreePhysicians()
        {
            List<string> onDuty;
            lock (_store.Sync)
                onDuty = _store.Where("physicians", p => (bool?)p["available"] != false).Select(p => (string)p["userName"]).ToList();
            lock (_calls)
                return onDuty.Where(p => !_calls.Any(c => c.Physician == p && IsActive(c))).ToList();
        }

        public Call Start(int userId, string physician, string owner, string type, string action, string lat, string lon)
        {
            lock (_calls)
            {
                var call = new Call
                {
                    Id = _calls.Count + 1,
                    UserId = userId,
                    Physician = physician,
                    CallOwner = owner,
                    CommunicationType = type,
                    Action = action,
                    Status = "Ringing",
                    Latitude = lat,
                    Longitude = lon,
                    Started = DateTime.UtcNow,
                    VideoEnabled = type == "Video",
                };
                call.Room = $"room-{physician}-{call.Id}";
                call.Channel = $"channel-{physician}-{call.Id}";
                _calls.Add(call);
                return call;
            }
        }

        public void SetStatus(Call call, string status)
        {
            lock (_calls) call.Status = status;
        }

        public void ResetUser(int userId)
        {
            lock (_calls)
                foreach (var c in _calls.Where(c => c.UserId == userId && IsActive(c)))
                    c.Status = "Ended";
        }

        Task Send(int userId, string method, params object[] args) =>
            _hub.Clients.Group(Group(userId)).SendCoreAsync(method, args);

        /// <summary>
        /// What the physician does, as a run or test asks through /control/physician/{action}:
        /// accept, decline, end, video, chat (joins the chat), call (rings the member), cancel (stops that ring),
        /// redirect (hands the call on to another free physician).
        /// </summary>
        public async Task<(bool ok, string message, Call call)> PhysicianAction(string action, int? userId, string physician)
        {
            Call call;
            lock (_calls)
                call = _calls.LastOrDefault(c => IsActive(c) && (userId == null || c.UserId == userId) && (string.IsNullOrEmpty(physician) || c.Physician == physician));

            switch (action)
            {
                case "call":
                    if (userId == null) return (false, "user is required", null);
                    if (Current(userId.Value) != null) return (false, "the member is already in a call", Current(userId.Value));
                    var free = FreePhysicians();
                    if (string.IsNullOrEmpty(physician)) physician = free.FirstOrDefault();
                    if (physician == null || !free.Contains(physician)) return (false, "no physician free", null);
                    call = Start(userId.Value, physician, "Physician", "Video", "Physician call", "0", "0");
                    await Send(call.UserId, "IncomingPhysiciansCall", call.Physician, call.Room, call.Channel);
                    return (true, "ringing", call);
            }

            if (call == null) return (false, "no call", null);
            switch (action)
            {
                case "accept":
                    if (call.Status != "Ringing" || call.CallOwner != "Member") return (false, "no call is ringing the physician", call);
                    SetStatus(call, "OnCall");
                    await Send(call.UserId, "CallResponse", call.Physician, true, call.Room, call.Channel);
                    if (call.CommunicationType == "Chat")
                        await Send(call.UserId, "PhysicianChatJoined");
                    return (true, "accepted", call);
                case "decline":
                    if (call.Status != "Ringing" || call.CallOwner != "Member") return (false, "no call is ringing the physician", call);
                    SetStatus(call, "Declined");
                    await Send(call.UserId, "CallResponse", call.Physician, false, call.Room, call.Channel);
                    return (true, "declined", call);
                case "cancel":
                    if (call.Status != "Ringing" || call.CallOwner != "Physician") return (false, "the physician is not ringing the member", call);
                    SetStatus(call, "Cancelled");
                    await Send(call.UserId, "CallCancelledByPhysician");
                    return (true, "cancelled", call);
                case "end":
                    if (call.Status != "OnCall") return (false, "the call is not under way", call);
                    SetStatus(call, "Ended");
                    await Send(call.UserId, "CallEndedByPhysician", "Call_Ended");
                    return (true, "ended", call);
                case "video":
                    if (call.Status != "OnCall") return (false, "the call is not under way", call);
                    call.VideoEnabled = true;
                    call.CommunicationType = "Video";
                    await Send(call.UserId, "PhysicianVideoEnabled", call.Room);
                    return (true, "video enabled", call);
                case "chat":
                    if (call.Status != "OnCall") return (false, "the call is not under way", call);
                    await Send(call.UserId, "PhysicianChatJoined");
                    return (true, "chat joined", call);
                case "redirect":
                    if (call.Status != "OnCall") return (false, "the call is not under way", call);
                    var next = FreePhysicians().FirstOrDefault(p => p != call.Physician);
                    if (next == null) return (false, "no other physician free", call);
                    SetStatus(call, "Ended");
                    await Send(call.UserId, "CallEndedByPhysician", "Call_Redirected");
                    await Send(call.UserId, "CallRedirectedByPhysician", next);
                    var redirected = Start(call.UserId, next, "Member", call.CommunicationType, call.Action, call.Latitude, call.Longitude);
                    await Send(call.UserId, "UpdatedPhysician", next);
                    return (true, "redirected", redirected);
            }
            return (false, "unknown action " + action, call);
        }

        public JObject Describe(Call c) => c == null ? null : new JObject
        {
            ["id"] = c.Id,
            ["userId"] = c.UserId,
            ["physician"] = c.Physician,
            ["callOwner"] = c.CallOwner,
            ["communicationType"] = c.CommunicationType,
            ["action"] = c.Action,
            ["room"] = c.Room,
            ["channel"] = c.Channel,
            ["status"] = c.Status,
            ["videoEnabled"] = c.VideoEnabled,
            ["latitude"] = c.Latitude,
            ["longitude"] = c.Longitude,
        };
    }

    /// <summary>The app's call hub. The member is known from the jwt_access_token header.</summary>
    public class CallHub : Hub
    {
        readonly Calls _calls;
        readonly Auth _auth;

        public CallHub(Calls calls, Auth auth)
        {
            _calls = calls;
            _auth = auth;
        }

        int UserId => (int)Context.Items["userId"];

        public override async Task OnConnectedAsync()
        {
            var http = Context.GetHttpContext();
            var info = _auth.Validate(http?.Request.Headers["jwt_access_token"].ToString());
            if (info?.UserId == null)
            {
                Context.Abort();
                return;
            }
            Context.Items["userId"] = info.UserId.Value;
            await Groups.AddToGroupAsync(Context.ConnectionId, Calls.Group(info.UserId.Value));
            var call = _calls.Current(info.UserId.Value);
            if (call != null)
                await Clients.Caller.SendAsync("ReceiveCallStatusOnConnection", call.Status, call.CommunicationType, call.CallOwner, call.Physician, call.Room, call.Channel);
            await base.OnConnectedAsync();
        }

        async Task Ring(string userId, string type, string action, string lat, string lon, string physician)
        {
            if (userId != UserId.ToString())
            {
                await Clients.Caller.SendAsync("CallNotAllowed", "ERROR_405", "The call is not for this member.", "");
                return;
            }
            var current = _calls.Current(UserId);
            if (current != null)
            {
                await Clients.Caller.SendAsync("CallNotAllowed", "ERROR_404", "Viewer is already on a call.",
                    $"{current.Physician}|{current.Status}|{current.Room}|{current.Channel}");
                return;
            }
            var free = _calls.FreePhysicians();
            if (!string.IsNullOrEmpty(physician) && !free.Contains(physician))
            {
                await Clients.Caller.SendAsync("CallNotAllowed", "ERROR_401", "The physician is not available.", physician);
                return;
            }
            physician = string.IsNullOrEmpty(physician) ? free.FirstOrDefault() : physician;
            if (physician == null)
            {
                await Clients.Caller.SendAsync("CallNotAllowed", "ERROR_402", "No physicians are available.", "");
                return;
            }
            _calls.Start(UserId, physician, "Member", type, action, lat, lon);
            await Clients.Caller.SendAsync("UpdatedPhysician", physician);
            await Clients.Caller.SendAsync("Calling", physician);
        }

        public Task CallPhysician(string loginId, string userId, string mode, string action, string lat, string lon, string physician) =>
            Ring(userId, mode == "chat" ? "Chat" : "Video", action, lat, lon, physician);

        public Task ChatPhysician(string user, string physician, string userId, string action, string lat, string lon) =>
            Ring(userId, "Chat", action, lat, lon, physician);

        public void CancelCall(string physician)
        {
            var call = _calls.Current(UserId);
            if (call != null && call.Status == "Ringing" && call.CallOwner == "Member" && (string.IsNullOrEmpty(physician) || call.Physician == physician))
                _calls.SetStatus(call, "Cancelled");
        }

        public void EndCallByMember(string physician)
        {
            var call = _calls.Current(UserId);
            if (call != null && (string.IsNullOrEmpty(physician) || call.Physician == physician))
                _calls.SetStatus(call, call.Status == "Ringing" && call.CallOwner == "Physician" ? "Declined" : "Ended");
        }

        public async Task RespondPhysiciansCall(string physician, string userId, string accepted, string lat, string lon)
        {
            var call = _calls.Current(UserId);
            if (call == null || call.Status != "Ringing" || call.CallOwner != "Physician" || call.Physician != physician)
            {
                await Clients.Caller.SendAsync("CallNotAllowed", "ERROR_405", "The call is no longer ringing.", "");
                return;
            }
            call.Latitude = lat;
            call.Longitude = lon;
            if (accepted == "true")
            {
                _calls.SetStatus(call, "OnCall");
                await Clients.Caller.SendAsync("CallAccepted");
            }
            else
                _calls.SetStatus(call, "Declined");
        }

        public async Task ResetUserState()
        {
            _calls.ResetUser(UserId);
            await Clients.Caller.SendAsync("ResetUserStateSuccess");
        }

        public void EnableVideoCallByMember()
        {
            var call = _calls.Current(UserId);
            if (call != null)
            {
                call.CommunicationType = "Video";
                call.VideoEnabled = true;
            }
        }

        public async Task GetCallStatus(string physician)
        {
            var call = _calls.All.LastOrDefault(c => c.UserId == UserId && c.Physician == physician);
            if (call != null)
                await Clients.Caller.SendAsync("ReceiveCallStatus", call.Status == "OnCall" || call.Status == "Ringing" ? call.Status : "Expired",
                    call.CommunicationType, call.CallOwner, call.Room, call.Channel);
        }

        public List<string> GetOnlinePhysicians() => _calls.FreePhysicians();
    }
}
