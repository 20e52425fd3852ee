namespace LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager
{
	/// <summary>
	/// Only named by the bookmark events and factory; this editor keeps no bookmarks.
	/// </summary>
	public class Bookmark
	{
	}
}
