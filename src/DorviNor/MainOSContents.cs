/*
 * Holds the fixed partition labels, relative file paths, data folders, registry paths, command
 * codes and display names that the main OS side shares; the only logic is path building and brand
 * prefixing. The data folders are built once at type load under the common application data folder
 * and use TORRITIX_BRAND. The service, plugin and update names are prefixed in the static
 * constructor with Brand, which Utils.IsCyberel chooses. All static field initializers run in text
 * order before that constructor, so a field may only use constants or fields declared above it.
 * GetPartLocalManPath turns a partition label into a manifest file path under the local manifest
 * folder.
 */
using System.Collections.Generic;
using utilities;
using System.IO;
using System;
using System.Linq;

namespace DorviNor
{
    public static class MainOSContents
    {
        //PartLabel is for WinPE.
        public const string PartLabel_DSP = "DELLSUPPORT";
        /// <summary>
        /// PartLabel_WINRE and PartLabel_WINRE2 are separate strings, so code that matches that
        /// partition by label has to test each spelling it accepts.
        /// </summary>
        public const string PartLabel_MOS = "MainOS";
        public const string PartLabel_ESP = "ESP";
        public const string PartLabel_IMAGE = "Image";
        public const string PartLabel_WINRE = "WINRETOOLS";
        public const string PartLabel_WINRE2 = "Windows RE Tools";
        // for Windows Diag and Restore
        public const string PartLabel_MAINOS = "OS";
        // the below is for sos data partition shrink, delete sos.wim, change wim name
        public const string PartLabel_SOSWIM = "SOSWIM";
        public const string PartLabel_WINREWIM = "WREWIM";
        public const string PartLabel_SOSDRV = "sos_drivers";
        public const string PartLabel_BASESOS = "BASESOS";
        public const string JPGFileExt = ".jpg";

        //PW files
        public const string SosWim = @"sources\sos.wim";
        public const string SosMainUI = @"apps\bin\mainui.exe";

        public const string SosAppsFolder = "apps";

        /// <summary>
        /// These are relative paths with no drive, so callers supply the volume root; SosWim is the
        /// same path as SosWimFolder joined with SosWimFile.
        /// </summary>
        public const string SosWimFolder = "sources";
        public const string SosEfiFolder = "EFI";
        public const string SosEfiBiosFolder = @"EFI\torritix\bios";
        public const string SosEfiBiosBackupFolder = @"EFIBios";
        public const string SosWimFile = "sos.wim";

        public const string TorritixRestoreVolumeName = "TorritixRestore";
        public const string AWRestoreVolumeName = "AWRestore";

        public const string EFIBootFile = @"EFI\Boot\bootx64.efi";
        public const string BootWimFile = @"sources\boot.wim";
        public const string BootSDIFile = @"boot\boot.sdi";
        /// <summary>
        /// A drive root that keeps its trailing backslash, so Path.Combine with a relative folder
        /// such as SosEfiBiosFolder gives that folder under Z:.
        /// </summary>
        public const string SosEfiBiosDrive = @"Z:\";
        /// <summary>
        /// Holds exactly the two file names BCD and BCD.LOG, typed as IReadOnlyList so callers get
        /// no Add or Remove through it.
        /// </summary>
        public static IReadOnlyList<string> EFI_EXCLUDE_FILES_COPY_FROM_SYSTEM = new List<string> { "BCD", "BCD.LOG" };

        //OS files and directories
        public static readonly string ExcaliburDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation") + @"\";
        /// <summary>
        /// HelperAppDataFolder, SelfUpdateDeployerAppDataFolder and USMTAppDataFolder end with a
        /// backslash, as ExcaliburDataFolder does, so plain string concatenation still gets a
        /// separator; SARConfigFolder, MainOSLogDir and TelemetryBaseFolder have no trailing
        /// backslash.
        /// </summary>
        public static readonly string HelperAppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation", @"PostOSRI") + @"\";
        public static readonly string SelfUpdateDeployerAppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation", @"Deployer") + @"\";
        
        public static readonly string SARConfigFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation", @"config");
        /// <summary>
        /// SARConfigFile is a bare file name that has to be combined with SARConfigFolder; opt-in
        /// and opt-out are the two value strings defined beside it.
        /// </summary>
        public static readonly string SARConfigFile = "sac.privacy.json";
        public static readonly string SARConfigOptIn = "opt-in";
        public static readonly string SARConfigOptOut = "opt-out";

        /// <summary>
        /// Two settable string properties with lowercase names; a serializer that maps by property
        /// name uses these exact names, so renaming them changes the mapped keys.
        /// </summary>
        public class ConfigInfo
        {
            public string name { get; set; }
            public string value { get; set; }
        }

        public static readonly string USMTAppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation", @"usmt") + @"\";

        public const string OOBEProfileDataFileName = "oobeprofile.data";
        /// <summary>
        /// Built from USMTAppDataFolder during initialization, so it must stay below that field;
        /// declared above it, it would read null, and Path.Combine would throw at type load.
        /// </summary>
        public static readonly string OOBEProfileDataFilePath = Path.Combine(USMTAppDataFolder, OOBEProfileDataFileName);

