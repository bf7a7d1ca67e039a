/*
 * Callback contract for video room events: connecting or disconnecting, participants joining or
 * leaving, remote audio and video toggles, first frame, stream end and global view clicks.
 */
namespace Velteno.Models.Twilio
{
    public interface AmazeVideoEventListener
    {
        void OnRemoteFirstFrame();
        void OnRemoteAudioEnabled();
        void OnRemoteAudioDisabled();
        void OnRemoteVideoEnabled();
        void OnRemoteVideoDisabled();
        void OnRemoteVideoStreamEnd();
        /// <summary>
        /// The message defaults to null, so success can be reported without text.
        /// </summary>
        void OnRoomConnected(bool status, string message =null);
        void OnRoomDisconnected(string reason);
        void OnParticipantConnected(string participantId);
        void OnParticipantDisconnected(string participantId);
        void OnGlobalViewClicked();
    }
}
