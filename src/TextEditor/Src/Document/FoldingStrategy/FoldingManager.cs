using System;
using System.Collections.Generic;

namespace LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy
{
	/// <summary>
	/// Holds the fold markers of a document.
	/// </summary>
	public class FoldingManager
	{
		List<FoldMarker> foldMarker = new List<FoldMarker>();

		public List<FoldMarker> FoldMarker {
			get {
				return foldMarker;
			}
		}

		/// <summary>
		/// Raised by NotifyFoldingsChanged after markers were folded or unfolded.
		/// </summary>
		public event EventHandler FoldingsChanged;

		public void NotifyFoldingsChanged(EventArgs e)
		{
			if (FoldingsChanged != null) {
				FoldingsChanged(this, e);
			}
		}
	}
}
