// Stand-in for the maker's Aster.Common library (not available here): the logging members that
// Iris.BatchJobs calls, writing through a TraceSource to plain log files.
using System;
using System.Diagnostics;
using System.IO;

namespace Aster.Common
{
    /// <summary>
    /// Process-wide logger; every entry goes through TraceSource, so its listeners decide where it lands.
    /// </summary>
    public static class Logger
    {
        public static TraceSource TraceSource { get; set; } = new TraceSource("Log");

        /// <summary>
        /// Creates the folder of every file listener of the TraceSource.
        /// </summary>
        public static void CreateLogDirectory()
        {
            foreach (var listener in TraceSource.Listeners)
            {
                var folder = Path.GetDirectoryName((listener as LogFileTraceListener)?.FileName ?? string.Empty);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
        }

        public static void LogCritical(Exception ex)
        {
            Log(TraceEventType.Critical, ex);
        }

        public static void LogError(Exception ex)
        {
            Log(TraceEventType.Error, ex);
        }

        private static void Log(TraceEventType type, Exception ex)
        {
            TraceSource.TraceEvent(type, 0, ex.ToString());
            TraceSource.Flush();
        }
    }

    /// <summary>
    /// Appends each trace entry, with its time, to one file.
    /// </summary>
    public class LogFileTraceListener : TraceListener
    {
        public LogFileTraceListener(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}", DateTime.Now, source, eventType, message));
        }

        public override void Write(string message)
        {
            lock (this)
            {
                File.AppendAllText(FileName, message);
            }
        }

        public override void WriteLine(string message)
        {
            Write(message + Environment.NewLine);
        }
    }
}
