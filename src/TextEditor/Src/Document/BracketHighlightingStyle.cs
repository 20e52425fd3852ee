namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Specifies how bracket highlighting should be done.
    /// </summary>
    public enum BracketHighlightingStyle
    {
        /// <summary>
        /// Don't highlight brackets.
        /// </summary>
        None,
        /// <summary>
        /// Display a box around the bracket.
        /// </summary>
        OnBracket,
        /// <summary>
        /// Highlight all text after the bracket.
        /// </summary>
        AfterBracket
    }
  
}
