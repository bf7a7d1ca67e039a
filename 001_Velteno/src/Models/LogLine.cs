/*
 * An immutable log entry holding a level, Info or Error, a source and a text, all fixed by the
 * constructor.
 */
namespace Velteno.Models
{
    public class LogLine
    {
        public enum LogLevel { Info, Error }

        public LogLine(LogLevel level, string source, string text)
        {
            Level = level;
            Source = source;
            Text = text;
        }

        public LogLevel Level { get; }
        public string Source { get; }
        public string Text { get; }
    }
}
