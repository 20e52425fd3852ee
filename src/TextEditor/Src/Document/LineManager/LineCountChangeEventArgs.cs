using System;

namespace LORREVEX.Framework.TextEditor.Src.Document.LineManager
{
	/// <summary>
	/// This class denotes all events that do something with the whole
	/// TextLineStrategie.
	/// </summary>
	public class LineCountChangeEventArgs : EventArgs
	{
		/// <summary>
		/// Document, LineStart and LinesMoved are stored exactly as given. Nothing here checks the
		/// range or the sign.
		/// </summary>
		IDocument document;
		int start;
		int moved;

		public IDocument Document {
			get {
				return document;
			}
		}
		
		public int LineStart {
			get {
				return start;
			}
		}
		
		public int LinesMoved {
			get {
				return moved;
			}
		}
		
		/// <summary>
		/// No validation happens here. A null document or a negative line count is passed through
		/// to handlers as is.
		/// </summary>
		public LineCountChangeEventArgs(IDocument document, int lineStart, int linesMoved)
		{
			this.document = document;
			this.start    = lineStart;
			this.moved    = linesMoved;
		}
	}
}
