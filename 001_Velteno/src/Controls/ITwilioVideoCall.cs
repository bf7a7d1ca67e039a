/*
 * Contract for a platform video-call service built on Twilio. It covers token updates, the local
 * preview, joining and leaving rooms, and camera, mute and audio-routing controls. It also covers
 * remote renderers, an event listener and a floating global video view.
 */
namespace Velteno.Controls
{
    public interface ITwilioVideoCall
    {
        #region "public void methods"

        void UpdateToken(string capabilityToken);

        bool SetLocalRenderer();

        void StopLocalRenderer();

        void JoinRoom(string RoomName);

        void EndCall();

        void FlipCamera();

        void Mute(bool muted);

        void VideoStream(bool status);

        bool GetLocalVideoStreamStatus();

        void LeaveRoom(string RoomName);

        void SetVideoListener(Models.Twilio.AmazeVideoEventListener _listener);

        void RouteAudio(int mode);

        bool IsSpeakerOn();

        string[] IsBluetoothConnected();

        void SetRemoteVideoRenderer(UI.AmazeThumbnailVideoView thumbnailVideoView, UI.AmazeRemoteVideoView remoteVideoRenderer);

        #endregion

        bool AddGlobalVideoView(int CommunicationType, int PendingMessagesCount);

        /// <summary>
        /// Message defaults to null, so callers can pass only the pending count.
        /// </summary>
        void UpdatePendingMessagesCountOnGlobalView(int PendingMessagesCount, string Message = null);

        bool RemoveGlobalVideoView();

        bool IsGlobalVideoViewVisible();

    }
}
