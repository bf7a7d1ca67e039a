/*
 * Describes a calendar event with a title, notes, and a start and end time.
 */
using System;

namespace Velteno.Models
{
    public class CalendarEventModel
    {
        public string Title { get; set; }
        public DateTime StartTime { get; set; } = DateTime.Now;
        public DateTime EndTime { get; set; } = DateTime.Now;
        public string Notes { get; set; }
        public CalendarEventModel()
        {
        }
        /// <summary>
        /// Fixes the length at one hour: a start of 9:00 gives an end of 10:00.
        /// </summary>
        public CalendarEventModel(string title, DateTime startTime, string notes)
        {
            Title = title;
            StartTime = startTime;
            EndTime = startTime.AddHours(1);
            Notes = notes;
        }
    }
}
