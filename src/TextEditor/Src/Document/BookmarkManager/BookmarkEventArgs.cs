/*
 * Carries one Bookmark to event handlers; the constructor stores it and the read-only property
 * returns it.
 */
using System;

namespace LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager {
	public class BookmarkEventArgs: EventArgs
	{
		Bookmark bookmark;

		public Bookmark Bookmark {
			get {return bookmark;}
		}

		public BookmarkEventArgs(Bookmark bookmark)
		{
			this.bookmark = bookmark;
		}
	}
}
