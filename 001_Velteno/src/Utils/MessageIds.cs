namespace Velteno.Utils
{
    /// <summary>
    /// Message numbers passed to StringResources.GetFormattedMsg; each name carries its number.
    /// </summary>
    public static class MessageIds
    {
        public const int m52 = 52;
        public const int m53 = 53;
        public const int m61 = 61;
        public const int m62 = 62;
        public const int m63 = 63;
        public const int m66 = 66;
        public const int m199 = 199;
    }
}
