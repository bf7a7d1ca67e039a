namespace Velteno.Models.Twilio
{
    /// <summary>
    /// Callbacks for events pushed by the call hub. Each one pairs with a method name in CALLHUB,
    /// so a handler only fires if the server sends that exact name.
    /// </summary>
    public interface AmazeHubCallProtocol
    {
        void OnCallAccepted();
        void OnExpiredToken();
        void OnResetUserSuccess();
        void OnPhysicianChatJoined();
        void OnCalling(string physician);
        void OnCallStatusChange(bool status);
        void OnCallEndedByPhysician(string reason);
        void OnVideoEnabledByPhysician(string roomName);
        void OnCallRedirectedByPhysician(string physician);
        /// <summary>
        /// errorCode, message and info come from the server as strings and are passed on without
        /// being parsed here.
        /// </summary>
        void OnCallNotAllowed(string errorCode, string message, string info);
        void OnCallResponse(string physician, bool status, string roomName, string channelName);
        /// <summary>
        /// communicationType and status arrive as strings, not as the COMMUNICATION_MODE integers.
        /// </summary>
        void OnCallStatus(string status, string communicationType, string callOwner, string roomName, string channelName);
        
        // This method is for when the hub connects and we are 
        // calling a physician directly, a patient browsing physicians or 
        // the physician we are trying to call is calling us at the same time
        void OnStatusWhenHubConnected(string status, string communicationType, string callOwner, string physician, string roomName, string channelName);
        /// <summary>
        /// This is a call started by the physician, unlike OnCalling, which follows a call started
        /// by the member.
        /// </summary>
        void OnIncomingCallFromPhysician(string physicianUsername, string roomName, string channelName);
    }
}
