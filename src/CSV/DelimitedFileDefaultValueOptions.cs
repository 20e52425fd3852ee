using System;

namespace LORREVEX.Framework.CSV
{
    // --- Discribes what to do if field is missing
    public enum MissingFieldAction
    {
        /// <summary>
        /// ParseError is value 0 and is therefore the default for an unset field.
        /// </summary>
        ParseError,     // --- Throw parse error
        ReplaceByEmpty, // --- Return empty value 
        ReplaceByNull   // --- Return a NULL value 
    }

    // --- Describes what to do if parse error occurs
    public enum ParseErrorAction
    {
        RaiseEvent,         // --- Just raise error event
        AdvanceToNextLine,  // --- Fire the event and move on
        ThrowException      // --- Raise an exception - default bahviour
    }

    /// <summary>
    /// All equals UnquotedOnly | QuotedOnly, so test single options bitwise rather than comparing
    /// with All.
    /// </summary>
    [Flags]
    public enum ValueTrimmingOptions
    {
        None = 0x00,
        UnquotedOnly = 0x01,
        QuotedOnly = 0x02,
        All = 0x03
    }
}
