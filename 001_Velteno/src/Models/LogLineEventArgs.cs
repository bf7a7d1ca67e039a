/*
 * Event data that carries one LogLine, fixed in the constructor and read-only afterwards.
 */
using System;

namespace Velteno.Models
{
    public class LogLineEventArgs : EventArgs
    {
        public LogLineEventArgs(LogLine logLine)
        {
            this.LogLine = logLine;
        }

        public LogLine LogLine { get; }
    }
}
