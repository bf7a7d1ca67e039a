/*
 * One day's working hours, received as strings. Each string setter also stores a parsed copy: the
 * day name becomes a DayOfWeek, and the start and end times become TimeSpan values. Parse failures
 * throw from the setter.
 */
using System;

namespace Velteno.Models
{
    public class WorkingHoursModel
    {
        public int id { get; set; }
        /// <summary>
        /// Public raw storage. Writing it directly skips the parse and leaves dayofWeekNumber
        /// unchanged.
        /// </summary>
        public string _dayOfWeek { get; set; }
        public string dayOfWeek
        {
            get { return _dayOfWeek; }
            // Enum.Parse is case-sensitive here: "Monday" gives DayOfWeek.Monday, while "monday"
            // or an unknown name throws ArgumentException, and null throws ArgumentNullException.
            set { this._dayOfWeek = value; dayofWeekNumber = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), this._dayOfWeek); }
        }
        public string _startTime { get; set; }
        public string startTime
        {
            get { return _startTime; }
            // TimeSpan.Parse turns "09:30" into nine hours thirty minutes; text in the wrong
            // format throws FormatException, after _startTime has already been stored.
            set { _startTime = value; StartTimeSpan = TimeSpan.Parse(this._startTime); }
        }
        public string _endTime { get; set; }
        public string endTime
        {
            get { return _endTime; }
            set
            { _endTime = value; EndTimeSpan = TimeSpan.Parse(_endTime); }
        }
        public bool isWorkingDay { get; set; }

        public DayOfWeek dayofWeekNumber { get; set; }
        public TimeSpan StartTimeSpan { get; set; }
        public TimeSpan EndTimeSpan { get; set; }
    }
}
