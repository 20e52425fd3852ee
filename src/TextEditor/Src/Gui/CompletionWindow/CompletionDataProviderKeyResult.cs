namespace LORREVEX.Framework.TextEditor.Src.Gui.CompletionWindow
{
    /// <summary>
    /// NormalKey is value 0 and the default. BeforeStartKey shifts both offsets so the completion
    /// region still covers the expression.
    /// </summary>
    public enum CompletionDataProviderKeyResult
    {
        /// <summary>
        /// Normal key, used to choose an entry from the completion list
        /// </summary>
        NormalKey,
        /// <summary>
        /// This key triggers insertion of the completed expression
        /// </summary>
        InsertionKey,
        /// <summary>
        /// Increment both start and end offset of completion region when inserting this
        /// key. Can be used to insert whitespace (or other characters) in front of the expression
        /// while the completion window is open.
        /// </summary>
        BeforeStartKey
    }
}
