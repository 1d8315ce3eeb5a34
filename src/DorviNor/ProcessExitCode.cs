namespace DorviNor
{
    /// <summary>
    /// A export class stores all shared exist code constance.
    /// </summary>
    public static class ProcessExitCode
    {
        #region Special exit codes
        /// <summary>
        /// Task is success : 0
        /// </summary>
        public const int SUCCESS = 0;

        /// <summary>
        /// Task is failed with unknown reason
        /// </summary>
        public const int UNKNOWN_FAIL = -1;

        /// <summary>
        /// Exit code not called yet.
        /// </summary>
        public const int NOT_CALLED = -123000;
        #endregion

        #region Section 1, run_once
        /// <summary>
        /// Creation Failed , try to make sure the process has privilege to create
        /// </summary>
        public const int CREATION_FAILED = -123001;

        /// <summary>
        /// Someone already exists, only 1 process is working meanwhile.
        /// </summary>
        public const int ONLY_ALLOW_1_PROCESS_MEANTIME = -123002;
        #endregion


        #region Section 2, parameters
        /// <summary>
        /// Environment variable donot exist
        /// </summary>
        public const int ENVVAR_NOT_EXIST = -123003;

        /// <summary>
        /// Can not find file, either srcFile or targetFile
        /// </summary>
        public const int FILE_NOT_EXIST = -123004;

        /// <summary>
        /// Would be used when get path from array, but is empty, should be actually a folder path
        /// </summary>
        public const int FOLDER_NOT_EXIST = -123005;

        /// <summary>
        /// Parameter index is wrong, negative or larger than maximum index value. 
        /// Example when you're trying to get parameters[5] with total only 2. 
        /// </summary>
        public const int INDEX_ERROR = -123006;

        /// <summary>
        /// Parameter indicates Path and Params. Path is the first one, Params is the second one. 
        /// If Path send to function is actually Params and vice versa, then this error would occur
        /// For paths, we can try to recognize. Check whether "\" in the inputted string.
        /// </summary>
        public const int PARAM_COUNT_ERROR = -123007;
        #endregion
    }

}
