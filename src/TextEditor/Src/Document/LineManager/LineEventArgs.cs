using System;

namespace LORREVEX.Framework.TextEditor.Src.Document.LineManager
{
	/// <summary>
	/// This class represent a event that has do to something
	/// with a line.
	/// </summary>
	public class LineEventArgs : EventArgs
	{
		IDocument     document;
		LineSegment   lineSegment;

		public IDocument Document {
			get {
				return document;
			}
		}
		
		public LineSegment LineSegment {
			get {
				return lineSegment;
			}
		}
		
		/// <summary>
		/// Both references are kept as given and never copied. Handlers see the caller's document
		/// and the caller's segment object.
		/// </summary>
		public LineEventArgs(IDocument document, LineSegment lineSegment)
		{
			this.document       = document;
			this.lineSegment    = lineSegment;
		}
		
		/// <summary>
		/// Each field is formatted through its own ToString(), so what this text contains depends
		/// on IDocument and LineSegment.
		/// </summary>
		public override string ToString()
		{
			return string.Format("[LineEventArgs Document={0} LineSegment={1}]", document, lineSegment);
		}
	}
}
