// Stands in for the Twilio Video, Voice and Chat SDKs behind the app's ITwilioVideoCall, ITwilioVoiceCall and ITwilioChatHelper: each keeps the state it is given and calls the app's listener on the main thread, as the SDK does.
using System;
using System.Collections.Generic;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Models.Twilio;
using Velteno.UI;
using Velteno.Utils;

namespace Handset
{
    public class VideoCall : ITwilioVideoCall
    {
        readonly Phone phone;
        AmazeVideoEventListener listener;

        public VideoCall(Phone phone)
        {
            this.phone = phone;
        }

        public string Token { get; private set; }
        public string Room { get; private set; }
        public bool Previewing { get; private set; }
        public bool FrontCamera { get; private set; } = true;
        public bool Muted { get; private set; }
        public bool VideoOn { get; private set; } = true;
        public int AudioRoute { get; private set; } = TwilioAudioRoute.Previous;
        public bool GlobalViewVisible { get; private set; }
        public int GlobalViewMode { get; private set; }
        public int PendingMessages { get; private set; }
        public string GlobalViewMessage { get; private set; }
        public AmazeThumbnailVideoView ThumbnailView { get; private set; }
        public AmazeRemoteVideoView RemoteView { get; private set; }
        public List<string> Participants { get; } = new List<string>();

        void Tell(Action<AmazeVideoEventListener> call)
        {
            var target = listener;
            if (target != null)
                phone.Loop.Post(() => call(target));
        }

        public void UpdateToken(string capabilityToken) => Token = capabilityToken;

        /// <summary>The camera preview starts; false when there is no camera access.</summary>
        public bool SetLocalRenderer()
        {
            Previewing = true;
            return true;
        }

        public void StopLocalRenderer() => Previewing = false;

        /// <summary>Connects to the room with the token given; the listener hears whether it did.</summary>
        public void JoinRoom(string RoomName)
        {
            // Only emptiness of the token is checked here, so any non-empty string connects;
            // Twilio Video instead fails the connection when the access token is invalid or
            // expired.
            if (string.IsNullOrEmpty(Token) || string.IsNullOrEmpty(RoomName))
            {
                Tell(l => l.OnRoomConnected(false, string.IsNullOrEmpty(Token) ? "Access token is missing" : "Room name is missing"));
                return;
            }
            Room = RoomName;
            Participants.Clear();
            Tell(l => l.OnRoomConnected(true));
        }

        public void LeaveRoom(string RoomName)
        {
            if (Room == null)
                return;
            Room = null;
            Participants.Clear();
            Tell(l => l.OnRoomDisconnected(null));
        }

        public void EndCall()
        {
            LeaveRoom(Room);
            StopLocalRenderer();
        }

        /// <summary>Someone else enters the room the phone is in (the physician's side of the call).</summary>
        public void ParticipantConnects(string participantId)
        {
            if (Room == null)
                return;
            Participants.Add(participantId);
            Tell(l => l.OnParticipantConnected(participantId));
            Tell(l => l.OnRemoteFirstFrame());
        }

        public void ParticipantDisconnects(string participantId)
        {
            if (Participants.Remove(participantId))
                Tell(l => l.OnParticipantDisconnected(participantId));
        }

        public void FlipCamera() => FrontCamera = !FrontCamera;

        public void Mute(bool muted) => Muted = muted;

        public void VideoStream(bool status) => VideoOn = status;

        public bool GetLocalVideoStreamStatus() => VideoOn;

        public void SetVideoListener(AmazeVideoEventListener _listener) => listener = _listener;

        public void RouteAudio(int mode) => AudioRoute = mode;

        public bool IsSpeakerOn() => AudioRoute == TwilioAudioRoute.Bluetooth;

        /// <summary>The audio outputs: the two the phone always has; a headset or Bluetooth device would follow them.</summary>
        public string[] IsBluetoothConnected() => new[] { "Phone", "Earpiece" };

        public void SetRemoteVideoRenderer(AmazeThumbnailVideoView thumbnailVideoView, AmazeRemoteVideoView remoteVideoRenderer)
        {
            ThumbnailView = thumbnailVideoView;
            RemoteView = remoteVideoRenderer;
        }

        /// <summary>The call's floating view over every page; a tap on it goes to the listener.</summary>
        public bool AddGlobalVideoView(int CommunicationType, int PendingMessagesCount)
        {
            GlobalViewVisible = true;
            GlobalViewMode = CommunicationType;
            PendingMessages = PendingMessagesCount;
            ShowOverlay();
            return true;
        }

        /// <summary>A count of -1 keeps the count and changes only the message.</summary>
        public void UpdatePendingMessagesCountOnGlobalView(int PendingMessagesCount, string Message = null)
        {
            if (PendingMessagesCount >= 0)
                PendingMessages = PendingMessagesCount;
            GlobalViewMessage = Message;
            if (GlobalViewVisible)
                ShowOverlay();
        }

        public bool RemoveGlobalVideoView()
        {
            var was = GlobalViewVisible;
            GlobalViewVisible = false;
            phone.Overlay = null;
            phone.OverlayTapped = null;
            return was;
        }

        public bool IsGlobalVideoViewVisible() => GlobalViewVisible;

        void ShowOverlay()
        {
            phone.Overlay = "call" + (PendingMessages > 0 ? " (" + PendingMessages + " new messages)" : "") + (string.IsNullOrEmpty(GlobalViewMessage) ? "" : ": " + GlobalViewMessage);
            phone.OverlayTapped = () => Tell(l => l.OnGlobalViewClicked());
        }
    }

