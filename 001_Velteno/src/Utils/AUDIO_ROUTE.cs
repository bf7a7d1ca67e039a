/*
 * Integer codes for where call audio plays: phone, Bluetooth or speaker.
 */
namespace Velteno.Utils
{
    public static class AUDIO_ROUTE
    {
        public const int IPHONE = 0;
        public const int BLUETOOTH = 1;
        public const int SPEAKER = 2;
    }
}
