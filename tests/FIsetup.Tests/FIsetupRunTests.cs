/*
 * Launches FIsetup.exe as a separate process and checks three things: the installer command lines
 * it runs, the return code it prints, and what it writes to a mailbox file. The constructor gives
 * each test a folder of its own, and Dispose deletes it. Sh lays out installers by running a shell
 * script. RunFIsetup sets the environment variables the child process reads and returns the
 * printed code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using utilities;
using Xunit;

namespace FIsetup.Tests
{
    /// <summary>
    /// Runs the built FIsetup.exe under Mono from a folder of its own, with the stand-in installers
    /// of stubs/ laid out beside it.
    /// </summary>
    public class FIsetupRunTests : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name keeps each test's files apart from every other run.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fisetup-" + Guid.NewGuid());
        private readonly string installerLog;

        public FIsetupRunTests()
        {
            Directory.CreateDirectory(dir);
            // Only these assemblies are copied, so the folder holds no installers until a test
            // lays them out through Sh.
            foreach (string file in new[] { "FIsetup.exe", "DorviNor.dll", "utilities.dll", "LogWrapper.dll", "SystemHelper.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            }
            installerLog = Path.Combine(dir, "installer.log");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs a shell command in the test's folder, with STUBS naming the repo's stubs/ folder.
        /// </summary>
        private void Sh(string command)
        {
            DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries to the first folder that contains stubs.
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs")))
            {
                root = root.Parent;
            }
            var start = new ProcessStartInfo("sh", "-c '" + command + "'") { WorkingDirectory = dir, UseShellExecute = false };
            start.EnvironmentVariables["STUBS"] = Path.Combine(root.FullName, "stubs");
            using (Process sh = Process.Start(start))
            {
                sh.WaitForExit();
                Assert.Equal(0, sh.ExitCode);
            }
        }

        private int RunFIsetup(string args, out string output, string mailbox = null, string installerExitCode = "0")
        {
            var start = new ProcessStartInfo("mono", "FIsetup.exe " + args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["INSTALLER_LOG"] = installerLog;
            start.EnvironmentVariables["INSTALLER_EXIT_CODE"] = installerExitCode;
            // Removing SOS_MAILBOX keeps a value from the test process out of the child, so a run
            // given no mailbox has none.
            start.EnvironmentVariables.Remove("SOS_MAILBOX");
            if (mailbox != null)
            {
                start.EnvironmentVariables["SOS_MAILBOX"] = mailbox;
            }

            using (Process fisetup = Process.Start(start))
            {
                output = fisetup.StandardOutput.ReadToEnd();
                fisetup.WaitForExit();
            }
            // The exit status is the code modulo 256, so the code is read from the printed line.
            return int.Parse(Regex.Match(output, @"FISetup\.exe return code: (\d+)").Groups[1].Value);
        }

        [Fact]
        public void RunsBothInstallersAndResetsFirstMailboxPage()
        {
            Sh("sh \"$STUBS/layout.sh\" .");
            string mailbox = Path.Combine(dir, "mailbox.bin");
            File.WriteAllBytes(mailbox, Enumerable.Repeat((byte)0xFF, 32768).ToArray());
            string log = Path.Combine(Utils.GetDefaultSOSLogDir(), "FIsetup.log");
            // The log file is shared across runs, so only the text written after its earlier
            // length is searched.
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;

            Assert.Equal(0, RunFIsetup("x86", out _, mailbox));

            Assert.Equal(new[]
            {
                Path.Combine(dir, "x86/plugin_installer/TorritixUpdateSupportAssistPlugin.exe") + " /quiet /norestart",
                Path.Combine(dir, "x86/mailbox_setup_installer/TorritixSupportAssistRemediationServiceInstaller.exe") + " /quiet /norestart /i FI=FI"
            }, File.ReadAllLines(installerLog));
            // Only the first 4096-byte page is zeroed, and the remaining 28672 bytes keep their
            // 0xFF fill.
            byte[] data = File.ReadAllBytes(mailbox);
            Assert.Equal(new byte[4096], data.Take(4096));
            Assert.Equal(Enumerable.Repeat((byte)0xFF, 32768 - 4096), data.Skip(4096));
            string logText = File.ReadAllText(log);
            Assert.Contains("Platform is x86", logText.Substring((int)logLength));
        }

        [Fact]
        public void SumsInstallerErrorCodes()
        {
            // With no layout and no mailbox, the run prints the bridge failure and returns 30004.
            Assert.Equal(30004, RunFIsetup("x64", out string output));
            Assert.Contains("Failed to initialize diag driver bridge.", output);

            Sh("sh \"$STUBS/layout.sh\" .");
            // Two installers each exiting with 5 raise the code from 30000 to 30010, which shows
            // installer exit codes being added.
            Assert.Equal(30010, RunFIsetup("x64", out _, installerExitCode: "5"));

            // Clearing the execute bit keeps the installers from starting, and that case adds
            // nothing to 30000.
            Sh("chmod -x x64/*/*.exe");
            Assert.Equal(30000, RunFIsetup("x64", out _));
        }

        /// <summary>
        /// Each of these argument lists selects x64: no arguments, x86 followed by x64, or an
        /// unknown word.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("X86 x64")]
        [InlineData("foo")]
        public void PicksX64UnlessX86IsTheLastPlatform(string args)
        {
            Sh("sh \"$STUBS/layout.sh\" .");

            RunFIsetup(args, out _);

            Assert.All(File.ReadAllLines(installerLog), line => Assert.StartsWith(Path.Combine(dir, "x64") + "/", line));
        }
    }
}
