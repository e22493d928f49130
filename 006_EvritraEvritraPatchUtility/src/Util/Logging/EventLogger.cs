using System;
using System.Globalization;
using System.Threading;

namespace Evritra.EvritraPatchUtility.Util.Logging
{
    /// <summary>
    /// Writes one line per call to the process's log file through DebugLogger: local time, level,
    /// thread id and message. Calls come from the UI thread and from background workers, so the
    /// writes are serialized.
    /// </summary>
    class EventLogger
    {
        private static readonly object syncRoot = new object();

        internal static void WriteInfo(string msg)
        {
            Write("INFO", msg);
        }

        internal static void WriteWarning(string msg)
        {
            Write("WARNING", msg);
        }

        internal static void WriteError(string msg)
        {
            Write("ERROR", msg);
        }

        internal static void WriteException(string msg)
        {
            Write("EXCEPTION", msg);
        }

        private static void Write(string level, string msg)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] ({2}) {3}",
                DateTime.Now, level, Thread.CurrentThread.ManagedThreadId, msg);
            lock (syncRoot)
            {
                DebugLogger.WriteMessage(line);
            }
        }
    }
}
