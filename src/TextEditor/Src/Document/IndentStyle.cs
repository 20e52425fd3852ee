namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Used to specify how text while typing should be inserted.
    /// </summary>
    public enum IndentStyle
    {
        /// <summary>
        /// No auto indenting
        /// </summary>
        None,
#pragma warning disable 1591
        Auto,
        Smart
#pragma warning restore 1591
    }
}
