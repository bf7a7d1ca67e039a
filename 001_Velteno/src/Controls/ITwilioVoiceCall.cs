/*
 * Contract for a platform voice-call service built on Twilio: registering with a capability token,
 * placing and ending calls, mute, audio routing, and a listener for call events.
 */
namespace Velteno.Controls
{
    public interface ITwilioVoiceCall
    {
        #region Required public void methods

        void RegisterForPhoneCall(string capabilityToken);

        void MakeCall(string phoneNumber);

        void EndCall();

        void Mute(bool muted);

        void RouteAudio(int mode);

        bool IsSpeakerOn();

        string[] IsBluetoothConnected();
        #endregion

        bool IsGlobalVideoViewVisible();

        void SetPhoneCallListener(Models.Twilio.AmazePhoneCallEventListener _listener);

        bool IsActivePhoneCall();
    }
}
