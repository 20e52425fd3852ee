namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Describes the behaviour of the document selection at multiple selections.
    /// </summary>
    public enum DocumentSelectionMode
    {
        /// <summary>
        /// Replace (normal behaviour)
        /// </summary>
        Normal,
        
        /// <summary>
        /// Add a new segment to the selection (normal+ctrl behaviour)
        /// </summary>
        Additive
    }
}
