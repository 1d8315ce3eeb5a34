/*
 * Holds the relative paths, file names, folder names and fixed values that the SOS side uses for
 * help pages, license texts, logs and data folders. Most paths are relative and get their root
 * from the caller. Several contain a {0} slot for a language folder, which string.Format fills.
 * The static constructor picks the supported language list by build type when the type is first
 * used.
 */
using System;

namespace DorviNor
{
    public static class SOSContents
    {
        public static readonly string HelpZipPath = @"apps\docs\soshelp.zip";
        public static readonly string HelpZipExtractPath = @"torritix\docs\Help\";
        /// <summary>
        /// {0} takes a language folder name; with en the page path becomes apps\docs\Help\en\
        /// followed by the html file name.
        /// </summary>
        public static readonly string HelpPageExtractPath = @"torritix\docs\Help\{0}\DellSupportAssistRemediationHelp.html";
        public static readonly string HelpPagePath = @"apps\docs\Help\{0}\DellSupportAssistRemediationHelp.html";
        /// <summary>
        /// Unlike the relative entries around it, this is an absolute path built from the common
        /// application data folder.
        /// </summary>
        public static readonly string LicenseArgeementsRelativeDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TORRITIX\docs\LicenseAgreements");

        public static readonly string TorritixEulaDir = "Torritix";
        public static readonly string TorritixEulaRtfFileName = "Consolidated_EULA.rtf";

        public static readonly string MsEulaDir = "Microsoft";
        public static readonly string MsWinNextEulaDir = "MicrosoftWinNext";

        public static readonly string EulaZipPath = @"apps\docs\soseula.zip";
        public static readonly string EulaZipExtractPath = @"torritix\docs\LicenseAgreements\";
        /// <summary>
        /// Path.Combine keeps {0} as its own segment, giving EulaZipExtractPath, TorritixEulaDir,
        /// {0} and the RTF file name in turn, ready for string.Format with a language.
        /// </summary>
        public static readonly string EulaExtractPath = System.IO.Path.Combine(EulaZipExtractPath, TorritixEulaDir, "{0}", TorritixEulaRtfFileName);
        public static readonly string EulaPath = System.IO.Path.Combine("apps", "docs", TorritixEulaDir, "{0}", TorritixEulaRtfFileName);
        public static readonly string MsEulaRtfFileName = "license.rtf";

        /// <summary>
        /// A bare language code, while SupportLanguage mixes bare codes with region forms such as
        /// pt-BR and zh-CN.
        /// </summary>
        public static readonly string DefaultSOSMainLanguage = @"en";

        public static readonly string WinReBootLog = @"Logs\StartUpApp.DAT";
        /// <summary>
        /// Has the same file name as MainOSContents.DDRERestoreFailedOEMLog, but relative, without
        /// that fixed C: root.
        /// </summary>
        public static readonly string DDRERestoreFailedLog = @"Logs\DDRE_RESULT.INI";
        public static readonly string SOS_last_Event = @"Logs\Last_Posted.xml";
        public static readonly string OS_Boot_Failure = "OS_BOOT_FAILURE";
        public static readonly string SOSLocalUserName = "www";
        public static readonly string SOSLocalAccountGUID = "ZXgxMjM=";

        public const string Usbkey_Zip_Filename = "usbkey.zip";
        #region Folder Name
        public const string AppDir = "apps";
        public const string DataDir = "data";
        public const string LogDir = "logs";
        public const string SourceDir = "sources";
        public const string TelemetryDir = "telemetry";
        public const string PicturesDir = "pictures";
        public const string ScreenShotsDirName = "screenshots";
        public const string UpdateDownloadPrefixDir = "selfupdate";


        #endregion

        /// <summary>
        /// Assigned only by the static constructor, by reference to one of the two arrays below, so
        /// writing to its elements changes that private array.
        /// </summary>
        public static string[] SupportLanguage;

        /// <summary>
        /// Both arrays hold the same 31 codes and differ only in the order of zh-HK and zh-MO, so
        /// code that walks SupportLanguage sees that order change with the build type.
        /// </summary>
        private static string[] SupportLanguageRelease = new string[]
        {
            "ar", "cs", "da", "de", "el", "en", "es", "fi", "fr", "he", "hu",
            "it", "ja", "ko", "nl", "nb", "pl", "pt-BR", "pt-PT", "ro",
            "ru", "sk", "sl", "sv", "tr", "uk", "zh-CN", "zh-TW", "zh-HK", "zh-MO", "zh-SG"
        };

        private static string[] SupportLanguageNonRelease = new string[]
        {
            "ar", "cs", "da", "de", "el", "en", "es", "fi", "fr", "he", "hu",
            "it", "ja", "ko", "nl", "nb", "pl", "pt-BR", "pt-PT", "ro",
            "ru", "sk", "sl", "sv", "tr", "uk", "zh-CN", "zh-TW", "zh-MO", "zh-HK", "zh-SG"
        };

        public const string UNATTEND = "unattend.xml";
        public const string PARTIONLAYOUT = "partition_schema_manifest.xml";
        public const string PARTIONLAYOUT_DESC = "partionlayout";

        public const string USMT_TOOL_SRC_PATH = @"osri\audit\usmt_tool.zip";

        public const string PrinterDriverForUsmt = "backup.printerExport";
        /// <summary>
        /// Uses the same file name as PrinterDriverForUsmt, but sits directly in the SARemediation
        /// data folder rather than the usmt subfolder that MainOSContents.PrinterDriverPath uses.
        /// </summary>
        public static readonly string PrinterDriverPathForUsmt = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Torritix", @"SARemediation", PrinterDriverForUsmt);

        public static readonly string HomeTitleColor = "#1DADEF"; //blue
        public static readonly string HomeTitleRepairColor = "#EC6425"; //orange

        public const string RestResponseOK = "200";
        public const string LOG_UPLOADER_RELATED_FOLDER_NAME = "LogUploaderRelated";
        // used for auto capture service operation.
        public const int AUTO_LOG_CAPTURE_RETRY_TIMES = 2;

        static SOSContents()
        {
            if (utilities.Utils.IsReleaseBuild())
            {
                SupportLanguage = SupportLanguageRelease;
            }
            else
            {
                SupportLanguage = SupportLanguageNonRelease;
            }
        }
    }
}
