using System;
using System.IO;
using Microsoft.Win32;

namespace utilities
{
    /// <summary>
    /// Build, brand and folder helpers shared by the main OS tools.
    /// </summary>
    public static class Utils
    {
        private const string BiosRegPath = @"HARDWARE\DESCRIPTION\System\BIOS";
        private const string CyberelBrand = "Cyberel";

        /// <summary>
        /// False in a Debug build, true in a Release build.
        /// </summary>
        public static bool IsReleaseBuild()
        {
#if DEBUG
            return false;
#else
            return true;
#endif
        }

        /// <summary>
        /// True when the BIOS SystemManufacturer names the Cyberel brand, case ignored; a missing
        /// key or value gives false.
        /// </summary>
        public static bool IsCyberel()
        {
            using (RegistryKey bios = Registry.LocalMachine.OpenSubKey(BiosRegPath))
            {
                string manufacturer = bios?.GetValue("SystemManufacturer") as string;
                return manufacturer != null && manufacturer.IndexOf(CyberelBrand, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        /// <summary>
        /// Log folder of the remediation tools, e.g. C:\ProgramData\Torritix\SARemediation\log.
        /// </summary>
        public static string GetDefaultSOSLogDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Torritix", @"SARemediation", @"log");
        }
    }
}