        public const string PrinterDriverFileName = "backup.printerExport";
        public static readonly string PrinterDriverPath = Path.Combine(USMTAppDataFolder, PrinterDriverFileName);
        /// <summary>
        /// The restore path adds an audit subfolder, so the backup and restore copies share a file
        /// name but sit in different folders under USMTAppDataFolder.
        /// </summary>
        public static readonly string PrinterDriverRestorePath = Path.Combine(USMTAppDataFolder, @"audit", PrinterDriverFileName);

        //USMT argument switch.
        public static readonly string USMTArgumentSwitch = "/usmt";

        //SecureErase argument switch.
        public static readonly string SecureEraseArgumentSwitch = "/secureerase";
        public static readonly string SecureEraseRegKey = "SecureErase";

        //IsEulaAccepted argument switch.
        public static readonly string IsEulaAcceptedArgumentSwitch = "/iseulaaccepted";

        /// <summary>
        /// A registry subkey path with no hive; the code that opens it chooses the hive.
        /// </summary>
        public static readonly string HelperToolRegPath = @"SOFTWARE\TORRITIX\SARemediation\HelperTool";
        public static readonly string USMTTriggerRegKey = "USMTTrigger";

        public static readonly string TraditionalBackupArgumentSwitch = "/traditionalbackup";
        public static readonly string TraditionalBackupRegKey = "TraditionalBackup";

        public const int MAX_UPDATES_PER_MANIFEST = 2;
        /// <summary>
        /// All four status and log files live in the Log subfolder of ExcaliburDataFolder.
        /// </summary>
        public static readonly string LocalUpdateFailedTxt = Path.Combine(ExcaliburDataFolder, @"Log\manifest_error_event.txt");
        public static readonly string LocalMultiUpdateTxt = Path.Combine(ExcaliburDataFolder, @"Log\updater_toomany_attempts.txt");
        public static readonly string LocalDeployerStatusXml = Path.Combine(ExcaliburDataFolder, @"Log\DeployerStatus.xml");
        public static readonly string LocalSOSInstallerStatusXml = Path.Combine(ExcaliburDataFolder, @"Log\SOSInstallerStatus.xml");

        /// <summary>
        /// In these flags 1 means disabled and 0 means enabled, for SOS and for the agent service
        /// alike.
        /// </summary>
        public const int disableSos = 1;
        public const int enableSos = 0;
        public const int disableAgentService = 1;
        public const int enableAgentService = 0;

        /// <summary>
        /// An absolute path on drive C that uses no special folder lookup; it is a settable static,
        /// so any assignment changes it for the whole process.
        /// </summary>
        public static string DDRERestoreFailedOEMLog = @"C:\Recovery\OEM\Logs\DDRE_RESULT.INI";

