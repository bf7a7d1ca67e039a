// Stands in for Xamarin.Essentials, whose netstandard build throws on every device call: the members the app uses, answered by a phone without a person at it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public enum GeolocationAccuracy
    {
        Default,
        Lowest,
        Low,
        Medium,
        High,
        Best
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
    }

    public class PermissionException : UnauthorizedAccessException
    {
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
    }

    public static class AppInfo
    {
        /// <summary>
        /// Fixed at 1.0.0 whatever the app is; the package reads the installed app's version.
        /// </summary>
        public static string VersionString => "1.0.0";

        public static bool SettingsShown { get; private set; }

        public static void ShowSettingsUI() => SettingsShown = true;
    }

    public static class DeviceInfo
    {
        public static string VersionString => Version.ToString();

        public static Version Version { get; } = new Version(10, 0);
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }
    }

    /// <summary>
    /// The last address handed to another app (browser, launcher), for the screen or a test to show.
    /// </summary>
    public static class Launcher
    {
        public static Uri LastOpened { get; private set; }

        public static Task OpenAsync(Uri uri)
        {
            LastOpened = uri ?? throw new ArgumentNullException(nameof(uri));
            return Task.CompletedTask;
        }

        public static Task<bool> TryOpenAsync(Uri uri)
        {
            LastOpened = uri ?? throw new ArgumentNullException(nameof(uri));
            return Task.FromResult(true);
        }
    }

    public static class Browser
    {
        /// <summary>
        /// launchMode is ignored, and the address is only recorded in Launcher.LastOpened where the
        /// package would open a browser.
        /// </summary>
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => Launcher.OpenAsync(uri);
    }

    public class SmsMessage
    {
        public string Body { get; set; }
    }

    public static class Sms
    {
        public static SmsMessage LastComposed { get; private set; }

        public static Task ComposeAsync(SmsMessage message)
        {
            LastComposed = message;
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        public static EmailMessage LastComposed { get; private set; }

        public static Task ComposeAsync(EmailMessage message)
        {
            LastComposed = message;
            return Task.CompletedTask;
        }
    }

    public static class SecureStorage
    {
        /// <summary>
        /// Kept in memory only, so the values are lost when the process ends; the package keeps
        /// them in the platform's keychain or keystore.
        /// </summary>
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            lock (values)
                values[key] = value;
            return Task.CompletedTask;
        }

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            lock (values)
                return Task.FromResult(values.TryGetValue(key, out var value) ? value : null);
        }

        public static bool Remove(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            lock (values)
                return values.Remove(key);
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    /// <summary>
    /// The phone's position, if it has one (null when no fix).
    /// </summary>
    public static class Geolocation
    {
        public static Location Current { get; set; }

        /// <summary>
        /// Returns Current and ignores the request's accuracy and timeout. The package asks the
        /// device and can throw when permission is missing or location is turned off, which this
        /// stub never does.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Current);
    }
}
