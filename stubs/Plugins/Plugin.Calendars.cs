// Stands in for the Plugin.Calendars package: the phone's calendars and their events, kept in memory or in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars.Abstractions
{
    public class Calendar
    {
        public string Name { get; set; }
        public string ExternalID { get; set; }
    }

    /// <summary>
    /// Only a name, a description, the start and end times and an id. The package's event also has
    /// fields such as AllDay and Location, which this stub neither keeps nor writes to the file.
    /// </summary>
    public class CalendarEvent
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string ExternalID { get; set; }
    }

    /// <summary>
    /// Four of the package's calendar calls. The package also has calls such as
    /// GetCalendarByIdAsync and AddOrUpdateCalendarAsync, which this interface does not offer.
    /// </summary>
    public interface ICalendars
    {
        Task<IList<Calendar>> GetCalendarsAsync();
        Task<IList<CalendarEvent>> GetEventsAsync(Calendar calendar, DateTime start, DateTime end);
        Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent);
        Task<bool> DeleteEventAsync(Calendar calendar, CalendarEvent calendarEvent);
    }
}

namespace Plugin.Calendars
{
    public static class CrossCalendars
    {
        public static ICalendars Current { get; set; } = new CalendarsImplementation();
    }

    /// <summary>
    /// One calendar ("Calendar") to start with; events are stored per calendar and found by their time.
    /// Given a file, the calendars and events are read from it on every call and written back on every change,
    /// so they outlive the app and other programs can add to them: a JSON list of calendars, each with its
    /// Name, ExternalID and Events (Name, Description, Start, End, ExternalID; an event without an id gets one).
    /// </summary>
    public class CalendarsImplementation : ICalendars
    {
        Dictionary<string, List<CalendarEvent>> events = new Dictionary<string, List<CalendarEvent>>();
        List<Calendar> calendars = new List<Calendar> { new Calendar { Name = "Calendar", ExternalID = "1" } };
        readonly object sync = new object();
        readonly string file;

        public CalendarsImplementation(string file = null)
        {
            this.file = file;
        }

        class StoredCalendar
        {
            public string Name { get; set; }
            public string ExternalID { get; set; }
            public List<CalendarEvent> Events { get; set; } = new List<CalendarEvent>();
        }

        void Load()
        {
            if (file == null || !File.Exists(file))
                return;
            var stored = JsonConvert.DeserializeObject<List<StoredCalendar>>(File.ReadAllText(file)) ?? new List<StoredCalendar>();
            calendars = stored.Select(c => new Calendar { Name = c.Name, ExternalID = c.ExternalID }).ToList();
            events = stored.ToDictionary(c => c.ExternalID, c => c.Events ?? new List<CalendarEvent>());
            var unnamed = events.Values.SelectMany(l => l).Where(e => e.ExternalID == null).ToList();
            unnamed.ForEach(e => e.ExternalID = Guid.NewGuid().ToString());
            if (unnamed.Count > 0)
                Save();
        }

        void Save()
        {
            if (file == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var stored = calendars.Select(c => new StoredCalendar { Name = c.Name, ExternalID = c.ExternalID, Events = events.TryGetValue(c.ExternalID, out var l) ? l : new List<CalendarEvent>() });
            File.WriteAllText(file, JsonConvert.SerializeObject(stored, Formatting.Indented));
        }

        List<CalendarEvent> EventsOf(Calendar calendar)
        {
            Load();
            if (calendar == null)
                throw new ArgumentNullException(nameof(calendar));
            if (!calendars.Any(c => c.ExternalID == calendar.ExternalID))
                throw new ArgumentException("Calendar " + calendar.Name + " does not exist.", nameof(calendar));
            if (!events.TryGetValue(calendar.ExternalID, out var list))
                events[calendar.ExternalID] = list = new List<CalendarEvent>();
            return list;
        }

        public Task<IList<Calendar>> GetCalendarsAsync()
        {
            lock (sync)
            {
                Load();
                return Task.FromResult<IList<Calendar>>(calendars.Select(c => new Calendar { Name = c.Name, ExternalID = c.ExternalID }).ToList());
            }
        }

        public Task<IList<CalendarEvent>> GetEventsAsync(Calendar calendar, DateTime start, DateTime end)
        {
            lock (sync)
                return Task.FromResult<IList<CalendarEvent>>(EventsOf(calendar)
                    .Where(e => e.Start < end && e.End > start)
                    .Select(e => new CalendarEvent { Name = e.Name, Description = e.Description, Start = e.Start, End = e.End, ExternalID = e.ExternalID })
                    .ToList());
        }

        public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            lock (sync)
            {
                var list = EventsOf(calendar);
                var stored = list.FirstOrDefault(e => calendarEvent.ExternalID != null && e.ExternalID == calendarEvent.ExternalID);
                if (stored == null)
                {
                    if (calendarEvent.ExternalID != null)
                        throw new ArgumentException("Event " + calendarEvent.ExternalID + " is not in calendar " + calendar.Name + ".");
                    calendarEvent.ExternalID = Guid.NewGuid().ToString();
                    list.Add(stored = new CalendarEvent { ExternalID = calendarEvent.ExternalID });
                }
                stored.Name = calendarEvent.Name;
                stored.Description = calendarEvent.Description;
                stored.Start = calendarEvent.Start;
                stored.End = calendarEvent.End;
                Save();
            }
            return Task.CompletedTask;
        }

        public Task<bool> DeleteEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            lock (sync)
            {
                var removed = EventsOf(calendar).RemoveAll(e => e.ExternalID == calendarEvent.ExternalID) > 0;
                Save();
                return Task.FromResult(removed);
            }
        }
    }
}
