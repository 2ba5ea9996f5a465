// Stand-in for Microsoft.Practices.EnterpriseLibrary.Logging: Logger.Write appends a line to the log file
// that the program's .config file names (section "loggingConfiguration", attribute fileName), else to
// "<program>.log" beside the program.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static readonly object fileLock = new object();

        public static void Write(object message, string category, int priority)
        {
            Write(message, category, priority, 0);
        }

        /// <summary>
        /// The library sends entries to the listeners configured for the category. This stub
        /// appends every entry to one file, whatever the category.
        /// </summary>
        public static void Write(object message, string category, int priority, int eventId)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}",
                DateTime.Now, category, priority, eventId, message);
            lock (fileLock)
            {
                File.AppendAllText(LogFilePath(), line + Environment.NewLine);
            }
        }

        private static string LogFilePath()
        {
            XmlElement section = ConfigurationManager.GetSection("loggingConfiguration") as XmlElement;
            string fileName = section == null ? "" : section.GetAttribute("fileName");
            if (fileName.Length == 0)
                fileName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + ".log";
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Environment.ExpandEnvironmentVariables(fileName));
        }
    }
}
