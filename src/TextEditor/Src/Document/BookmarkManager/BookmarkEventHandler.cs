/*
 * Event signature carrying BookmarkEventArgs to bookmark subscribers.
 */
namespace LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager
{
    public delegate void BookmarkEventHandler(object sender, BookmarkEventArgs e);
}
