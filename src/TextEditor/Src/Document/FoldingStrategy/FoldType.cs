using System;

namespace LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy
{
    /// <summary>
    /// Unspecified is value 0, so any marker left without an explicit type takes its type from the
    /// document's outlining info.
    /// </summary>
    public enum FoldType
    {
        /// <summary>
        /// Type is parsed from outlining info in document.
        /// </summary>
        Unspecified,
        /// <summary>
        /// <seealso cref="IDocument.TypeNames"/> provides a type for this region.
        /// </summary>
        MemberBody,
        /// <summary>
        /// Text after the FoldStart tag
        /// </summary>
        Region,
        /// <summary>
        /// <seealso cref="IDocument.TypeNames"/> provides a type for this region.
        /// </summary>
        TypeBody
    }
}
