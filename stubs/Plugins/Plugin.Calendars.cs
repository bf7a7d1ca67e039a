// Stands in for the Plugin.Calendars package: the phone's calendars and their events, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Calendars.Abstractions;

namespace Plugin.Calendars.Abstractions
{
    public class Calendar
    {
        public string Name { get; set; }
        public string ExternalID { get; set; }
    }

    public class CalendarEvent
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string ExternalID { get; set; }
    }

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
    /// </summary>
    public class CalendarsImplementation : ICalendars
    {
        readonly Dictionary<string, List<CalendarEvent>> events = new Dictionary<string, List<CalendarEvent>>();
        readonly List<Calendar> calendars = new List<Calendar> { new Calendar { Name = "Calendar", ExternalID = "1" } };

        List<CalendarEvent> EventsOf(Calendar calendar)
        {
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
            lock (events)
                return Task.FromResult<IList<Calendar>>(calendars.Select(c => new Calendar { Name = c.Name, ExternalID = c.ExternalID }).ToList());
        }

        public Task<IList<CalendarEvent>> GetEventsAsync(Calendar calendar, DateTime start, DateTime end)
        {
            lock (events)
                return Task.FromResult<IList<CalendarEvent>>(EventsOf(calendar)
                    .Where(e => e.Start < end && e.End > start)
                    .Select(e => new CalendarEvent { Name = e.Name, Description = e.Description, Start = e.Start, End = e.End, ExternalID = e.ExternalID })
                    .ToList());
        }

        public Task AddOrUpdateEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            lock (events)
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
            }
            return Task.CompletedTask;
        }

        public Task<bool> DeleteEventAsync(Calendar calendar, CalendarEvent calendarEvent)
        {
            lock (events)
                return Task.FromResult(EventsOf(calendar).RemoveAll(e => e.ExternalID == calendarEvent.ExternalID) > 0);
        }
    }
}
