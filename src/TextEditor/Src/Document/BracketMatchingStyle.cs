namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Specifies how bracket matching should be done.
    /// </summary>
    public enum BracketMatchingStyle
    {
        /// <summary>
        /// Search at the end of the line.
        /// </summary>
        Before,
        /// <summary>
        /// Search at the start of the line.
        /// </summary>
        After
    }
}
