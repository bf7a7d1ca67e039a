using Newtonsoft.Json;

namespace System
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Deep copy through a JSON round trip, so the copy shares no references with the original.
        /// </summary>
        public static T Copy<T>(T original)
        {
            return original == null ? default : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(original));
        }
    }
}