    public class VoiceCall : ITwilioVoiceCall
    {
        readonly Phone phone;
        AmazePhoneCallEventListener listener;

        public VoiceCall(Phone phone)
        {
            this.phone = phone;
        }

        public string Token { get; private set; }
        public bool Registered { get; private set; }
        public string Number { get; private set; }
        public bool Active { get; private set; }
        public bool Muted { get; private set; }
        public int AudioRoute { get; private set; } = TwilioAudioRoute.Previous;

        void Tell(Action<AmazePhoneCallEventListener> call)
        {
            var target = listener;
            if (target != null)
                phone.Loop.Post(() => call(target));
        }

        /// <summary>Registers the phone with the access token; the listener hears whether it took.</summary>
        public void RegisterForPhoneCall(string capabilityToken)
        {
            Token = capabilityToken;
            // Registration succeeds for any non-empty token in this stub; Twilio Voice
            // registration with an invalid or expired access token fails.
            Registered = !string.IsNullOrEmpty(capabilityToken);
            Tell(l => l.OnPhoneCallConnection(Registered, Registered ? null : "Access token is missing"));
        }

        /// <summary>Dials: the call rings, then connects.</summary>
        public void MakeCall(string phoneNumber)
        {
            if (!Registered || string.IsNullOrEmpty(phoneNumber))
            {
                Tell(l => l.OnPhoneCallFailed(Registered ? "No number to call" : "Not registered"));
                return;
            }
            Number = phoneNumber;
            Active = true;
            // Ringing and call start are posted back to back, so the call counts as connected at
            // once. With Twilio Voice, a call connects only when the other side answers, and it
            // may fail instead.
            Tell(l => l.OnPhoneRingingStart());
            Tell(l => l.OnPhoneCallStart());
        }

        public void EndCall()
        {
            if (!Active)
                return;
            Active = false;
            Tell(l => l.OnPhoneCallEnded());
        }

        public void Mute(bool muted) => Muted = muted;

        public void RouteAudio(int mode) => AudioRoute = mode;

        public bool IsSpeakerOn() => AudioRoute == TwilioAudioRoute.Bluetooth;

        public string[] IsBluetoothConnected() => new[] { "Phone", "Earpiece" };

        public bool IsGlobalVideoViewVisible() => phone.Video.GlobalViewVisible;

        public void SetPhoneCallListener(AmazePhoneCallEventListener _listener) => listener = _listener;

        public bool IsActivePhoneCall() => Active;
    }

    public class ChatHelper : ITwilioChatHelper
    {
        readonly Phone phone;
        ChatProtocol listener;
        TokenProvider tokenProvider;

        public ChatHelper(Phone phone)
        {
            this.phone = phone;
        }

        public string Token { get; private set; }
        public string Channel { get; private set; }
        public object DeviceToken { get; private set; }
        public List<TwilioMessage> Sent { get; } = new List<TwilioMessage>();
        public List<(string Path, string MediaType, string FileName)> SentMedia { get; } = new List<(string, string, string)>();

        void Tell(Action<ChatProtocol> call)
        {
            var target = listener;
            if (target != null)
                phone.Loop.Post(() => call(target));
        }

        public TokenProvider GetTokenProvider() => tokenProvider;

        public void SetTokenProvider(TokenProvider tokenProvider) => this.tokenProvider = tokenProvider;

        /// <summary>Creates the chat client with the token; without one the listener hears a connection error.</summary>
        public void CreateClient(string chatToken)
        {
            Token = chatToken;
            if (string.IsNullOrEmpty(chatToken))
                Tell(l => l.OnChatConnectionError("Access token is missing"));
        }

        public void SetDeviceToken(dynamic token) => DeviceToken = (object)token;

        public void JoinChatRoom(string channelName)
        {
            if (string.IsNullOrEmpty(Token) || string.IsNullOrEmpty(channelName))
            {
                Tell(l => l.OnChatChannelJoined(false, string.IsNullOrEmpty(Token) ? "Chat client is not created" : "Channel name is missing"));
                return;
            }
            Channel = channelName;
            Tell(l => l.OnChatChannelJoined(true));
        }

        public void LeaveChannel()
        {
            if (Channel == null)
                return;
            Channel = null;
            Tell(l => l.OnChatChannelLeft());
        }

        /// <summary>Sends on the joined channel: the message's status becomes sent (or failed), and the channel hands it back as added, as it does every message.</summary>
        public void SendMessage(TwilioMessage body)
        {
            if (Channel == null)
            {
                body.status = MESSAGE_STATUS.FAILED;
                Tell(l => l.OnMessageStatusChanged(body));
                return;
            }
            lock (Sent)
                Sent.Add(body);
            body.status = MESSAGE_STATUS.SENT;
            Tell(l => l.OnMessageStatusChanged(body));
            Tell(l => l.OnMessageReceived(body));
        }

        public void SendMedia(string path, string mediaType, string fileName)
        {
            if (Channel == null)
                return;
            lock (SentMedia)
                SentMedia.Add((path, mediaType, fileName));
        }

        /// <summary>A message from another member of the channel (the physician).</summary>
        public void Receive(string sender, string body)
        {
            if (Channel == null)
                return;
            Tell(l => l.OnMessageReceived(new TwilioMessage(body, sender, DateTime.Now, DateTime.Now.Ticks, MESSAGE_STATUS.SENT)));
        }

        public void SetDelegate(ChatProtocol listener) => this.listener = listener;
    }
}
