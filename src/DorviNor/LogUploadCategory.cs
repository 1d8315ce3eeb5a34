namespace DorviNor
{
    /// <summary>
    /// All project can do that log upload should use this class.
    /// </summary>
    public struct LogUploadCategory
    {
        /// <summary>
        /// Helptool auto upload log category.
        /// </summary>
        public const string HELPTOOL = "HelpTool";

        /// <summary>
        /// Repair failure's log upload category.
        /// </summary>
        public const string REPAIR_FAILED = "RepairFailed";

        /// <summary>
        /// FIR failure log upload category
        /// </summary>
        public const string FIR_FAILED = "FIRFailed";

        /// <summary>
        /// Cloud restore failed log upload category.
        /// </summary>
        public const string CLOUD_RESTORE_FAILED = "ClousRestoreFailed";

        /// <summary>
        /// Manual uploading log
        /// </summary>
        public const string MANUAL_UPLOAD = "ManualUpload";

        /// <summary>
        /// Downloading/Installation fail
        /// </summary>
        public const string AGENT = "Agent";

        /// <summary>
        /// MainUI connect success upload log.
        /// </summary>
        public const string MAINUI_NETWORK_CONNECTED = "MainUI";
    }
}
