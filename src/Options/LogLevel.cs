using System.Xml.Serialization;

namespace LORREVEX.Framework.Options
{
    #region enums
    /// <summary>
    /// Levels rise with severity, so a comparison such as level &gt;= Warning selects Warning and
    /// every level above it.
    /// </summary>
    public enum LogLevel
    {
        ExtendedDebug = 0,
        /// <summary>
        /// Debug information for development specialists. Not normally enabled
        /// </summary>
        Debug = 1,
        Trace = 2,
        /// <summary>
        /// For application messages      
        /// </summary>
        Info = 3,
        Warning = 4,
        ErrorTrace = 5,
        CriticalWarning = 6,
        Error = 7,
        /// <summary>
        /// Errors of a user script found by the compiler.
        /// </summary>
        CompileError = 8,
    }
    #endregion enums
}
