/*
 * Builds an activity record from the action, screen, platform and app version, serializes it to
 * JSON and sends it to the activitylog endpoint under Constants.BASE_URL. Logged-in users post it
 * through ApiManager; otherwise the same URL and payload go to IAPUtility.LogEvent.
 */
using Velteno.Resx;
using Xamarin.Forms;
using Newtonsoft.Json;
using System;
using Xamarin.Essentials;

namespace Velteno.Utils
{
    public class AmazeLogger
    {
        static string _url = $"{Constants.BASE_URL}/mazapi/v2/activitylog";
        public static void Log(ActionType actionType, MemberActions actionName, ScreenName screenName)
        {
            // MemberActions.None becomes a null actionName, which is how screen visits carry no
            // action.
            var log = JsonConvert.SerializeObject(new ActivityLog
            {
                actionType = actionType.ToString(),
                actionName = actionName == MemberActions.None ? null : actionName.ToString(),
                screenName = screenName.ToString(),
                os = $"{Device.RuntimePlatform} {DeviceInfo.Version}",
                userAgent = AppResources.Amaze + " " + AppInfo.VersionString
            });
            if ((Application.Current as App).IsUserLoggedIn())
                ApiManager.Invoke(_url, ApiType.Post, typeof(string), log);
            else 
                IAPUtility.LogEvent(_url, log);
        }
        /// <summary>
        /// Fixes the action type to Clicked.
        /// </summary>
        public static void LogClick(MemberActions actionName, ScreenName screenName)
        {
            Log(ActionType.Clicked, actionName, screenName);
        }
        public static void LogScreenVisit(ScreenName screenName)
        {
            Log(ActionType.ScreenVisit, MemberActions.None, screenName);
        }
    }

    /// <summary>
    /// Serialized by Newtonsoft with default settings, so each property name becomes a JSON key
    /// exactly as written.
    /// </summary>
    public class ActivityLog
    {
        public string actionType { get; set; }
        public string actionName { get; set; }
        public string screenName { get; set; }
        public string os { get; set; }
        public string userAgent { get; set; }
    }
}
