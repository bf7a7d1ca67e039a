/*
 * Keeps one shared SignalR client connection that carries call signalling between the app user and
 * a physician. Connect builds the connection with the user's auth token in its headers, registers
 * the server event handlers and starts it. Each server event is passed on to VideoDelegate, and
 * the outgoing methods call hub methods by name. MakeConnectionWithHub retries Connect while the
 * user stays logged in and the app stays in the foreground, and the Closed handler starts that
 * loop again. Connect must succeed before any Invoke-based method is used, because _hubConnection
 * starts out null.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Velteno.Models.Twilio;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class HubManager
    {
        /// <summary>
        /// Created once when the type initializes. The private constructor stops other code from
        /// making more instances, so this field and Instance return the same object.
        /// </summary>
        public static HubManager _instance = new HubManager();

        /// <summary>
        /// Stays null until Connect first gets past its connected check, and each later such
        /// Connect replaces it with a new connection.
        /// </summary>
        HubConnection _hubConnection;

        /// <summary>
        /// Receives every forwarded server event. Because each call uses ?., events are dropped
        /// while this is null.
        /// </summary>
        public AmazeHubCallProtocol VideoDelegate { get; set; }

        bool _isCallInProgress = false;

        public bool IsCallInProgress
        {
            get
            {
                return _isCallInProgress;
            }
            // The delegate is told on every assignment, even when the value does not change.
            set
            {
                _isCallInProgress = value;
                VideoDelegate?.OnCallStatusChange(value);
            }
        }

        public static volatile bool STOP_RETRYING = false;

        HubManager()
        {
        }

        public static HubManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Returns false before any connection has been built, so callers need no null check.
        /// </summary>
        public bool IsHubConnected
        {
            get
            {

                if (_hubConnection == null)
                {
                    return false;
                }

                return _hubConnection.State == HubConnectionState.Connected;
            }
        }

        /// <summary>
        /// Together with _connecting, this allows only one retry loop to run at a time. A call made
        /// while a loop is active returns at once.
        /// </summary>
        private static readonly object _connectPadlock = new object();
        private static volatile bool _connecting = false;

        /// <summary>
        /// Being async void, this cannot be awaited. The loop ends when the user is logged out, the
        /// hub is connected, or the app is in the background; otherwise it waits HUB_RETRY_PERIOD
        /// and tries again. For example, if the server is down while the app is in the foreground,
        /// Connect fails quietly, IsHubConnected stays false, and another try follows after the
        /// delay.
        /// </summary>
        public async void MakeConnectionWithHub()
        {
            lock (_connectPadlock)
            {
                if (_connecting)
                {
                    return;
                }

                _connecting = true;
            }

            while (true)
            {
                // Stop retry if user is not logged in.
                if (!(Xamarin.Forms.Application.Current as App).IsUserLoggedIn())
                {
                    break;
                }

                await Connect();

                if (IsHubConnected || !(Xamarin.Forms.Application.Current as App).IsInForeground)
                {
                    break;
                }
            
                await Task.Delay(AmazeConfigurations.HUB_RETRY_PERIOD);
            }

            // Clearing the flag lets a later call, such as the one from OnConnectionClosed, start
            // a new loop.
            lock (_connectPadlock)
            {
                _connecting = false;
            }
        }

        /// <summary>
        /// Returns at once if already connected. Otherwise it builds a new connection, so old
        /// handlers stay on the connection being replaced.
        /// </summary>
        public async Task Connect()
        {
            // Return if the connection is already online.
            if (IsHubConnected)
            {
                return;
            }
            try
            {
                // Runs before the builder reads the token for the header, so the token it
                // validates is the one that gets sent.
                await ApiManager.ValidateAuthToken();
                _hubConnection = new HubConnectionBuilder()
                    .WithUrl(Constants.BASE_APP + "/callHub", options =>
                    {
                        options.Headers["jwt_access_token"] = (Xamarin.Forms.Application.Current as App).GetAuthorizationToken();
                        options.Headers["platform"] = Device.RuntimePlatform;
                    })
                    .Build();

                // Handlers and the Closed event are attached before StartAsync, so messages that
                // arrive right after start have a receiver.
                BindCallbacks();
                _hubConnection.Closed += OnConnectionClosed;


                await _hubConnection.StartAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restarts the retry loop only for a logged-in user in the foreground. The _connecting
        /// guard keeps this from starting a second loop. Nothing here is awaited, so a completed
        /// task is returned.
        /// </summary>
        Task OnConnectionClosed(Exception arg)
        {
            // If the user is logged in and the app is in foreground, call the reset process.
            if ((Xamarin.Forms.Application.Current as App).IsUserLoggedIn() && (Xamarin.Forms.Application.Current as App).IsInForeground)
            {
                MakeConnectionWithHub();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// If StopAsync throws, or there is no connection yet, the exception is discarded and
        /// UnbindCallbacks is skipped.
        /// </summary>
        public async void Disconnect()
        {
            try
            {
                await _hubConnection.StopAsync();
                UnbindCallbacks();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The event names and type arguments must match what the server sends. Each name here has
        /// a matching Remove in UnbindCallbacks.
        /// </summary>
        void BindCallbacks()
        {
            _hubConnection.On<string, string, string>("CallNotAllowed", OnCallNotAllowed);
            _hubConnection.On<string>("UpdatedPhysician", OnPhysicianUpdated);
            _hubConnection.On<string>("Calling", OnCalling);
            _hubConnection.On<string, bool, string, string>("CallResponse", OnCallResponse); // (physician user name, Result )
            _hubConnection.On<string>("CallEndedByPhysician", OnCallEndByPhysician);
            _hubConnection.On("CallCancelledByPhysician", OnCallCancelledByPhysician);
            _hubConnection.On<string, string, string>("IncomingPhysiciansCall", OnIncomingCallFromPhysician);
            _hubConnection.On("ResetUserStateSuccess", OnResetUserSuccess);
            _hubConnection.On<string>("CallRedirectedByPhysician", OnCallRedirectedByPhysician);
            _hubConnection.On<string, string, string, string, string, string>("ReceiveCallStatusOnConnection", OnReceiveStatusWhenConnected);
            _hubConnection.On<string, string, string, string, string>("ReceiveCallStatus", OnCallStatus);
            _hubConnection.On<string>("PhysicianVideoEnabled", OnVideoEnabledByPhysician);
            _hubConnection.On("CallAccepted", OnCallAccepted);
            _hubConnection.On("PhysicianChatJoined", OnPhysicianChatJoined);
        }

        /// <summary>
        /// Each name must match the one used in BindCallbacks, or that handler stays registered.
        /// </summary>
        void UnbindCallbacks()
        {
            _hubConnection.Remove("CallNotAllowed");
            _hubConnection.Remove("UpdatedPhysician");
            _hubConnection.Remove("Calling");
            _hubConnection.Remove("CallResponse");
            _hubConnection.Remove("CallEndedByPhysician");
            _hubConnection.Remove("CallCancelledByPhysician");
            _hubConnection.Remove("IncomingPhysiciansCall");
            _hubConnection.Remove("ResetUserStateSuccess");
            _hubConnection.Remove("CallRedirectedByPhysician");
            _hubConnection.Remove("ReceiveCallStatusOnConnection");
            _hubConnection.Remove("ReceiveCallStatus");          
            _hubConnection.Remove("PhysicianVideoEnabled");
            _hubConnection.Remove("CallAccepted");
            _hubConnection.Remove("PhysicianChatJoined");
        }

        public void OnExpiredToken()
        {
            VideoDelegate?.OnExpiredToken();
        }

        public void OnPhysicianChatJoined()
        {
            VideoDelegate?.OnPhysicianChatJoined();
        }

        public void OnCallAccepted()
        {
            VideoDelegate?.OnCallAccepted();
        }

        // After updating the physician, server will send the physician name.
        public void OnPhysicianUpdated(string physician)
        {
            // The delegate receives an updated physician through the same callback as a ring.
            VideoDelegate?.OnCalling(physician);
        }

        public async Task EnableVideoByMember()
        {
            await _hubConnection.InvokeAsync("EnableVideoCallByMember");
        }

        // This method is triggered when the physician sends the room name after enabling video.
        public void OnVideoEnabledByPhysician(string roomName)
        {
            VideoDelegate?.OnVideoEnabledByPhysician(roomName);
        }

        public void OnReceiveStatusWhenConnected(string status, string communicationType, string callOwner,
            string physician, string roomName, string channelName)
        {
            VideoDelegate?.OnStatusWhenHubConnected(status, communicationType, callOwner, physician, roomName, channelName);
        }

        public void OnCallStatus(string status, string communicationType, string callOwner,
            string roomName, string channelName)
        {
            VideoDelegate?.OnCallStatus(status, communicationType, callOwner, roomName, channelName);
        }

        public async Task GetCallStatus(string physician)
        {
            await _hubConnection.InvokeAsync("GetCallStatus", physician);
        }

        public void OnCallRedirectedByPhysician(string physician)
        {
            VideoDelegate?.OnCallRedirectedByPhysician(physician);
        }

        public async Task ResetUserState()
        {
            await _hubConnection.InvokeAsync("ResetUserState");
        }

        public void OnResetUserSuccess()
        {
            VideoDelegate?.OnResetUserSuccess();
        }

        public void OnIncomingCallFromPhysician(string physicianUsername, string roomName, string channelName)
        {
            VideoDelegate?.OnIncomingCallFromPhysician(physicianUsername, roomName, channelName);
        }

        public void OnCallNotAllowed(string errorCode, string message, string info)
        {
            VideoDelegate?.OnCallNotAllowed(errorCode, message, info);
        }

        public async Task CancelCall(string physician)
        {
            await _hubConnection.InvokeAsync("CancelCall", physician);
        }

        public async Task RespondPhysicianCall(string physician, string userId, bool isAccepted, Xamarin.Essentials.Location location)
        {
            // Set before the hub call, so the delegate hears of the change even if the call fails.
            IsCallInProgress = isAccepted;

            // A missing location is sent as "0" for both latitude and longitude; coordinates use
            // the invariant culture's number format.
            await _hubConnection.InvokeAsync("RespondPhysiciansCall", physician, userId,
                isAccepted ? "true" : "false", location == null ? "0" : location.Latitude.ToString(CultureInfo.InvariantCulture), location == null ? "0" : location.Longitude.ToString(CultureInfo.InvariantCulture));
        }

        public async Task RequestForAvailablePhysician()
        {
            await _hubConnection.InvokeAsync("GetOnlinePhysicians");
        }

        /// <summary>
        /// isVideoCall is sent as "video-chat" or "chat", a missing physician as an empty string,
        /// and a missing location as "0". The coordinates use the current culture's format.
        /// </summary>
        public async Task RingPhysician(string user, string userId, bool isVideoCall, string action, Xamarin.Essentials.Location location, string physician = null)
        {
            await _hubConnection.InvokeAsync("CallPhysician", user, userId,
                    isVideoCall ? "video-chat" : "chat", action, location == null ? "0" : location.Latitude.ToString(), location == null ? "0" : location.Longitude.ToString(), physician ?? "");
        }

        public async Task ChatPhysician(string physician, string callingUser, string userId, Xamarin.Essentials.Location location)
        {
            // callingUser is sent before physician, the reverse of the parameter order, followed
            // by the fixed text "Chat with Us".
            await _hubConnection.InvokeAsync("ChatPhysician", callingUser,
                physician, userId, "Chat with Us", location == null ? "0" : location.Latitude.ToString(), location == null ? "0" : location.Longitude.ToString());
        }

        public async Task CallEndedByUser(string physician)
        {
            // Cleared before the hub call, so the app's state reflects the ended call even if the
            // call fails.
            IsCallInProgress = false;

            await _hubConnection.InvokeAsync("EndCallByMember", physician);
        }

        // This method is triggered when the physician responds to the video call.
        public void OnCallResponse(string PhyUserName, bool result, string roomName, string channelName)
        {
            VideoDelegate?.OnCallResponse(PhyUserName, result, roomName, channelName);
        }

        // This method is triggered when the physician/staff rings the caller.
        public void OnCalling(string connectionID)
        {
            VideoDelegate?.OnCalling(connectionID);
        }

        // This method is triggered when the physician ends the call.
        public void OnCallEndByPhysician(string reason)
        {
            // Because of the property setter, the delegate gets a status change before the end
            // event.
            IsCallInProgress = false;
            VideoDelegate?.OnCallEndedByPhysician(reason);
        }

        public void OnCallCancelledByPhysician()
        {
            IsCallInProgress = false;
            // A cancellation is reported through the same callback as an ended call, with a fixed
            // reason text.
            VideoDelegate?.OnCallEndedByPhysician("Brightcare staff cancelled the call.");
        }
    }
}
