using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.Options
{
    #region enums
    /// <summary>
    /// COM clients pass these values by number: Automatic is 0, StepByStep is 1 and None is 2.
    /// Reordering the members changes what existing callers mean.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum TestMode
    {
        /// <summary>
        /// In this mode the AsySystem control is running in test mode. 
        /// The Uut and the test System did exchange messages in both 
        /// directions. AsySystem did include standard messages into the 
        /// measuring sequence.
        /// </summary>
        Automatic,
        /// <summary>
        /// In this mode the AsySystem control did not include standard 
        /// messages into the measuring sequence. The TestSystem has to done it.
        /// This messages are for instance: Start, Setup, End and Message
        /// </summary>
        StepByStep,
        /// <summary>
        /// In this mode AsySystem did no normal measurement, only 
        /// communication could be found 
        /// (observed, but not relevant in case of DCC communication)
        /// </summary>
        None
    }

    /// <summary>
    /// Values follow declaration order: Streaming 0, Cyclic 1, Normal 2, None 3. COM clients use
    /// these numbers, so keep the order. Normal is declared here but described as not supplied, so
    /// a client passing 2 gets a value without its own behaviour.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum TraceLevel
    {
        /// <summary>
        /// Streaming mode means, that no overwrite of data- history is done.
        /// History could be infinitely. It is possible to run for hours and get 
        /// the complete upcoming mail.
        /// Because run time of this process normally limited, it could be
        /// possible, that no "last message" will be sent to AsySystem. Use this 
        /// mode in normal case.
        /// </summary>
        Streaming,
        /// <summary>
        /// In this mode history of mail will be limited. Detailed information of 
        /// this mode are mail size and time limitation. They could be defined in other 
        /// configuration files (*.ini)
        /// Cyclic means in this case overwrite of history. After defined time or 
        /// number of todays mail, history will be cleared and restart will be granted.
        /// This mode may be used, if run time for commission is known or another 
        /// end message will be sent to AsySystem, if commission finishes.
        /// Normally a reset message should be sent to AsySystem, if a commission
        /// is finished.
        /// Examples for commission within this sense:
        /// - Register Calibration of normal unit
        /// - Endstop capacity calibration of normal unit
        /// - Press calibration procedure of normal unit
        /// Don not Use this mode for normal production unit however.
        /// </summary>
        Cyclic,
        /// <summary>
        /// This mode is currently not supplied.
        /// </summary>
        Normal,
        /// <summary>
        /// Trace level set to none is not recommended. Testing could be much 
        /// more time consuming, if in normal productivity process tracing is 
        /// not activated, because error analysis of effect messages are not 
        /// possible. But there information were lost, which were not measured 
        /// by AsySystem but by TestManager or Uut.
        /// </summary>
        None
    }


    /// <summary>
    /// Levels are numbered upward from Operator 0 to Developer 5. An ordering comparison such as
    /// level &gt;= Service therefore includes every higher level. Keep the numbers stable because
    /// COM clients see them.
    /// </summary>
    [ComVisibleAttribute(true)]
    public enum UserLevel
    {
        Operator = 0,
        Master = 1,
        Service = 2,
        Administrator = 3,
        LORREVEX = 4,
        Developer = 5
    }

    #endregion enums

}
