using LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy;
using LORREVEX.Framework.TextEditor.Src.Document.FormattingStrategy;
using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Document
{
	/// <summary>
	/// The text of an editor, seen as characters and as lines. Lines and columns count from 0.
	/// </summary>
	public interface IDocument
	{
		string TextContent { get; set; }

		int TotalNumberOfLines { get; }

		LineSegment GetLineSegment(int lineNumber);

		string GetText(int offset, int length);
		char GetCharAt(int offset);

		void Remove(int offset, int length);
		void Replace(int offset, int length, string text);

		/// <summary>
		/// Edits between BeginUpdate and EndUpdate reach the editor together at the end.
		/// </summary>
		void BeginUpdate();
		void EndUpdate();

		int PositionToOffset(TextLocation position);
		TextLocation OffsetToPosition(int offset);

		IHighlightingStrategy HighlightingStrategy { get; set; }
		TextEditorProperties TextEditorProperties { get; }
		IFormattingStrategy FormattingStrategy { get; }
		FoldingManager FoldingManager { get; }
	}
}
