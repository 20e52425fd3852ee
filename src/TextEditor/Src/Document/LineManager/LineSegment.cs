namespace LORREVEX.Framework.TextEditor.Src.Document.LineManager
{
	/// <summary>
	/// One line of a document: where it starts and how long it is, without its line break.
	/// </summary>
	public class LineSegment : ISegment
	{
		int offset;
		int length;

		public int Offset {
			get {
				return offset;
			}
			set {
				offset = value;
			}
		}

		public int Length {
			get {
				return length;
			}
			set {
				length = value;
			}
		}

		public LineSegment(int offset, int length)
		{
			this.offset = offset;
			this.length = length;
		}
	}
}
