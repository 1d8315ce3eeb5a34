/*
 * Runs the setup steps from Main. First it clears the mailbox through FIDiagDriverBridge, then it
 * runs two bundled installers, the updater plugin and the mailbox agent, quietly from a platform
 * subfolder next to the executable. A mailbox failure is only logged, while each installer's
 * outcome is added into the single exit code that Main returns. Paths are built by string
 * concatenation onto AssemblyDirectory, so relative parts begin with a backslash. The MSI,
 * deployer and manifest-copy helpers use the same start-and-wait pattern, and they return -1 or
 * log the error instead of throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using DorviNor;

namespace FIsetup
{
    class FIsetup
    {
        /// <summary>
        /// Base values added to the exit code for each step: 20000 for the updater plugin and 10000
        /// for the mailbox agent, plus the installer's own code, or ERROR_FILE_NOT_FOUND (2) when
        /// the binary is missing.
        /// </summary>
        private const int MailboxInstallerError = 10000;
        private const int UpdaterInstallerError = 20000;
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int DeployError = 30000;

        /// <summary>
        /// These begin with a backslash because they are appended to AssemblyDirectory plus a
        /// backslash and a platform folder, giving for example
        /// AssemblyDirectory\x64\plugin_installer\ and the exe name.
        /// </summary>
        private const string UpdaterInstallerLocation  = @"\plugin_installer\TorritixUpdateSupportAssistPlugin.exe";
        private const string MailboxInstallerLocation = @"\mailbox_setup_installer\TorritixSupportAssistRemediationServiceInstaller.exe";
        private const string DeployLocation = @"Torritix\SARemediation\plugin\Deployer.exe";

        private static string LcSosManiLocation;
        static FIsetup()
        {
            // Relative to AssemblyDirectory; on Windows this gives
            // manifests\localsos_manifest.xml.
            LcSosManiLocation = String.Format(@"manifests{0}localsos_manifest.xml", Path.DirectorySeparatorChar);
            // Reading MainOSContents here runs its static initialization, including the brand
            // check, when this type is first used.
            LcSosManiTarget = MainOSContents.GetPartLocalManPath(MainOSContents.PartLabel_DSP);
        }

        private static readonly string LcSosManiTarget;
        private const string PLATFORM_32BIT = "x86";
        private const string PLATFORM_64BIT = "x64";
        private const string AgentInstallArgs = @"FI=FI";

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI; its path is unescaped so that escapes such as %20 turn
                // back into spaces, and GetDirectoryName returns the folder without a trailing
                // separator.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        public static int RunInstallMSI(string sMSIPath, string extraArgs = null)
        {
            try
            {
                Process procObj = new Process();
                procObj.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "msiexec.exe");
                // sMSIPath must begin with a separator, because it is appended to
                // AssemblyDirectory without one.
                sMSIPath = AssemblyDirectory + sMSIPath;

                if (extraArgs != null)
                {
                    procObj.StartInfo.Arguments = String.Format(" /qb /norestart /i \"{0}\" ALLUSERS=1 {1}", sMSIPath, extraArgs);
                }
                else
                {
                    procObj.StartInfo.Arguments = String.Format(" /qb /norestart /i \"{0}\" ALLUSERS=1", sMSIPath);
                }

                procObj.Start();
                // Blocks until msiexec exits, so the returned value is its exit code; -1 is used
                // for an exception.
                procObj.WaitForExit();

                return procObj.ExitCode;
            }
            catch (Exception e)
            {
                FISetupLog.Error("Exception occurred when running MSI installer");
                FISetupLog.Error(e.ToString());
                return -1;
            }
        }

        public static int RunInstallEXE(string sEXEPath, string extraArgs = null)
        {
            string procArgs = "/quiet /norestart ";

            if (extraArgs != null)
            {
                // Extra arguments follow an /i switch, so FI=FI gives /quiet /norestart /i FI=FI;
                // without them the string keeps its trailing space.
                procArgs = procArgs + "/i " + extraArgs;
            }

            try
            {
                Process procObj = new Process
                {
                    StartInfo =
                    {
                        FileName = AssemblyDirectory + sEXEPath,
                        Arguments = procArgs
                    }
                };

                procObj.Start();
                procObj.WaitForExit();

                return procObj.ExitCode;
            }
            catch (Exception e)
            {
                FISetupLog.Error("Exception occurred when running EXE installer");
                FISetupLog.Error(e.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Unlike the install helpers, this takes a full path; it runs the file with -s and returns
        /// its exit code, or -1 on an exception.
        /// </summary>
        public static int RunDeploy(string sDeployPath)
        {
            try
            {
                Process procObj = new Process
                {
                    StartInfo =
                    {
                        FileName = sDeployPath,
                        Arguments = " -s"
                    }
                };

                procObj.Start();
                procObj.WaitForExit();

                return procObj.ExitCode;
            }
            catch (Exception e)
            {
                FISetupLog.Error("Exception occurred when running Deployer");
                FISetupLog.Error(e.ToString());
                return -1;
            }
        }

        public static void CopyLocalSosManifest()
        {
            FISetupLog.Info("Copy local SOS manifest");
            try
            {
                string LocalSOSManiSource = Path.Combine(AssemblyDirectory, LcSosManiLocation);
                // When the source manifest is missing, the method returns without an error and the
                // target is left as it is.
                if (!File.Exists(LocalSOSManiSource))
                {
                    return;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(LcSosManiTarget));
                // Any existing target is overwritten; failures in creating the folder or copying
                // the file are logged, not rethrown.
                File.Copy(LocalSOSManiSource, LcSosManiTarget, true);
            }
            catch (Exception ex)
            {
                FISetupLog.Error("Exception on coping manifest: " + ex);
            }
        }

        static int Main(string[] args)
        {
            FISetupLog.Info("======================== FISetup.exe startup ========================");
            // Mailbox failures are logged here but add nothing to the return code.
            if (FIDiagDriverBridge.Initialize())
            {
                if (!FIDiagDriverBridge.ResetFlashMailbox())
                {
                    FISetupLog.Error("Failed to reset mailbox data.");
                }
            }
            else
            {
                FISetupLog.Error("Failed to initialize diag driver bridge.");
            }

            int returnCode = 0;

            FISetupLog.Info("begin to install updater plugin");

            // x86 or x64 in any letter case selects the platform, and when both appear the last
            // one wins; no arguments, or no match, gives x64.
            string platform = string.Empty;
            if (args.Length == 0)
            {
                platform = PLATFORM_64BIT;
            }
            else
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].Equals(PLATFORM_32BIT, StringComparison.OrdinalIgnoreCase))
                    {
                        platform = PLATFORM_32BIT;
                    }

                    if (args[i].Equals(PLATFORM_64BIT, StringComparison.OrdinalIgnoreCase))
                    {
                        platform = PLATFORM_64BIT;
                    }
                }
            }

            if (string.IsNullOrEmpty(platform))
            {
                platform = PLATFORM_64BIT;
            }
            FISetupLog.Info("Platform is " + platform);

            // The full path is used only for the existence check; RunInstallEXE receives the path
            // without AssemblyDirectory because it prepends it itself.
            string updaterInstallerLocationWithPlatform = AssemblyDirectory + "\\" + platform + UpdaterInstallerLocation;

            if (File.Exists(updaterInstallerLocationWithPlatform))
            {
                int installResult = RunInstallEXE("\\" + platform + UpdaterInstallerLocation);
                FISetupLog.Info("Plugin installer return code " + installResult.ToString());
                // A -1 from RunInstallEXE, whether from an exception or a real exit code of -1,
                // adds only the base of 20000.
                if (installResult == -1)
                {
                    returnCode += UpdaterInstallerError;
                }
                else
                {
                    // 0, 1603 and 3010 count as accepted; any other code adds the base plus that
                    // code, so 5 gives 20005.
                    switch (installResult)
                    {
                        case 0:
                        case 1603:
                        case 3010:
                            break;
                        default:
                            FISetupLog.Info("Plugin installer return error code : " + installResult);
                            returnCode += UpdaterInstallerError + installResult;
                            break;
                    }
                }
            }
            else
            {
                FISetupLog.Error("Can't find UpdaterInstaller binary!");
                // A missing updater binary adds 20002.
                returnCode += UpdaterInstallerError + ERROR_FILE_NOT_FOUND;
            }

            FISetupLog.Info("begin to install Mailbox agent");

            string mailboxInstallerLocationWithPlatform = AssemblyDirectory + "\\" + platform + MailboxInstallerLocation;

            if (File.Exists(mailboxInstallerLocationWithPlatform))
            {
                // The agent installer receives /quiet /norestart /i FI=FI.
                int installResult = RunInstallEXE("\\" + platform + MailboxInstallerLocation, AgentInstallArgs);
                FISetupLog.Info("Agent installer return code " + installResult.ToString());
                if (installResult == -1)
                {
                    returnCode += MailboxInstallerError;
                }
                else
                {
                    // The same accepted codes apply here, with a base of 10000.
                    switch (installResult)
                    {
                        case 0:
                        case 1603:
                        case 3010:
                            break;
                        default:
                            FISetupLog.Info("Mailbox agent installer return error code : " + installResult);
                            returnCode += MailboxInstallerError + installResult;
                            break;
                    }
                }
            }
            else
            {
                FISetupLog.Error("Can't find MailboxAgent binary!");
                returnCode += MailboxInstallerError + ERROR_FILE_NOT_FOUND;
            }

            FISetupLog.Info("FISetup.exe return code: " + returnCode.ToString());
            // The sum of both steps; for example, updater code 5 and a missing agent binary give
            // 20005 + 10002 = 30007, and 0 means both installers returned accepted codes.
            return returnCode;
        }
    }
}
