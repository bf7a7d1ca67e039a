/*
 * Static helpers used across a Xamarin.Forms app for permission prompts, a calendar scan that
 * turns matching device events into appointment suggestions, input validation, number and date
 * conversion, media and file picking, downloads, notifications and small UI effects. Permission
 * flows go through RequestPermission, which calls CheckPermissionStatus and then asks the plugin
 * for the matching permission type; CheckCalendarPermissionsAndSync uses this before GetEventList
 * scans the calendars. GetEventList fills the shared DataHolder.Instance.EventsList, and the
 * appointment view model reads its first entry. Application properties hold the last calendar scan
 * date and the login flags, and one static flag coordinates calls to PlayDialingSound.
 */
namespace Velteno.Utils
{
    using FFImageLoading.Forms;
    using Velteno.Models;
    using Velteno.Models.Appointments;
    using Velteno.Models.FamilyMembers;
    using Velteno.Models.PokitDok;
    using Velteno.Resx;
    using Velteno.Services;
    using Velteno.Views;
    using Velteno.Views.Appointments;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IdentityModel.Tokens.Jwt;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Essentials;
    using System.Collections;
    using System.Reflection;
using Microsoft.IdentityModel.Tokens;
using MonkeyCache.FileStore;
using Plugin.Permissions.Abstractions;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Acr.UserDialogs;
using Plugin.InAppBilling;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;

