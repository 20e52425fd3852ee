namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    /// <summary>
    /// In this enumeration are all caret modes listed.
    /// </summary>
    public enum CaretMode
    {
        /// <summary>
        /// If the caret is in insert mode typed characters will be
        /// inserted at the caret position
        /// </summary>
        InsertMode,
        /// <summary>
        /// If the caret is in overwrite mode typed characters will
        /// overwrite the character at the caret position
        /// </summary>
        OverwriteMode
    }
}
