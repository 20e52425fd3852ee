namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Specifies in which direction an anchor should move when text is inserted at its location.
    /// </summary>
    public enum AnchorMovementType
    {
        /// <summary>
        /// Behaves like a start marker - the anchor stays in its place when text
        /// is inserted at its position.
        /// </summary>
        BeforeInsertion,
        
        /// <summary>
        /// Behaves like an end marker - when text is inserted at the anchor position,
        /// it will be moved to the end of the inserted text.
        /// </summary>
        AfterInsertion
    }
}
