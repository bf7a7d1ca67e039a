/*
 * Static app-wide settings; only CHECK_ADDRESS_BEFORE_CALL can be reassigned from outside this
 * class.
 */
namespace Velteno.Utils
{
    public  class AmazeConfigurations
    {
        public static int HUB_RETRY_PERIOD { get; private set; } = 5000;
        public static bool CHECK_ADDRESS_BEFORE_CALL = false;
        public static bool KEEP_HUB_CONNECTED_AT_BACKGROUND { get; private set; } = false;

    }
}
