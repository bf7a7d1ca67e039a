namespace Velteno.Utils
{
    /// <summary>
    /// Integer codes passed to ITwilioVideoCall.RouteAudio, one per entry of the output list.
    /// </summary>
    public static class TwilioAudioRoute
    {
        public const int Previous = 0;
        public const int Earpiece = 1;
        public const int Bluetooth = 2;
    }
}
