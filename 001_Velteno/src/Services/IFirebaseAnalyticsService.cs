using System.Collections.Generic;
namespace Velteno.Services
{
    /// <summary>
    /// Used to log events on Firebase Analytics
    /// </summary>
    public interface IFirebaseAnalyticsService
    {
        /// <summary>
        /// Three overloads log an event with no parameters, with a single name and value pair, or
        /// with a dictionary of them.
        /// </summary>
        void LogEvent(string eventId);
        void LogEvent(string eventId, string paramName, string value);
        void LogEvent(string eventId, IDictionary<string, string> parameters);
        /// <summary>
        /// Sets the user id that logged events are tied to.
        /// </summary>
        void SetUserId(string userId);
    }
}
