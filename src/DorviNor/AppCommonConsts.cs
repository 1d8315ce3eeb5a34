namespace DorviNor
{
    /// <summary>
    /// TechHub 2.0 Common constants.
    /// </summary>
    public struct AppCommonConsts
    {
        #region File Extension

        /// <summary>
        /// exe file extension---.exe
        /// </summary>
        public const string EXTENSION_EXE = ".exe";

        /// <summary>
        /// msi file extension ---.msi
        /// </summary>
        public const string EXTENSION_MSI = ".msi";

        /// <summary>
        /// zip file extension, all FIR zip would have this extension.
        /// </summary>
        public const string EXTENSION_ZIP = ".zip";

        /// <summary>
        /// msp file extension, all FIR patch would have this extension.
        /// </summary>
        public const string EXTENSION_MSP = ".msp";

        #endregion

    }
}
