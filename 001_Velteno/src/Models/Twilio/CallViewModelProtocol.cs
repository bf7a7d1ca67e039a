/*
 * Contract a call screen's view model implements, so call logic can set the shown message, switch
 * between chat and call views, and react to call events.
 */
namespace Velteno.Models.Twilio
{
    public interface CallViewModelProtocol
    {
        void SetDiplayMessage(string message);
        void ShowMessageExit(string message,bool stopDialing=false);
        void OnCalling(string physician);
        void OnCallStatusChange(bool status);
        void OnCallAccepted();
        void SwitchView(bool showChat);
        void OnCallEnded(bool endButton);
        void OnCallResponse(bool status);
        bool OnGlobalViewClicked();
        void OnIncomingCallRinging();
    }
}
