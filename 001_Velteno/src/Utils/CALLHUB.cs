/*
 * Method names on the call hub, kept as string constants so every caller and handler shares one
 * spelling. Several match the callbacks of AmazeHubCallProtocol by name, such as CallAccepted with
 * OnCallAccepted and PhysicianChatJoined with OnPhysicianChatJoined. A value has to match the
 * hub's method name character for character, so renaming a constant's value changes which hub
 * method it refers to.
 */
namespace Velteno.Utils
{
    public static class CALLHUB
    {
        /// <summary>
        /// Shares its name with OnCallNotAllowed, which takes an error code, a message and info.
        /// </summary>
        public const string FUNC_CALL_NOT_ALLOWED = "CallNotAllowed";
        public const string FUNC_CALL_PHYSICIAN = "CallPhysician";
        
        public const string FUNC_CALL_RESPONSE = "CallResponse";
        /// <summary>
        /// Ended and cancelled by the physician are separate names, with different string values.
        /// </summary>
        public const string FUNC_CALL_ENDED_BY_PHYSICIAN = "CallEndedByPhysician";
        public const string FUNC_CALL_CANCELLED_BY_PHYSICIAN = "CallCancelledByPhysician";
        public const string FUNC_END_CALL_BY_MEMBER = "EndCallByMember";
        public const string FUNC_CALLING = "Calling";
        public const string FUNC_CANCEL_CALL = "CancelCall";
        public const string FUNC_GET_ONLINE_PHYSICIAN = "GetOnlinePhysicians";
        public const string FUNC_CHAT_PHYSICIAN = "ChatPhysician";

        // Incoming calls
        public const string FUNC_RESPOND_PHYSICIAN_CALL = "RespondPhysiciansCall";
        /// <summary>
        /// Matches OnCallRedirectedByPhysician, which receives the physician.
        /// </summary>
        public const string FUNC_CALL_REDIRECTED_BY_PHYSICIAN = "CallRedirectedByPhysician";
        public const string FUNC_INCOMING_CALL = "IncomingPhysiciansCall";
        /// <summary>
        /// ResetUserState and ResetUserStateSuccess differ only by the Success suffix; the latter
        /// lines up with OnResetUserSuccess.
        /// </summary>
        public const string FUNC_RESET_USER = "ResetUserState";
        public const string FUNC_RESET_USER_SUCCESS = "ResetUserStateSuccess";
        /// <summary>
        /// Shares its role with OnStatusWhenHubConnected, which also receives the physician beside
        /// status, type, owner, room and channel.
        /// </summary>
        public const string FUNC_STATUS_ON_CONNECTION = "ReceiveCallStatusOnConnection";

        public const string FUNC_GET_CALL_STATUS = "GetCallStatus";
        /// <summary>
        /// GetCallStatus and ReceiveCallStatus differ only by prefix; ReceiveCallStatus lines up
        /// with OnCallStatus.
        /// </summary>
        public const string FUNC_CALL_STATUS = "ReceiveCallStatus";
        public const string FUNC_UPDATED_PHYSICIAN = "UpdatedPhysician";
        /// <summary>
        /// Lines up with OnVideoEnabledByPhysician, which receives a room name.
        /// </summary>
        public const string FUNC_PHYSICIAN_VIDEO_ENABLED = "PhysicianVideoEnabled";
        public const string FUNC_CALL_ACCEPTED = "CallAccepted";

        public const string FUNC_ENABLE_VIDEO_BY_MEMBER = "EnableVideoCallByMember";
        public const string FUNC_PHYSICIAN_CHAT_JOINED = "PhysicianChatJoined";

    }
}
