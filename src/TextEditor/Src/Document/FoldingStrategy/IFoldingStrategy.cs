/*
 * Produces the fold markers for a document, given its file name and parse information of any type.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy
{
    public interface IFoldingStrategy
    {
        List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation);
    }
}
