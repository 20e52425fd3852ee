namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Represents the line viewer display style.
    /// </summary>
    public enum LineViewerStyle
    {
        /// <summary>
        /// Represents no line viewer.
        /// </summary>
        None,

        /// <summary>
        /// Represents the full line kind of viewer - a rectangle is
        /// drawn over the full line of the current line.
        /// </summary>
        FullRow
    }
}
