/*
 * Writes each message to the console and to a log file. The static constructor sets the log up as
 * FIsetup.log in the default SOS log folder, with debug logging on only for non-release builds.
 */
using System.IO;
using utilities;
using LogWrapper;
using System;

namespace FIsetup
{
    class FISetupLog
    {
        static FISetupLog()
        {
            string logfile_dir = Utils.GetDefaultSOSLogDir();
            var isDebugLogRequired = !Utils.IsReleaseBuild();

            Logger.Init(Path.Combine(logfile_dir, @"FIsetup.log"), isDebugBuild: isDebugLogRequired);
        }

        public static void Info(string log)
        {
            Console.WriteLine(log);
            Logger.Info(log);
        }


        public static void Error(string log)
        {
            Console.WriteLine(log);
            Logger.Error(log);
        }
    }
}
