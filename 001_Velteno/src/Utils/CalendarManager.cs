/*
 * Mirrors app appointments into the device calendar through the Plugin.Calendars API and
 * remembers, per signed-in user, which calendar to write to. Adding writes only to that chosen
 * calendar, resolved by GetCalendarNameAsync from a stored app property or, when none is stored,
 * from the action-sheet choice made in SelectCalendar. Deleting and updating instead scan every
 * device calendar for events whose title, start and end equal the old model, and an update that
 * finds nothing falls back to adding. The static CalendarName holds the most recently resolved or
 * selected name. CheckCalendarPermissionBeforeSyncAsync asks for calendar access separately; none
 * of the sync methods call it.
 */
using Acr.UserDialogs;
using Velteno.Models;
using Velteno.Resx;
using Plugin.Calendars.Abstractions;
using Plugin.Permissions.Abstractions;
using Permission = Plugin.Permissions.Abstractions.Permission;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class CalendarManager
    {
        /// <summary>
        /// Shared by GetCalendarNameAsync and SelectCalendar. GetCalendarNameAsync resets it to
        /// empty first, so a cancelled pick made through it leaves it empty, while a cancel in a
        /// direct SelectCalendar call keeps the previous value.
        /// </summary>
        public static string CalendarName { get; set; } = "";

        /// <summary>
        /// Builds the device event first, then resolves the target calendar; an empty name, which
        /// comes from a cancelled pick, ends the call without writing anything.
        /// </summary>
        public static async Task AddCalendarEventAsync(CalendarEventModel eventModel)
        {
            var calendarEvent = new Plugin.Calendars.Abstractions.CalendarEvent
            {
                Name = eventModel.Title,
                Start = eventModel.StartTime,
                End = eventModel.EndTime,
                Description = GetNotesForEvent(eventModel.Notes)
            };

            var calendars = await Plugin.Calendars.CrossCalendars.Current.GetCalendarsAsync();
            Calendar defaultCalendar;
            string calendarName = await GetCalendarNameAsync();
            if (string.IsNullOrEmpty(calendarName))
            {
                return;
            }
            // Matching is by exact name; if the saved calendar was renamed or removed, the stored
            // name is cleared and the user is asked to pick again.
            defaultCalendar = calendars.FirstOrDefault(x => x.Name == calendarName);
            if (defaultCalendar == null)
            {
                // The key is the user id plus "_Calendar", so each user keeps a separate choice;
                // removing it before re-prompting means a cancelled prompt leaves no stale name
                // stored.
                Application.Current.Properties.Remove(DataHolder.Instance.User.id + "_Calendar");
                await Application.Current.SavePropertiesAsync();
                calendarName = await SelectCalendar(true);
                // Matched against the calendar list fetched at the start of the call, not a fresh
                // one.
                defaultCalendar = calendars.FirstOrDefault(x => x.Name == calendarName);
                if (defaultCalendar == null)
                {
                    return;
                }
            }

            // Exceptions from the plugin save are caught and dropped, so the caller gets no signal
            // when the event was not written.
            try
            {
                await Plugin.Calendars.CrossCalendars.Current.AddOrUpdateEventAsync(defaultCalendar, calendarEvent);
                if (string.IsNullOrEmpty(calendarEvent.ExternalID))
                {
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(165, AppResources.EVENT_ADDED_CALENDAR_0), AppResources.Amaze, AppResources.Okay);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scans every calendar, not only the chosen one, and deletes each event that matches the
        /// model exactly; several matches in several calendars are all deleted.
        /// </summary>
        public static async Task DeleteCalendarEvent(CalendarEventModel eventModel)
        {
            var calendars = await Plugin.Calendars.CrossCalendars.Current.GetCalendarsAsync();
            foreach (var calendar in calendars)
            {
                var ecalendarEvent = await Plugin.Calendars.CrossCalendars.Current
                    .GetEventsAsync(calendar, eventModel.StartTime, eventModel.EndTime);
                // Case-insensitive substring pre-filter on the title; the exact check below still
                // decides. For title "Dentist", an event named "dentist visit" passes here but
                // fails the equality test.
                ecalendarEvent = ecalendarEvent.Where(e => e.Name.IndexOf(eventModel.Title, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                foreach (var calendarEvent in ecalendarEvent)
                {
                    if (calendarEvent.Name == eventModel.Title &&
                        calendarEvent.Start == eventModel.StartTime &&
                        calendarEvent.End == eventModel.EndTime)
                    {
                        try
                        {
                            // A failed delete is ignored and the loop goes on with the remaining
                            // matches.
                            await Plugin.Calendars.CrossCalendars.Current.DeleteEventAsync(calendar, calendarEvent);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds events by the old model's title and times across all calendars and rewrites them
        /// in place with values from newEventModel.
        /// </summary>
        public static async Task UpdateCalendarEvent(CalendarEventModel eventModel, CalendarEventModel newEventModel, bool UpdateOnlyTime = false)
        {
            var newCalendareEvent = new Plugin.Calendars.Abstractions.CalendarEvent
            {
                Name = newEventModel.Title,
                Start = newEventModel.StartTime,
                End = newEventModel.EndTime,
                Description = GetNotesForEvent(newEventModel.Notes)
            };

            var calendars = await Plugin.Calendars.CrossCalendars.Current.GetCalendarsAsync();
            bool isEventFound = false;
            foreach (var calendar in calendars)
            {
                var ecalendarEvent = await Plugin.Calendars.CrossCalendars.Current
                    .GetEventsAsync(calendar, eventModel.StartTime, eventModel.EndTime);
                ecalendarEvent = ecalendarEvent.Where(e => e.Name.IndexOf(eventModel.Title, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                foreach (var calendarEvent in ecalendarEvent)
                {
                    if (calendarEvent.Name == eventModel.Title &&
                        calendarEvent.Start == eventModel.StartTime &&
                        calendarEvent.End == eventModel.EndTime)
                    {
                        // Set before the save is tried, so a match whose update throws still
                        // prevents the fallback add below.
                        isEventFound = true;
                        try
                        {
                            if (UpdateOnlyTime)
                            {
                                // Keeps the old duration and moves it to the new start, ignoring
                                // newEventModel.EndTime: old 10:00–10:30 with new start 14:00
                                // gives 14:00–14:30. Name and description stay as they were.
                                var timeDelay = eventModel.EndTime - eventModel.StartTime;
                                calendarEvent.Start = newCalendareEvent.Start;
                                calendarEvent.End = newCalendareEvent.Start.Add(timeDelay);
                            }
                            else
                            {
                                calendarEvent.Name = newCalendareEvent.Name;
                                calendarEvent.Start = newCalendareEvent.Start;
                                calendarEvent.End = newCalendareEvent.End;
                                calendarEvent.Description = newCalendareEvent.Description;
                            }
                            await Plugin.Calendars.CrossCalendars.Current.AddOrUpdateEventAsync(calendar, calendarEvent);
                            if (string.IsNullOrEmpty(calendarEvent.ExternalID))
                            {
                                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(164, AppResources.EVENT_UPDATE_CALENDAR_0), AppResources.Amaze, AppResources.Okay);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // No exact match was found in any calendar, so the new model is added to the chosen
            // calendar instead; this may prompt for a calendar.
            if (!isEventFound)
            {
                try
                {
                    await AddCalendarEventAsync(newEventModel);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Shows the alert without awaiting it, so the caller continues at once.
        /// </summary>
        private static void ShowMessage(string message)
        {
            UserDialogs.Instance.Alert(message, AppResources.Amaze, AppResources.Okay);
        }

        /// <summary>
        /// Returns the stored per-user name as is, prompting through SelectCalendar only when none
        /// is stored; whether that calendar still exists is checked later by AddCalendarEventAsync.
        /// </summary>
        public static async Task<string> GetCalendarNameAsync()
        {
            CalendarName = "";
            if (Application.Current.Properties.ContainsKey(DataHolder.Instance.User.id + "_Calendar"))
            {
                CalendarName = Application.Current.Properties[DataHolder.Instance.User.id + "_Calendar"].ToString();
            }
            else
            {
                CalendarName = await SelectCalendar(true);
            }
            return CalendarName;
        }

        public static async Task<string> SelectCalendar(bool ShowPopup = false)
        {
            // Calendars with a null name appear as empty entries in the sheet.
            var calendars = (await Plugin.Calendars.CrossCalendars.Current.GetCalendarsAsync()).Select(x => x.Name ?? "").ToArray();
            var result = await UserDialogs.Instance.ActionSheetAsync(StringResources.GetFormattedMsg(103, AppResources.SELECT_CALENDAR), AppResources.Cancel, null, default, calendars);
            // Cancel is recognised by comparing the returned text with the cancel label; the empty
            // string is returned and nothing is stored.
            if (result == AppResources.Cancel)
            {
                if (ShowPopup)
                {
                    ShowMessage(StringResources.GetFormattedMsg(104, AppResources.SELECT_CALENDAR_MSG));
                }
                return "";
            }
            CalendarName = result;
            // Same per-user key that GetCalendarNameAsync reads and AddCalendarEventAsync removes.
            Application.Current.Properties[DataHolder.Instance.User.id + "_Calendar"] = result;
            Application.Current.SavePropertiesAsync();
            return CalendarName;
        }

        /// <summary>
        /// Turns '|'-separated notes into newline-separated lines, dropping empty pieces, and
        /// always appends the sync signature line: "a||b" gives "a\nb\n" plus the signature, while
        /// null or empty notes give just a newline and the signature.
        /// </summary>
        private static string GetNotesForEvent(string notes)
        {
            var finalNote = "";
            if (!string.IsNullOrEmpty(notes))
            {
                foreach (var item in notes.Split('|'))
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        if (!string.IsNullOrEmpty(finalNote))
                        {
                            finalNote += "\n";
                        }
                        finalNote += item;
                    }
                }
            }
            finalNote += "\n" + AppResources.SignSyncedWithAmaze;
            return finalNote;
        }

        /// <summary>
        /// Returns the calendar permission status, asking the user and then the OS only when it is
        /// not already granted. If the user declines the first prompt, the original non-granted
        /// status is returned unchanged.
        /// </summary>
        public static async Task<PermissionStatus> CheckCalendarPermissionBeforeSyncAsync()
        {
            var calendarStatus = await Utility.CheckPermissionStatus(Permission.Calendar);
            if (calendarStatus != PermissionStatus.Granted)
            {
                var info = await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(166, AppResources.CALENDAR_PERMISSION_REQUIRED), AppResources.Amaze, AppResources.GivePermission, AppResources.Cancel);
                if (info)
                {
                    calendarStatus = await Utility.RequestPermission(Permission.Calendar, AppResources.CALENDAR_PERMISSION_MSG, 152);
                    // Unknown is excluded from the settings prompt; any other non-granted result
                    // sends the user toward app settings.
                    if (calendarStatus != PermissionStatus.Granted && calendarStatus != PermissionStatus.Unknown)
                    {
                        Utility.SettingsPermissionPopup(StringResources.GetFormattedMsg(31, AppResources.APPOINTMENT_CALENDAR_DENIED));
                    }
                }
            }
            return calendarStatus;
        }
    }
}
