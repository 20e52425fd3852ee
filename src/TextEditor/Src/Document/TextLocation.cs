namespace LORREVEX.Framework.TextEditor.Src.Document
{
	/// <summary>
	/// A position in a document: the column first, then the line, both counted from 0.
	/// </summary>
	public struct TextLocation
	{
		int column;
		int line;

		public int Column {
			get {
				return column;
			}
		}

		public int Line {
			get {
				return line;
			}
		}

		public TextLocation(int column, int line)
		{
			this.column = column;
			this.line   = line;
		}
	}
}
