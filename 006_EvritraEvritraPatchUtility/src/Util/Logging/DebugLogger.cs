/*
 * Appends text lines to a log file under the common application-data folder. The file name is
 * chosen once, in the static constructor, from the local time and part of a fresh GUID. Each write
 * opens, appends and closes the file. Every failure, whether creating the folder or writing, is
 * swallowed, so logging never throws to its caller.
 */
using System;
using System.IO;
using System.Globalization;

namespace Evritra.EvritraPatchUtility.Util.Logging
{
    class DebugLogger
    {
        static string stringLogPath;
        static DebugLogger()
        {
            // Builds a name of the form yyyyMMddHHmmss_xxxxx.log, where the five characters are
            // the first of a new GUID, so two runs in the same second still get different files.
            stringLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Evritra\GARTENIA\Logs\" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + '_' + Guid.NewGuid().ToString().Substring(0, 5) + @".log");
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(stringLogPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(stringLogPath));
                }
            }
            catch
            {
            }
        }
        internal static void WriteMessage(string msg)
        {
            try
            {
                // Opening in append mode on every call creates the file on first use and keeps no
                // handle open between writes.
                using (StreamWriter sw = new StreamWriter(stringLogPath, true))
                {
                    sw.WriteLine(msg);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the message and then the stack trace on separate lines. A null exception throws
        /// inside the try and is swallowed.
        /// </summary>
        internal static void WriteException(Exception ex)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(stringLogPath, true))
                {
                    sw.WriteLine(ex.Message);
                    sw.WriteLine(ex.StackTrace);
                }
            }
            catch
            {
            }
        }
    }
}
