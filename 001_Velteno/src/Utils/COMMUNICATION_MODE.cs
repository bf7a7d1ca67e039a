/*
 * Integer codes for the communication channel: video call, phone call or chat.
 */
namespace Velteno.Utils
{
    public static class COMMUNICATION_MODE
    {
        public const int VIDEO_CALL = 0;
        public const int PHONE_CALL = 1;
        public const int CHAT = 2;
    }
}