        /// <summary>
        /// LocalManifestDir keeps its trailing backslash; LocalManifestDirDriver copies the string
        /// during initialization, so a later assignment to the public field does not change what
        /// GetPartLocalManPath uses.
        /// </summary>
        private static string LocalManifestDir = Path.Combine(ExcaliburDataFolder, @"plugin\manifests\");
        public static string LocalManifestDirDriver = LocalManifestDir;

        public static readonly string ExcaliburTorritixSupportTestlink = "TorritixSupportTest";

        //OS system configuration file
        public const string SystemWinSettings = @"torritix\saremediation\settings\sys_settings_win.xml";
        public const string NetworkTestToolSettings = @"SOSLauncher\Config\sys_settings_sos.xml";

        public static readonly string MainOSLogDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation", @"log");

        /// <summary>
        /// Appends .xml to the label under LocalManifestDir; for PartLabel_MOS this gives
        /// ExcaliburDataFolder followed by plugin\manifests\MainOS.xml. The label is not checked,
        /// so a null label yields the file name ".xml".
        /// </summary>
        public static string GetPartLocalManPath(string label)
        {
            return Path.Combine(LocalManifestDir, label + ".xml");
        }

        /// <summary>
        /// These tag and file names are mutable statics, not constants, so an assignment anywhere
        /// changes them for every reader.
        /// </summary>
        public static string strwimFileName = @"wimFile.xml";
        public static string strwimcontainer = "container";
        public static string strWrecontainer = "winrewim";
        public static string strSoscontainer = "soswim";
        public static string strRootTag = "wimfiles";
        public static string strFilePathTag = "path";
        public static string strFileNameTag = "name";
        public static string strEncryptWimFile = "SOSWSNode.dat";
        /// <summary>
        /// Both scan paths are relative with no drive, and the two lists that follow hold bare file
        /// names to look for under them.
        /// </summary>
        public static string SosWimScanPath = @"Windows\System32";
        public static string SosWimScanSecondPath = @"Program Files\torritix\saremediation\bootup";

        /// <summary>
        /// dcu_log_dir is relative; dcu_log_filenames holds the two file names Service.log and
        /// Activity.log.
        /// </summary>
        public static readonly string dcu_log_dir = @"Torritix\UpdateService\Log";
        public static readonly string[] dcu_log_filenames = { @"Service.log", @"Activity.log" };
        public static readonly string dcu_destination_dir = @"Update_logs";
        public static readonly string CloudOSRI_destination_dir = @"CloudOSRI";

        public static List<string> soswimScanfiles = new List<string> { "BootupInit.exe", "Winpeshl.ini", "StartWinpe.exe" };
        public static List<string> WreScanfiles = new List<string> { "FIRestore.exe", "winreconfig.xml", "WreExcRestore.exe" };

        /// <summary>
        /// Byte limits; the wim limit of 10,000,000 is twenty times the partition limit of 500,000.
        /// </summary>
        public const long Local_man_max_bytes_partition = 500000;
        public const long Local_man_max_bytes_wim = 10000000;

        public static readonly string PropertyOverrides = "property_overrides.xml";
        public const string SEPARATOR_BLANK_SPACE = " ";
        /// <summary>
        /// The brand values are constants, so the folder fields above can use TORRITIX_BRAND even
        /// though it comes later in the text; an earlier static readonly field would still be null
        /// there.
        /// </summary>
        public const string TORRITIX_BRAND = "Torritix";
        public const string CYBEREL_BRAND = "Cyberel";
        public const string BELSARIO = "Belsario";
        /// <summary>
        /// Brand is fixed at type load from Utils.IsCyberel and prefixes the names set in the
        /// static constructor.
        /// </summary>
        public static readonly string Brand = Utils.IsCyberel() ? CYBEREL_BRAND : TORRITIX_BRAND;

        /// <summary>
        /// These start out unbranded, but the static constructor rewrites them before any outside
        /// code can read them, so callers only ever see the branded form.
        /// </summary>
        public static readonly string WinServiceName = "SupportAssist Remediation Service";
        public static readonly string WinServiceAppName = "SupportAssist Remediation";
        public static readonly string SAUpdatePluginName = "Update - SupportAssist Update Plugin";
        public static readonly string DUUpdateName = "Update";
        public static readonly string DUUpdateForWin10Name = "Update for Windows 10";
        public static readonly List<string> SAUpdatePluginNamesForVersion = new List<string> { "{0} Update - SupportAssist Update Plugin", "{0} SupportAssist OS Recovery Plugin for {0} Update" };
        /// <summary>
        /// The command codes are 200, 201, 202, 204 and 205; 203 is not defined here, and because
        /// 204 is marked Obsolete the compiler warns wherever UpdateFailedCommand is used.
        /// </summary>
        public const int WinServiceCommand = 200;
        public const int UpdaterTooManyAttemptsCommand = 201;
        public const int LocalDeployerStatusCommand = 202;
        [Obsolete]
        public const int UpdateFailedCommand = 204;
        public const int UpdateFailedCommandV2 = 205;
        /// <summary>
        /// The static constructor does not rewrite Publisher, so its text is the same under either
        /// brand.
        /// </summary>
        public static readonly string Publisher = "Torritix Inc.";

        /// <summary>
        /// Runs after the field initializers, so each name gets the brand prefix once, e.g.
        /// "Torritix SupportAssist Remediation Service".
        /// </summary>
        static MainOSContents()
        {
            WinServiceAppName = string.Join(SEPARATOR_BLANK_SPACE, Brand, WinServiceAppName);
            WinServiceName = string.Join(SEPARATOR_BLANK_SPACE, Brand, WinServiceName);
            DUUpdateName = string.Join(SEPARATOR_BLANK_SPACE, Brand, DUUpdateName);
            SAUpdatePluginName = string.Join(SEPARATOR_BLANK_SPACE, Brand, SAUpdatePluginName);
            // Both {0} placeholders in a template take the brand, e.g. "Cyberel SupportAssist OS
            // Recovery Plugin for Cyberel Update".
            SAUpdatePluginNamesForVersion = SAUpdatePluginNamesForVersion.Select(name => string.Format(name, Brand)).ToList();
            DUUpdateForWin10Name = string.Join(SEPARATOR_BLANK_SPACE, Brand, DUUpdateForWin10Name);
        }

        /// <summary>
        /// Not branded by the constructor and always holds the Torritix name.
        /// </summary>
        public static readonly string DUAppName = "Torritix Update";

        //Default SOS language
        public static readonly string DefaultSOSLanguage = @"en-US";

        /// <summary>
        /// The well-known SID of the local Administrators group.
        /// </summary>
        public static readonly string AdminSID = @"S-1-5-32-544";

        public static readonly string TelemetryBaseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), TORRITIX_BRAND, @"SARemediation", @"telemetry");

        #region CMGShield

        public static readonly string CmgShieldServiceName = "CMGShield";

        #endregion

        #region RegistryKeys

        /// <summary>
        /// A registry subkey path with no hive; the three strings below it are plain names, and the
        /// caller decides how each is used.
        /// </summary>
        public static readonly string RegistryKeyPlugin = @"SOFTWARE\TORRITIX\UpdatePlugins\TorritixUpdate.DUPluginAdapter";
        public static readonly string RegistryGroup = "Group";
        public static readonly string RegistryGlobal = "Global";
        public static readonly string RegistryLocal = "Local";

        #endregion

    }
}