    /// <summary>
    /// Holds only static members; the regex fields are built once when the class is first used and
    /// then shared by every validator call.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Shows the Android location notice at most once per install: the flag is saved only after
        /// the alert is dismissed, so closing the app while the alert is open shows it again next
        /// time. On other platforms nothing happens.
        /// </summary>
        public static async Task ShowAndroidLocationMessage()
        {
            if (Device.RuntimePlatform == Device.Android && !AmazeDefaults.GetBool(Constants.KEY_ANDROID_LOCATION_MESSAGE))
            {
                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(AppResources.LOCATION_ALERT_ANDROID, AppResources.Amaze, AppResources.Okay);
                await AmazeDefaults.Save(Constants.KEY_ANDROID_LOCATION_MESSAGE, true);
            }
        }


        
        /// <summary>
        /// Decodes the string with ReadToken and looks only at its expiry time; a null or empty
        /// string returns false, while a string that is not a well-formed token makes ReadToken
        /// throw rather than return false.
        /// </summary>
        public static bool ValidateJwtAuthToken(this string _auth)
        {
            if (string.IsNullOrEmpty(_auth)) return false;
            // The as-cast yields null when the handler produces some other token type, which then
            // falls through to false.
            JwtSecurityToken t = new JwtSecurityTokenHandler().ReadToken(_auth) as JwtSecurityToken;
            if (t != null)
            {
                var dt = t.ValidTo;
                // Converting to UTC keeps the comparison in the same zone as DateTime.UtcNow.
                dt = dt.ToUniversalTime();
                // CompareTo must be strictly positive, so a token whose expiry equals the current
                // instant counts as expired.
                if (dt.CompareTo(DateTime.UtcNow) > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// The two lookaheads reject strings made only of digits or only of letters, and the main
        /// part allows two or more ASCII letters and digits and nothing else. Example: "ab12"
        /// matches, "abcd" and "1234" fail, and "ab-1" fails on the hyphen.
        /// </summary>
        private static Regex sampleRegex = new Regex(@"(?!^[0-9]*$)(?!^[a-zA-Z]*$)^([a-zA-Z0-9]{2,})$");
        /// <summary>
        /// One or more letters, digits or the characters . - _ @ + ; $ ! ?, so a space anywhere
        /// makes the name invalid.
        /// </summary>
        private static Regex userNameRegex = new Regex(@"^([a-zA-Z0-9.\-_@+;$!?]+)$");
        /// <summary>
        /// Allows an optional "+" and/or "00" prefix, an optional space or hyphen, an optional
        /// single leading digit, a three-digit area code with optional parentheses, then 3 and 4
        /// digits with optional hyphens or seven alphanumerics. Example: "+1-555-123-4567" and
        /// "(555)123-4567" match; "(555) 123-4567" fails because no space is allowed after the area
        /// code.
        /// </summary>
        private static Regex mobileNumberRegex = new Regex(@"^(?<national>\+?(?:00)?)(?<separator>\s?-?)([0-9](|-)?)?(\(?[0-9]{3}\)?|[0-9]{3})(|-)?([0-9]{3}(|-)?[0-9]{4}|[a-zA-Z0-9]{7})$");
        /// <summary>
        /// Exactly five digits: "80202" matches, while "80202-1234" and "8020" fail.
        /// </summary>
        private static Regex zipRegex = new Regex(@"^\d{5}$");

        /// <summary>
        /// Each hyphen is optional on its own, so "123-45-6789", "123456789" and "12345-6789" all
        /// match, as does the literal mask XXX-XX-XXXX.
        /// </summary>
        private static Regex ssnFormated = new Regex(@"^(\d{3}-?\d{2}-?\d{4}|XXX-XX-XXXX)$");
        private static Regex ssnSimple = new Regex(@"^\d{9}$");

        // CALENDAR READ WRITE
        public static async Task CheckCalendarPermissionsAndSync(List<AppointmentModel> appointments, 
                    INavigationService navigationService = null, bool forceCheck = false)
        {
            // Permission is requested before anything else; the calendar scan runs at most once
            // per calendar day unless forceCheck is set.
            var status = await Utility.RequestPermission(Plugin.Permissions.Abstractions.Permission.Calendar, AppResources.CALENDAR_PERMISSION_MSG);

            if (status == PermissionStatus.Granted) 
            {
                // forceCheck only seeds the flag; the checks below can set it to true but never
                // back to false.
                bool scanning = forceCheck;

                if (App.Current.Properties.ContainsKey(Constants.KEY_CALENDAR_SCRAPPING))
                {
                    // The stored value is the short date string written after the scan, parsed
                    // back with the current culture.
                    DateTime scrappingDate = Convert.ToDateTime(App.Current.Properties[Constants.KEY_CALENDAR_SCRAPPING]);
                    // Only the date parts are compared: a scan earlier today and a call later
                    // today skips scanning, while the first call on the next day scans again.
                    if (scrappingDate.Date != DateTime.Now.Date)
                    {
                        scanning = true;

                    }

                }
                else
                {
                    scanning = true;
                }
                
                if (scanning)
                {
                    // The scan and its prompt finish before the date is stored, so if GetEventList
                    // throws, no date is saved and the next call scans again.
                    await GetEventList(appointments, navigationService);
                    string currentDate = DateTime.Now.ToShortDateString();
                    App.Current.Properties[Constants.KEY_CALENDAR_SCRAPPING] = currentDate;
                    // The save is not awaited, so this method returns without waiting for the
                    // properties to reach storage.
                    App.Current.SavePropertiesAsync();
                }


            }
            else if (status != PermissionStatus.Unknown)
            {
                // An Unknown status produces no dialog; any other status that is not Granted
                // offers a shortcut to the app settings.
                Utility.SettingsPermissionPopup(StringResources.GetFormattedMsg(31, AppResources.APPOINTMENT_CALENDAR_DENIED));
            }
        }

        /// <summary>
        /// On Android, a blob storage URL whose part before the "?sv=" query contains ".pdf" is
        /// prefixed with the PDF viewer address, keeping the full URL including its query. Every
        /// other URL is returned unchanged.
        /// </summary>
        public static string FormatAttachmentUrl(string url) 
        {
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android && url.Contains("blob.core.windows.net"))
            {
                try
                {
                    // Without "?sv=" the index is -1 and Substring throws; the empty catch then
                    // leaves the URL unchanged.
                    var temp_url = url.Substring(0, url.IndexOf("?sv=", System.StringComparison.OrdinalIgnoreCase));
                    // Only ".pdf" and ".PDF" are checked, so a mixed-case extension such as ".Pdf"
                    // is not routed to the viewer.
                    if (temp_url.Contains(".pdf") || temp_url.Contains(".PDF"))
                    {
                        return Constants.PDF_VIEWER_ANDROID_ONLY+url;
                    }
                    
                }catch(Exception )
                {
                }
            }
            return url;
        }


        /// <summary>
        /// Returns true when "Subscriber" is a JArray containing "Owner", or when "Member" is the
        /// string "Insured" or a JArray containing "Insured". Any other value type, or a missing
        /// key, leaves the result false.
        /// </summary>
        public static bool GetInsuredClaim(Dictionary<string, object> claims)
        {
            bool isPolicyHolder = false;
            if (claims.ContainsKey("Subscriber"))
            {
                JArray jArray = claims["Subscriber"] as JArray;
                if (jArray != null)
                {
                    isPolicyHolder = jArray.Any(x => x.ToString() == "Owner");
                }
            }

            if (!isPolicyHolder && claims.ContainsKey("Member"))
            {
                // For a JArray value the as-cast to string gives null, so the comparison is false
                // and the array check below runs.
                isPolicyHolder = (claims["Member"] as string) == "Insured";
                if (!isPolicyHolder)
                {
                    JArray jArray = claims["Member"] as JArray;
                    if (jArray != null)
                    {
                        isPolicyHolder = jArray.Any(x => x.ToString() == "Insured");
                    }
                }
                
            }

            return isPolicyHolder;

        }

        /// <summary>
        /// Splits on space, comma, period, colon and tab and compares whole words
        /// case-insensitively. Example: "Dentist: checkup" with ["dentist"] gives the words
        /// "Dentist", "" and "checkup" and returns true, while "Dentistry" would not match.
        /// Repeated separators produce empty words, which match only an empty parameter.
        /// </summary>
        public static bool ContainsAny(string stringToCheck, List<string> parameters)
        {
            char[] chars = new char[] { ' ', ',', '.', ':', '\t' };
            string[] words = stringToCheck.Split(chars);

            bool foundInName = false;
            foreach (var word in words)
            {
                if (parameters.Any(parameter => word.Equals(parameter, StringComparison.OrdinalIgnoreCase)))
                {
                    foundInName = true;
                    break;
                }

            }
            return foundInName;
        }

        /// <summary>
        /// Filter passed to Where in GetEventList; the event name is tested against the configured
        /// term list.
        /// </summary>
        public static bool ISEventConditionMatched(Plugin.Calendars.Abstractions.CalendarEvent calendarEvent)
        {              
            return ContainsAny(calendarEvent.Name, Constants.CalendarEventTerms);
        }

        /// <summary>
        /// Rebuilds the shared event list: for each device calendar it reads events from now to 90
        /// days ahead, keeps those whose names match the terms, and drops any whose start equals an
        /// existing appointment's localTime. If any remain, the user is asked to act on them, and
        /// confirming fills the schedule view model and opens the scheduling page.
        /// </summary>
        public static async Task GetEventList(List<AppointmentModel> appointments, INavigationService navigationService = null)
        {
            // Clearing first means the list holds only this scan's results; code reading it while
            // the scan runs sees a partial list.
            DataHolder.Instance.EventsList.Clear();
            
            var calendars = await Plugin.Calendars.CrossCalendars.Current.GetCalendarsAsync();
            foreach (var calendar in calendars)
            {


                var events = await Plugin.Calendars.CrossCalendars.Current.GetEventsAsync(calendar, DateTime.Now, DateTime.Now.AddDays(90));
                var resultList = events.Where(ISEventConditionMatched).ToList();
                foreach (var item in resultList)
                {
                    bool found = false;
                    DateTime eventDate = item.Start;
                    if (appointments != null)
                    {
                        foreach (AppointmentModel myAppointment in appointments)
                        {
                            DateTime theDate = myAppointment.localTime;
                            // DateTime.Equals compares ticks exactly and ignores Kind, so an
                            // appointment a minute apart from the event is not treated as a
                            // duplicate.
                            if (eventDate.Equals(theDate))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found) DataHolder.Instance.EventsList.Add(item);
                }
                
            }

            int count = DataHolder.Instance.EventsList.Count;
            if (count > 0)
            {
                // The count shown covers matches from all calendars together.
                if (await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(32, AppResources.WeHaveFound + " " + count + " "+AppResources.CALENDAR_EVENTS_FOUND), AppResources.Amaze, AppResources.Okay, AppResources.Cancel))
                {
                    AppointmentScheduleViewModel viewModel = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
                    // Only the first remaining event pre-fills the form; the others stay in
                    // EventsList.
                    viewModel.PopulateModel(DataHolder.Instance.EventsList[0]);
                    viewModel.User = DataHolder.Instance.User;
                    viewModel.SelectedTab = 0;
                    viewModel.ReloadProvider = true;

                    // With a navigation service the page is opened through it with the left view
                    // shown; without one the app shows the page directly and marks it as opened
                    // from the slider.
                    if (navigationService != null)
                    {
                        viewModel.IsFromSlider = false;
                        viewModel.ShowLeftView = true;
                        navigationService.GoTo(typeof(AppointmentSchedulePage1), false);
                    }
                    else
                    {
                        viewModel.IsFromSlider = true;
                        viewModel.ShowLeftView = false;
                        (Xamarin.Forms.Application.Current as App).showPage( new AppointmentSchedulePage1());
                    }
                }
            }
            else
            {
                // The no-events alert appears only when no navigation service was passed;
                // otherwise an empty result is silent.
                if (navigationService == null)
                {
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(171, AppResources.NO_EVENT_FOUND), AppResources.Amaze, AppResources.Okay);
                }

            }



        }



        /// <summary>
        /// Null or empty input returns without action; the browser opens later on the main thread,
        /// so this method returns before it appears.
        /// </summary>
        public static void OpenBrowser(string _uri)
        {
            if (string.IsNullOrEmpty(_uri)) return;
            Device.BeginInvokeOnMainThread(async () => await Browser.OpenAsync(new Uri(_uri), BrowserLaunchMode.SystemPreferred));
        }

        /// <summary>
        /// Opens the SMS composer with only a body and no recipient; every failure is swallowed, so
        /// the caller cannot tell whether the composer opened.
        /// </summary>
        public static async Task SendSms(string messageText)
        {
            try
            {
                var message = new SmsMessage
                {
                    Body = messageText
                };
                await Sms.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException )
            {
                // Sms is not supported on this device.
            }
            catch (Exception )
            {
                // Other error has occurred.
            }
        }

        /// <summary>
        /// If the device has no email support an alert is shown; any other failure is silently
        /// ignored.
        /// </summary>
        public static async Task SendEmail(string subject, string body, List<string> recipients)
        {
            try
            {
                var message = new EmailMessage
                {
                    Subject = subject,
                    Body = body,
                    To = recipients
                };
                await Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException )
            {
                // The catch may run off the UI thread after the await, so the alert is marshalled
                // to the main thread.
                Device.BeginInvokeOnMainThread(() => {
                    Acr.UserDialogs.UserDialogs.Instance.Alert(AppResources.FeatureNotSupportedMsg, AppResources.Amaze, AppResources.Okay);
                });

                
            }
            catch (Exception )
            {
                // Other error has occurred.
            }
        }

        /// <summary>
        /// Checks the current status first and only asks when it is not Granted. If the plugin says
        /// a rationale should be shown, the numbered message appears before the system prompt.
        /// Permission kinds outside the seven cases fall through and return the original status,
        /// which for them is Unknown.
        /// </summary>
        public static async Task<Plugin.Permissions.Abstractions.PermissionStatus> RequestPermission(Plugin.Permissions.Abstractions.Permission permission, string message, int messageNumber = 152)
        {
            
            PermissionStatus status = await CheckPermissionStatus(permission);

            if (status != PermissionStatus.Granted)
            {
                // Awaiting the alert means the explanation is dismissed before the system request
                // appears.
                if (await Plugin.Permissions.CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(permission))
                {
                    
                    await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(messageNumber, message), AppResources.Amaze, AppResources.Okay);
                }
                // The plugin's request API is generic over a permission class, so each enum value
                // is mapped to its class here.
                switch (permission)
                {
                    case Plugin.Permissions.Abstractions.Permission.Calendar:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.CalendarPermission>());
                    case Plugin.Permissions.Abstractions.Permission.Microphone:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.MicrophonePermission>());
                    case Plugin.Permissions.Abstractions.Permission.Camera:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.CameraPermission>());
                    case Plugin.Permissions.Abstractions.Permission.Location:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.LocationPermission>());
                    case Plugin.Permissions.Abstractions.Permission.LocationWhenInUse:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.LocationWhenInUsePermission>());
                    case Plugin.Permissions.Abstractions.Permission.LocationAlways:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.LocationAlwaysPermission>());
                    case Plugin.Permissions.Abstractions.Permission.Storage:
                        return (await Plugin.Permissions.CrossPermissions.Current.RequestPermissionAsync<Plugin.Permissions.StoragePermission>());

                }
            }

            return status;
        }

        /// <summary>
        /// Same enum-to-class mapping as RequestPermission; a kind with no case returns Unknown
        /// without querying the plugin.
        /// </summary>
        public static async Task<Plugin.Permissions.Abstractions.PermissionStatus> CheckPermissionStatus(Plugin.Permissions.Abstractions.Permission permission)
        {

            switch (permission)
            {
                case Plugin.Permissions.Abstractions.Permission.Calendar:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.CalendarPermission>());
                case Plugin.Permissions.Abstractions.Permission.Microphone:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.MicrophonePermission>());
                case Plugin.Permissions.Abstractions.Permission.Camera:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.CameraPermission>());
                case Plugin.Permissions.Abstractions.Permission.Location:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.LocationPermission>());
                case Plugin.Permissions.Abstractions.Permission.LocationWhenInUse:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.LocationWhenInUsePermission>());
                case Plugin.Permissions.Abstractions.Permission.LocationAlways:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.LocationAlwaysPermission>());
                case Plugin.Permissions.Abstractions.Permission.Storage:
                    return (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.StoragePermission>());

            }

            return PermissionStatus.Unknown;
        }

        /// <summary>
        /// Returns fixed English words that are not localized; any status without a case, including
        /// Unknown, gives "Unknown".
        /// </summary>
        public static string PermissionStatusString(PermissionStatus status)
        {              
            switch(status)
            {
                case PermissionStatus.Granted:
                    return "Granted";
                case PermissionStatus.Denied:
                    return "Denied";
                case PermissionStatus.Disabled:
                    return "Disabled";
                case PermissionStatus.Restricted:
                    return "Restricted";
                default:
                    return "Unknown";
            }
        }

        public static bool IsPermissionGranted(PermissionStatus status)
        {
            if (status == PermissionStatus.Granted) return true;
            return false;
        }

        /// <summary>
        /// Tries the current culture first and the invariant culture only if that throws, so a
        /// string the current culture accepts is never reparsed. A null string gives 0 from the
        /// first call, and text neither culture can read, such as "abc", gives 0 from the last
        /// catch.
        /// </summary>
        public static decimal ToDecimal(string value)
        {
            try
            {
                return Convert.ToDecimal(value);
            }
            catch (Exception )
            {
                try
                {
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                }
                catch (Exception )
                {
                    return (decimal) 0.0;
                }
            }
        }

        /// <summary>
        /// Same two-step pattern as ToDecimal: current culture, then invariant culture, then 0.0
        /// when both throw.
        /// </summary>
        public static double ToDouble(string value)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch (Exception )
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (Exception )
                {
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// Uses the same nested fallback shape as the string overloads, ending in 0.0.
        /// </summary>
        public static double ToDouble(decimal value)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch (Exception )
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (Exception )
                {
                    return 0.0;
                }
            }
        }

        

        /// <summary>
        /// Hands a tel: URI to the system; the number is inserted as given, and a null phone yields
        /// just "tel:".
        /// </summary>
        public static void Call(string phone)
        {
            Device.OpenUri(new Uri(string.Format("tel:{0}", phone)));
        }


        /// <summary>
        /// Takes milliseconds, not seconds: 86400000 gives one day after the epoch, at midnight
        /// UTC, and the result has Kind Utc.
        /// </summary>
        public static DateTime FromUnixTime(long unixTimeMillis)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return epoch.AddMilliseconds(unixTimeMillis);
        }

        public static bool IsValidDOB(int year, int month, int day)
        {
            // The year argument is a count of years back from the current year, and the code adds
            // one to month and day, so month 0 and day 0 mean the first day of January. Values
            // that make an impossible date, such as month 12, make the DateTime constructor throw.
            var dob = new DateTime(DateTime.Now.Year - year, month + 1, day +1);
            // Only an age above 120 is rejected; dates in the future give a negative age and still
            // pass.
            if (GetAge(dob) > 120)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the alternate address when the user's flag is set, otherwise the home address, and
        /// accepts it when address1, city and stateCode are filled in; postal code is not required
        /// here, unlike IsValidAddress. The work address is the fallback.
        /// </summary>
        public static bool isValidAddress()
        {
            FamilyMemberResponse user = DataHolder.Instance.User;
            Address address = (bool)user.useAlternateAddress ? user.alternateAddress : user.homeAddress;

            if (address != null && !string.IsNullOrEmpty(address.address1) && !string.IsNullOrEmpty(address.city) && !string.IsNullOrEmpty(address.stateCode))
            {
                return true;
            }
                       
            if (user.workAddress != null && !string.IsNullOrEmpty(user.workAddress.address1) && !string.IsNullOrEmpty(user.workAddress.city) && !string.IsNullOrEmpty(user.workAddress.stateCode))
            {
                return true;
            }

            return false;
        }

        public static bool isOfficeTime()
        {
            // Current time is converted to the America/Denver zone before any comparison, so the
            // device's own time zone does not affect the result.
            var Mountain = TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("America/Denver"));
            var today = Mountain.DayOfWeek;
            WorkingHoursModel workingHour = null;
            if (DataHolder.Instance.WorkingHours != null)
            {
                // Find returns the first entry whose day number equals today's DayOfWeek.
                workingHour = DataHolder.Instance.WorkingHours.Find(x => x.dayofWeekNumber == today);
            }
            if (workingHour != null)
            {
                // With a configured entry, both ends of the window are inclusive and a non-working
                // day is always closed.
                if (workingHour.isWorkingDay && Mountain.TimeOfDay >= workingHour.StartTimeSpan && Mountain.TimeOfDay <= workingHour.EndTimeSpan) return true;
                return false;
            }
            
            // Without an entry the default window is 06:00 up to but not including 20:00: 19:59 is
            // open, 20:00 is closed.
            if (Mountain.Hour >= 6 && Mountain.Hour < 20) return true;
            return false;

        }

        public static string AmountWithCurrency(Amount amount)
        {
            // Plain concatenation with no number formatting: an amount of 12.5 in USD gives "12.5
            // USD".
            return amount.amount + " " + amount.currency;
        }

        public static string TrimInput(string input)
        {
            if (input == null) return input;
            return input.Trim();
        }

        private static bool IsLetter(char c)
        {
            // ASCII letters only; accented or other non-ASCII letters are not counted.
            return c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z';
        }

        private static bool IsDigit(char c)
        {
            return c >= '0' && c <= '9';
        }

        private static bool IsSymbol(char c)
        {
            // Printable ASCII from 33 to 126 that is neither letter nor digit; space, control
            // characters and non-ASCII characters fall into none of the three classes.
            return c > ' ' && c < 127 && !IsDigit(c) && !IsLetter(c);
        }

        /// <summary>
        /// Requires at least one ASCII letter, one digit and one symbol, with no length rule: "a1!"
        /// passes and "abc123" fails.
        /// </summary>
        public static bool IsValidPassword(string password)
        {
            if (password.Any(c => IsLetter(c)))
            {
                if (password.Any(c => IsDigit(c)))
                {
                    if (password.Any(c => IsSymbol(c)))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the stricter sampleRegex rule, which forbids symbols entirely, so "a1!" fails
        /// here although IsValidPassword accepts it.
        /// </summary>
        public static bool IsValidPasswordRegex(string password)
        {
            return sampleRegex.IsMatch(password);
        }

        /// <summary>
        /// Treats formula as a regex, optionally wrapped in slashes: one trailing and one leading
        /// slash are removed, so "/^\d+$/" becomes "^\d+$". An empty formula accepts everything, a
        /// lone "/" becomes an empty pattern that matches anything, and an invalid pattern or null
        /// value is logged and treated as valid.
        /// </summary>
        public static bool ValidateInput(string value, string formula)
        {
            try
            {
                if (string.IsNullOrEmpty(formula))
                {
                    return true;
                }
                // The trailing slash is removed first, so a lone "/" is emptied here and the
                // leading-slash check then finds nothing.
                if (formula.EndsWith("/"))
                {
                    formula = formula.Substring(0, formula.Length - 1);
                }
                if (formula.StartsWith("/"))
                {
                    formula = formula.Substring(1, formula.Length - 1) ?? "";
                }
                Regex _sampleRegex = new Regex(formula);
                return _sampleRegex.IsMatch(value);
            }
            catch (Exception e)
            {
                Console.WriteLine("validate input: "+e.Message);
                return true;
            }
           
        }
        
        public static bool IsValidSSN(string ssn)
        {
            try
            {
                // A null argument makes IsMatch throw; the catch turns that into false.
                return ssnFormated.IsMatch(ssn) || ssnSimple.IsMatch(ssn);
            }
            catch (Exception )
            {
                return false;
            }
        }

        public static bool IsValidPostalCode(string postalCode)
        {
            try
            {
                // Null input throws inside IsMatch and is reported as invalid.
                return zipRegex.IsMatch(postalCode);
            }
            catch (Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Null or empty gives "", and fewer than ten characters are returned as they are. Longer
        /// input keeps only its last ten characters: "15551234567" becomes "5551234567" and then
        /// "(555) 123-4567". No characters are filtered, so the input is expected to be digits
        /// only.
        /// </summary>
        public static string FormatPhoneNumber(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber)) return "";
            if (phoneNumber.Length < 10)
            {
                return phoneNumber;
            }
            try
            {
                if(phoneNumber.Length > 10) phoneNumber = phoneNumber.Substring(phoneNumber.Length - 10, 10);
                return "(" + phoneNumber.Substring(0, 3) + ") " + phoneNumber.Substring(3, 3) + "-" + phoneNumber.Substring(6, 4);
            }
            catch (Exception )
            {
                return phoneNumber;
            }
            
        }
        
        public static bool IsValidPhoneNumber(string phoneNumber)
        {
            try
            {
                // Null input throws inside IsMatch and the catch reports it as invalid.
                return mobileNumberRegex.IsMatch(phoneNumber);
            }
            catch (Exception )
            {
                return false;
            }
        }

        public static bool IsValidUserName(string userName)
        {
            try
            {
                // Null input throws inside IsMatch and the catch reports it as invalid.
                return userNameRegex.IsMatch(userName);
            }
            catch (Exception )
            {
                return false;
            }
        }

        

        /// <summary>
        /// Accepts the user when any of the three addresses is complete, postal code included; the
        /// alternate flag is not consulted here.
        /// </summary>
        public static bool ValidateUserAddress(FamilyMemberResponse user)
        {
            if (IsValidAddress(user.homeAddress) || IsValidAddress(user.alternateAddress) || IsValidAddress(user.workAddress))
            {
                return true;
            }

            return false;
        }

        public static bool IsValidAddress(Address address) {

            // All four fields, postal code included, must be non-empty; a null address is invalid.
            if (address != null && !String.IsNullOrEmpty(address.address1) && !String.IsNullOrEmpty(address.city) && !String.IsNullOrEmpty(address.stateCode) && !String.IsNullOrEmpty(address.postalCode))
            {                  
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts whole years and subtracts one when this year's birthday is still ahead: someone
        /// who turns 30 tomorrow is 29. A 29 February birthday is reached on 1 March in non-leap
        /// years.
        /// </summary>
        public static int GetAge(DateTime bornDate)
        {
            DateTime today = DateTime.Today;
            int age = today.Year - bornDate.Year;

            if (bornDate > today.AddYears(-age))
                age--;

            return age;
        }

        /// <summary>
        /// Age 18 or more counts as adult, using GetAge's birthday rule.
        /// </summary>
        public static bool IsMature(this DateTime dateOfBirth)
        {
            int age = Utility.GetAge(dateOfBirth);
            if (age < 18)
                return false;

            return true;
        }

        public static string Replace_AndCamelCase(string str)
        {
            if (string.IsNullOrEmpty(str)) return "";
            str = str.Replace("_", " ");
            // Underscores become spaces before title casing with the current culture. ToTitleCase
            // leaves all-caps words as they are, so "first_name" becomes "First Name" but
            // "FIRST_NAME" becomes "FIRST NAME".
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str);
        }


        public static async Task<Xamarin.Essentials.Location> GetCurrentLocationAsync()
        {
            try
            {
                // Medium accuracy with a three-second timeout; every failure below, and a null
                // fix, end in the null return, so callers cannot tell the causes apart.
                var request = new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(3));
                var location = await Geolocation.GetLocationAsync(request);

                if (location != null)
                    return location;
            }
            catch (FeatureNotSupportedException )
            {
                // Handle not supported on device exception
            }
            catch (FeatureNotEnabledException )
            {
                // Handle not enabled on device exception
            }
            catch (PermissionException )
            {
                // Handle permission exception
            }
            catch (Exception )
            {
                // Unable to get location
            }
            return null;

        }

        // Take Photo from Phone
        public static async Task<Plugin.Media.Abstractions.MediaFile> TakePhotAsync(bool showMessage = true)
        {
            // Captures at medium size and saves to the album; a null result shows the failure
            // message only when showMessage is set, and exceptions from the plugin reach the
            // caller.
            var photo = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
            {
                PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium,
                SaveToAlbum = true
            });

            if (photo == null)
            {
                if (showMessage) ShowMessage(StringResources.GetFormattedMsg(22, AppResources.PHOTO_CAPTURED_FAILED));
                return null;
            }

            if (showMessage) ShowMessage(StringResources.GetFormattedMsg(133, AppResources.PHOTO_CAPTURED));
            return photo;
        }

        public static async Task<Plugin.Media.Abstractions.MediaFile> PickPhotoAsync(bool showMessage = true)
        {
            // Opens the gallery full screen and returns the picked photo at medium size, or null
            // when nothing is chosen.
            var photo = await Plugin.Media.CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
            {
                PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium,
                 ModalPresentationStyle = Plugin.Media.Abstractions.MediaPickerModalPresentationStyle.FullScreen
            });
            if (photo == null)
            {
                if (showMessage) ShowMessage(StringResources.GetFormattedMsg(119, AppResources.PHOTO_UPLOAD_FAILED));
                return null;
            }

            if (showMessage) ShowMessage(StringResources.GetFormattedMsg(30, AppResources.PHOTO_SELECTED));
            return photo;
        }

        public static async Task<Plugin.Media.Abstractions.MediaFile> TakeVideoAsync(bool showMessage = true)
        {
            // This unavailable-camera message is shown even when showMessage is false.
            if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable || !Plugin.Media.CrossMedia.Current.IsTakeVideoSupported)
            {
                ShowMessage(StringResources.GetFormattedMsg(145, AppResources.NoCameraAvailable));
                return null;
            }

            // Every capture requests the same file name and folder.
            var video = await Plugin.Media.CrossMedia.Current.TakeVideoAsync(new Plugin.Media.Abstractions.StoreVideoOptions
            {
                Name = "video.mp4",
                Directory = "DefaultVideos",
            });
            if (video == null)
            {
                if (showMessage) ShowMessage(StringResources.GetFormattedMsg(146, AppResources.VIDEO_CAPTURED_FAILED));
                return null;
            }

            if (showMessage) ShowMessage(StringResources.GetFormattedMsg(180, AppResources.VIDEO_CAPTURED));
            return video;
        }

        public static async Task<Plugin.Media.Abstractions.MediaFile> PickVideoAsync(bool showMessage = true)
        {
            // When picking videos is not supported the message is shown regardless of showMessage.
            if (!Plugin.Media.CrossMedia.Current.IsPickVideoSupported)
            {
                ShowMessage(StringResources.GetFormattedMsg(148, AppResources.PermissionNotGrantedToVideos));
                return null;
            }

            var photo = await Plugin.Media.CrossMedia.Current.PickVideoAsync();
            if (photo == null)
            {
                if (showMessage) ShowMessage(StringResources.GetFormattedMsg(149, AppResources.VIDEO_UPLOAD_FAILED));
                return null;
            }

            if (showMessage) ShowMessage(StringResources.GetFormattedMsg(147, AppResources.VIDEO_SELECTED));
            return photo;
        }

        /// <summary>
        /// Of the media and file pickers here, only this one catches exceptions; an error returns
        /// null after logging, without the failure message that a cancelled pick shows.
        /// </summary>
        public static async Task<Plugin.FilePicker.Abstractions.FileData> PickFileAsync(bool showMessage = true)
        {
            try
            {
                var file = await Plugin.FilePicker.CrossFilePicker.Current.PickFile();
                if (file == null)
                {
                    if (showMessage) ShowMessage(StringResources.GetFormattedMsg(150, AppResources.FILE_UPLOAD_FAILED));
                    return null;
                }
                if (showMessage) ShowMessage(StringResources.GetFormattedMsg(151, AppResources.FILE_SELECTED));
                return file;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception choosing file: " + e.ToString());
                return null;
            }

        }

        private static void ShowMessage(string message)
        {
            // Alert is not awaited, so the caller continues while the dialog is still open.
            Acr.UserDialogs.UserDialogs.Instance.Alert(message, AppResources.Amaze, AppResources.Okay);
        }

        public static void SettingsPermissionPopupCommon(int number, string permissionString)
        {
            Device.BeginInvokeOnMainThread(async () => {
                // Every case-sensitive occurrence of "this" in the localized text is replaced by
                // the permission name; a translation without that word shows the text unchanged.
                if (await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(number, AppResources.PERMISSION_DENIED_COMMON.Replace("this", permissionString)), 
                    AppResources.Amaze, AppResources.Settings, AppResources.Cancel))
                {
                    Utility.ShowSettingsUI();
                }
            });

        }


        public static void SettingsPermissionPopup(string permissionString)
        {
            Device.BeginInvokeOnMainThread(async () => {
                // A null message is shown as empty text; confirming opens the app's settings page.
                if (await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(permissionString ?? "", AppResources.Amaze, AppResources.GoToSettings, AppResources.Dismiss))
                {
                    Utility.ShowSettingsUI();
                }
            });

        }

        public static void SettingsPermissionRevokePopup(string permissionName)
        {
            Device.BeginInvokeOnMainThread(async () => {
                // The literal placeholder "permissionName" in the resource text is replaced by the
                // given name before numbering the message.
                string message = AppResources.WannaChangePermissionSettingsGoToPhoneSettings.Replace("permissionName", permissionName);
                if (await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(154, message), AppResources.Amaze, AppResources.PhoneSettings, AppResources.Cancel))
                {
                    Utility.ShowSettingsUI();
                }
            });

        }

        public static void SendLocalNotifcation(int notificationId, string title, string desc, string returningData, DateTime time)
        {
            // Builds a high-priority notification with a fixed icon, carrying returningData for
            // the tap handler, shown at the given time.
            var notification = new Plugin.LocalNotification.NotificationRequest
            {
                NotificationId = notificationId,
                Title = title,
                Android = new Plugin.LocalNotification.AndroidOptions()
                {
                    Priority = Plugin.LocalNotification.NotificationPriority.High,
                    IconName = "icnotificationdefault"
                },
                Description = desc,
                ReturningData = returningData,
                NotifyTime = time
            };
            // The channel id is set on the Android options object created in the initializer
            // above.
            notification.Android.ChannelId = "my_channel_01";
            Plugin.LocalNotification.NotificationCenter.Current.Show(notification);
        }

        public static async Task CheckCurrentPopupAsync(bool login = true)
        {
            // The response tuple carries the parsed payload in Item1 and a success flag in Item2;
            // nothing happens when the request fails.
            var response = await ApiManager.Invoke(Constants.BASE_URL + "/mazapi/v2/notifications/popup/current",
            ApiType.Get, typeof(List<CurrentPopup>));

            if (response.Item2)
            {
                try
                {
                    var allPopups = (List<CurrentPopup>)response.Item1;
                    if (allPopups == null || allPopups.Count == 0)
                    {
                        return;
                    }

                    // With login true this takes the first popup where showOnLogin is true or
                    // showOnSignUp is false; with login false, where showOnLogin is false or
                    // showOnSignUp is true. If none match, First throws and the catch only logs
                    // it.
                    var popup = allPopups.First(p => ((p.showOnLogin == login) || (p.showOnSignUp==!login)));
                    
                    if (popup != null)
                    {
                        // The button text comes from the first button, so a popup with no buttons
                        // throws here and is only logged.
                        UserDialogs.Instance.Alert(popup.message, popup.title, popup.notificationButtons[0].buttonText);
                    }

                }
                catch(Exception e)
                {
                    Console.WriteLine("Popup error: "+e.Message);
                }
            }
        }

        public static bool IsUserLoggedIn()
        {
            // Both keys must exist before the login flag is cast and read, so a missing key gives
            // false instead of throwing.
            return ((Application.Current.Properties.ContainsKey(Constants.KEY_LOGIN) && Application.Current.Properties.ContainsKey(Constants.KEY_TOKEN) && (bool)Application.Current.Properties[Constants.KEY_LOGIN]));
        }

        public static void ShowSettingsUI()
        {
            AppInfo.ShowSettingsUI();
        }

        public static bool ValidHttpURL(string s, out Uri resultURI)
        {

            if (!Regex.IsMatch(s, @"^https?:\/\/", RegexOptions.IgnoreCase))
                s = "https://" + s;

            // Only absolute URIs with an http or https scheme are accepted; resultURI holds the
            // normalized URI even when the scheme check fails.
            if (Uri.TryCreate(s, UriKind.Absolute, out resultURI))
                return (resultURI.Scheme == Uri.UriSchemeHttp || resultURI.Scheme == Uri.UriSchemeHttps);

            return false;
        }

        public static bool IsValidEmail(string email)
        {
            try
            {
                // Case-insensitive pattern for a local part, "@", and one or more dot-separated
                // labels that neither start nor end with a hyphen; null input throws inside
                // IsMatch and becomes false.
                return Regex.IsMatch(email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The duration in milliseconds equals the offset, so the default moves 190 units up over
        /// 190 ms, and unfocusing moves back to 0. Platforms other than iOS and Android are left in
        /// place, and the animation is not awaited.
        /// </summary>
        public static void SetLayoutPosition(bool onFocus, StackLayout CenteredStackLayout, uint height=190)
        {
            if (onFocus)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    CenteredStackLayout.TranslateTo(0, -height, height);
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    CenteredStackLayout.TranslateTo(0, -height, height);
                }
            }
            else
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    CenteredStackLayout.TranslateTo(0, 0, height);
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    CenteredStackLayout.TranslateTo(0, 0, height);
                }

            }


        }


        public static string GetFileName(string url)
        {
            // The "?sv=" query is cut off first so dots and dashes in it are not taken for the
            // name or extension.
            var sasIndex = url.IndexOf("?sv=", StringComparison.OrdinalIgnoreCase);
            var trim_url = (sasIndex >= 0) ? url.Substring(0, sasIndex) : url;
            var indexofFolder = trim_url.IndexOf("/note/");
            int startIndex = -1;
            if (indexofFolder >= 0) // for Notes Folder on Note Detail page = /note/{noteId}
            {
                indexofFolder += 6;
                trim_url = trim_url.Substring(indexofFolder, trim_url.Length - indexofFolder);
                // If no slash follows the id, IndexOf gives -1 and the name starts at position 0
                // of the text after "/note/".
                startIndex = trim_url.IndexOf("/") + 1;
            }
            else
            {
                startIndex = trim_url.LastIndexOf("/") + 1;
            }
            int last_dot = trim_url.LastIndexOf('.');
            if (last_dot < startIndex) last_dot = -1;
            int last_file_name_length = (last_dot >= 0) ? last_dot : trim_url.IndexOf('-', startIndex);
            last_file_name_length = (last_file_name_length >= 0) ? last_file_name_length : trim_url.Length;
            // The end position is taken from the last dot or dash at or after the start of the
            // name; a dot earlier in the path, such as in the host, is ignored.
            var fileName = trim_url.Substring(startIndex, last_file_name_length - startIndex);

            // get document extension
            var ext = "";
            if (last_dot >= 0)
            {
                // In the example the text after the last dot is "pdf-9d8d", which is cut at the
                // dash to give "report.pdf".
                ext = trim_url.Split('.').Last();
                ext = ext.IndexOf('-') > 0 ? ext.Split('-').First() : ext; // for file type like this .pdf-9d8d9838-cb2f-cfc74ca6
                fileName = fileName + "." + ext;
            }
                return fileName;
        }

        /// <summary>
        /// Starts an asynchronous download and returns the planned path at once. On Android the
        /// folder sits under the IFiles root directory, named by the app name resource; elsewhere
        /// it is Downloads inside MyDocuments. The file name comes from GetFileName, so two URLs
        /// with the same name write to the same path.
        /// </summary>
        public static string DownloadImage(string url)
        {
            Uri videoURL = new Uri(url);
            WebClient client = new WebClient();
            var fileName = GetFileName(url);
            string folderPath="";
            if(Device.OS == TargetPlatform.Android)
            {
                folderPath = Path.Combine(DependencyService.Get<IFiles>().RootDirectory(), AppResources.Amaze);
            }else
            {
                folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Downloads");
            }
            string filePath = Path.Combine(folderPath, fileName);

            // Writing and the completion alert happen in the callback. The returned path exists
            // only after the download finishes; a failed or cancelled download is logged instead.
            client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(async (s, e) =>
            {
                if (e.Error != null || e.Cancelled)
                {
                    Console.WriteLine("Download error: " + e.Error?.Message);
                    return;
                }
                // CreateDirectory does nothing when the folder exists, and WriteAllBytes replaces
                // any earlier file with the same name.
                Directory.CreateDirectory(folderPath);
                File.WriteAllBytes(filePath, e.Result);
                // This text is only a hint shown in the alert; the Android branch swaps in its own
                // hint.
                string path = "Files -> On My iPhone -> Amaze -> Downloads";

                if (Device.OS == TargetPlatform.Android )
                {
                    path = "Download -> Amaze";
                    string[] files = { filePath };
                    // On Android the new path is passed to the IFiles service before the alert.
                    DependencyService.Get<IFiles>().UpdateMediaScanner( files);
                }

                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(191, AppResources.DOWNLOAD_COMPLETED+ " " + path + "."), AppResources.Amaze, AppResources.Okay);
            });
            client.DownloadDataAsync(videoURL);
            return filePath;
        }

        public static async Task PopulateWebCredentialsAsync(WebView webView, CustomButton customButton)
        {
            Uri myUri = new Uri(customButton.link);
            string hostpart = myUri.Authority;
            // Matches the first configured link whose url contains the button link's authority,
            // which includes a port when one is given; without a match nothing is injected.
            WebUrlModel webModel = Constants.webLinks.Find(x => x.url.Contains(hostpart));
            if (webModel != null)
            {

                var username = EscapeJs(customButton.linkUsername ?? "");
                var password = EscapeJs(customButton.linkPassword ?? "");
                var usernameId = webModel.userNameId;
                var passwordId = webModel.passwordId;
                // The script sets the value of the two configured elements by id; only username
                // and password go through EscapeJs.
                var Jsscript = "document.getElementById('" + usernameId + "').value = '" + username + "'; document.getElementById('" + passwordId + "').value= '" + password +"';";
                try
                {
                    // iOS runs the script through Eval without waiting, while other platforms
                    // await EvaluateJavaScriptAsync; failures on either path are ignored.
                    if (Device.OS == TargetPlatform.iOS)
                    {
                        webView.Eval(Jsscript); 
                    }
                    else
                    {                      
                        await webView.EvaluateJavaScriptAsync(Jsscript);
                    }
                }
                catch (Exception )
                {
                }
            }

        }

        private static string EscapeJs(string value)
        {
            // Backslashes are doubled first so the backslashes added by later steps are not
            // doubled again; if quotes came first, "'" would end up as "\\'" and close the string
            // early. "</" is escaped so the value cannot end a script block.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
        }

        /// <summary>
        /// Compares the collections as multisets: counts must match and each element must appear
        /// the same number of times. Example: [1,1,2] and [1,2,2] have equal counts, the map from a
        /// is {1:2, 2:1}, and the second 2 in b finds a count of 0 and returns false. Null elements
        /// throw because they cannot be dictionary keys.
        /// </summary>
        public static bool UnorderedEqual<T>(ICollection<T> a, ICollection<T> b)
        {
            // 1
            // Require that the counts are equal
            if (a.Count != b.Count)
            {
                return false;
            }
            // 2
            // Initialize new Dictionary of the type
            Dictionary<T, int> d = new Dictionary<T, int>();
            // 3
            // Add each key's frequency from collection A to the Dictionary
            foreach (T item in a)
            {
                int c;
                if (d.TryGetValue(item, out c))
                {
                    d[item] = c + 1;
                }
                else
                {
                    d.Add(item, 1);
                }
            }
            // 4
            // Add each key's frequency from collection B to the Dictionary
            // Return early if we detect a mismatch
            foreach (T item in b)
            {
                int c;
                if (d.TryGetValue(item, out c))
                {
                    if (c == 0)
                    {
                        return false;
                    }
                    d[item] = c - 1;
                }
                else
                {
                    // Not in dictionary
                    return false;
                }
            }
            // 5
            // Verify all counts are zero
            foreach (int v in d.Values)
            {
                if (v != 0)
                {
                    return false;
                }
            }
            // 6
            // We know the collections are equal
            return true;
        }


        /// <summary>
        /// Checks alternate, home, then work address and returns the first non-empty postal code,
        /// or null when none has one; unlike isValidAddress it ignores the useAlternateAddress
        /// flag.
        /// </summary>
        public static string GetUserPostalCode()
        {
            if (DataHolder.Instance.User.alternateAddress != null && !string.IsNullOrEmpty(DataHolder.Instance.User.alternateAddress.postalCode))
            {
                return DataHolder.Instance.User.alternateAddress.postalCode;
            }
            else if (DataHolder.Instance.User.homeAddress != null && !string.IsNullOrEmpty(DataHolder.Instance.User.homeAddress.postalCode))
            {
                return DataHolder.Instance.User.homeAddress.postalCode;
            }
            else if (DataHolder.Instance.User.workAddress != null && !string.IsNullOrEmpty(DataHolder.Instance.User.workAddress.postalCode))
            {
                return DataHolder.Instance.User.workAddress.postalCode;
            }

            return null;
            
        }

        /// <summary>
        /// Six 50 ms moves of shrinking width, about 300 ms in total, then the offset is set back
        /// to 0 so the view ends centered. As async void it cannot be awaited and its exceptions do
        /// not reach the caller.
        /// </summary>
        public static async void ShakeView(View view)
        {
            uint timeout = 50;
            await view.TranslateTo(-15, 0, timeout);
            await view.TranslateTo(15, 0, timeout);
            await view.TranslateTo(-10, 0, timeout);
            await view.TranslateTo(10, 0, timeout);
            await view.TranslateTo(-5, 0, timeout);
            await view.TranslateTo(5, 0, timeout);
            view.TranslationX = 0;
        }

        /// <summary>
        /// Shared between overlapping calls: one call's loop keeps playing while the flag is true,
        /// and another call clears it; volatile makes the loop see that write.
        /// </summary>
        static volatile bool _syncPlayDialingSound = false;

        /// <summary>
        /// A call made while the loop is running stores status and stops the player; passing false
        /// ends the loop after its current delay. Otherwise the call stores status, loads the
        /// sound, and while the flag stays true plays it every six seconds, so its Task finishes
        /// only after a later call clears the flag.
        /// </summary>
        public static async Task PlayDialingSound(bool status)
        {
            var player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.Current;

            if (_syncPlayDialingSound)
            {
                // Passing true while the loop is running stops the current playback, but the flag
                // stays true and the loop plays again on its next pass.
                _syncPlayDialingSound = status;                
                player.Stop();

            }
            else
            {
                _syncPlayDialingSound = status;

                player.Load(GetStreamFromFile("audio_dialed.mp3"));

                while (_syncPlayDialingSound)
                {

                    player.Play();
                    await Task.Delay(6000);

                }
            }
        }

        /// <summary>
        /// Retrieve the resource stream
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        static Stream GetStreamFromFile(string filename)
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;
            // Embedded resource names are the default namespace plus the Resources folder plus the
            // file name; an unmatched name returns null.
            var stream = assembly.GetManifestResourceStream("Velteno.Resources." + filename);

            return stream;
        }
        
        public static string GetSymptomCheckerUrl(DateTime? dob, string gender)
        {
            string genderString = "";
            if (!string.IsNullOrEmpty(gender))
            {
                // The gender is compared case-insensitively: Genders_Neutral entry 1 maps to g=f
                // and entry 2 to g=m, and anything else adds no gender parameter.
                if (Constants.Genders_Neutral[1].ToLower() == gender.ToLower())
                {
                    genderString = "?g=f" ;
                }
                else if (Constants.Genders_Neutral[2].ToLower() == gender.ToLower())
                {
                    genderString = "?g=m";
                }
            }
            if (dob != null)
            {
                // Age is the difference in calendar years only, ignoring whether the birthday has
                // passed, and is added only when it is between 12 and 130.
                int age = DateTime.Now.Year - (((DateTime)dob).Year);
                if (age >= 12 && age <= 130)
                {
                    if (string.IsNullOrEmpty(genderString))
                    {
                        // The first parameter starts with "?" and a second joins with "&": a
                        // matched gender and age 30 give "?g=f&a=30", age alone gives "?a=30".
                        genderString = "?a=" + age;
                    }
                    else
                    {
                        genderString = genderString + "&a=" + age;
                    }
                }
            }             

            return Constants.BASE_APP + Constants.SYMPTOM_CHECKER_URL + genderString;
        }

    }
}
