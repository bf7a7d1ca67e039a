/*
 * Writes log lines to the console in one fixed layout, for example "TwilioAmaze: [ERROR] [source]
 * text".
 */
using System;

namespace Velteno.Models
{
    public static class Logger
    {
        public static void Info(object source, object line)
        {
            // Calls ToString on both arguments, so a null source or line throws before anything is
            // written.
            ToConsole(new LogLine(LogLine.LogLevel.Info, source.ToString(), line.ToString()));
        }

        public static void Error(object source, object line)
        {
            ToConsole(new LogLine(LogLine.LogLevel.Error, source.ToString(), line.ToString()));
        }

        public static void ToConsole(LogLine logLine)
        {
            // The level name is upper-cased, so LogLevel.Info prints as INFO.
            Console.WriteLine($"TwilioAmaze: [{logLine.Level.ToString().ToUpper()}] [{logLine.Source}] {logLine.Text}");
        }
    }
}
