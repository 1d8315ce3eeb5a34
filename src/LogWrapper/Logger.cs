using System;
using System.Diagnostics;
using System.IO;

namespace LogWrapper
{
    /// <summary>
    /// Appends one line a message to the log file given to Init; before Init, lines go to Trace.
    /// </summary>
    public static class Logger
    {
        private static string logFilePath;

        /// <summary>
        /// Remembers the log file and creates its folder; isDebugBuild changes nothing here, since
        /// no debug-level method exists.
        /// </summary>
        public static void Init(string logFile, bool isDebugBuild = false)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(logFile));
            logFilePath = logFile;
        }

        public static void Info(string log)
        {
            Write("INFO", log);
        }

        public static void Error(string log)
        {
            Write("ERROR", log);
        }

        private static void Write(string level, string log)
        {
            string line = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, log);
            if (logFilePath == null)
            {
                Trace.WriteLine(line);
                return;
            }

            File.AppendAllText(logFilePath, line + Environment.NewLine);
        }
    }
}
