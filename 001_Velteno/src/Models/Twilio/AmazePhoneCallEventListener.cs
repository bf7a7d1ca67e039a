/*
 * Callback contract through which a phone call reports connection, ringing, start, remote audio
 * changes, failure and end to its listener.
 */
namespace Velteno.Models.Twilio
{
    public interface AmazePhoneCallEventListener
    {
        void OnPhoneRemoteAudioDisabled();
        void OnPhoneRemoteAudioEnabled();
        void OnPhoneCallEnded();
        void OnPhoneCallConnection(bool status, string errorMessage = null);
        void OnPhoneCallFailed(string errorMessage);
        void OnPhoneRingingStart();
        void OnPhoneCallStart();
    }
}
