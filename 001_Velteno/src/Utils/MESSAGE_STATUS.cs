/*
 * Integer codes for a chat message's delivery state.
 */
namespace Velteno.Utils
{
    public static class MESSAGE_STATUS
    {
        public const int NONE = 0;
        public const int SENDING = 0;
        public const int SENT = 1;
        public const int FAILED = 2;
    }
}
