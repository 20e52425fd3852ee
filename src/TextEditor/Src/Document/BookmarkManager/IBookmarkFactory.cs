/*
 * Builds the Bookmark for a document at a given TextLocation; each implementation decides which
 * Bookmark object is created.
 */
using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Gui;
using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager
{
    public interface IBookmarkFactory
    {
        Bookmark CreateBookmark(IDocument document, TextLocation location);
    }
}
