using System;
using System.Windows.Forms;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
    /// <summary>
    /// Type of word for textword enum. 
    /// normal word, a space or a tab
    /// </summary>
    public enum TextWordType
    {
        /// <summary>
        /// Explicit values keep the numbers stable if members are reordered.
        /// </summary>
        Word = 0,
        Space = 1,
        Tab = 2,
    }
}
