using System;
using System.IO;

namespace GuiFramework
{
    public enum LogCategory
    {
        DEBUG,
        Debug,
        ERROR,
        Error,
        INFO,
        INFORMATION,
        Info,
        SUBSYSTEM_CRITICAL_ERROR,
        TIMELOG,
        TRACE,
        USER_ACTION,
        VALIDATION
    }

    /// <summary>
    /// The GUI's log file: one line per entry, time, category and text. Nothing is written before
    /// Initialize names the file.
    /// </summary>
    public static class Log
    {
        private static readonly object logLock = new object();
        private static string logFilePath;

        public static void Initialize(string logFile)
        {
            lock (logLock)
            {
                logFilePath = logFile;
                string directory = Path.GetDirectoryName(logFile);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
            }
        }

        public static void WriteLog(LogCategory category, string message, params object[] args)
        {
            if (args != null && args.Length > 0)
                message = string.Format(message, args);
            Write(category.ToString().ToUpperInvariant(), message);
        }

        public static void WriteLog(Exception exception, string message = "")
        {
            if (exception == null)
                return;
            Write("EXCEPTION", string.Format("{0}{1}", message, exception));
        }

        private static void Write(string category, string message)
        {
            lock (logLock)
            {
                if (string.IsNullOrEmpty(logFilePath))
                    return;
                try
                {
                    File.AppendAllText(logFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}",
                        DateTime.Now, category, message, Environment.NewLine));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
