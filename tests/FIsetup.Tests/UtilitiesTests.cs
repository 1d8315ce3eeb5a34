/*
 * Checks that the brand test reads the BIOS manufacturer from the registry, and that the logger
 * appends one tagged line per call to the file given to Init.
 */
using System;
using System.IO;
using LogWrapper;
using Microsoft.Win32;
using utilities;
using Xunit;

// Tests here set the registry and environment variables that others read.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FIsetup.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void IsCyberelReadsBiosManufacturer()
        {
            using (RegistryKey bios = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DESCRIPTION\System\BIOS"))
            {
                // The value is deleted in finally, so later tests see no manufacturer and the
                // check below expects false.
                bios.SetValue("SystemManufacturer", "Cyberel Inc.");
                try
                {
                    Assert.True(Utils.IsCyberel());
                }
                finally
                {
                    bios.DeleteValue("SystemManufacturer");
                }
            }
            Assert.False(Utils.IsCyberel());
        }

        [Fact]
        public void LoggerAppendsInfoAndErrorLines()
        {
            // A new GUID folder makes Init create the directory and starts the file empty, so
            // exactly two lines are expected.
            string logFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "test.log");
            Logger.Init(logFile);
            Logger.Info("started");
            Logger.Error("broken");

            string[] lines = File.ReadAllLines(logFile);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("[INFO] started", lines[0]);
            Assert.EndsWith("[ERROR] broken", lines[1]);
        }
    }
}
