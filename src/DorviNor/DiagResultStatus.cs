using System;

namespace DorviNor
{
    /// <summary>
    /// Enum for diagnosis's result
    /// </summary>
    public enum DiagResultStatus
    {
        /// <summary>
        /// Diagnosis's result is pass.
        /// </summary>
        Pass,

        /// <summary>
        /// Diagnosis's result is fail.
        /// </summary>
        Fail
    }
}
