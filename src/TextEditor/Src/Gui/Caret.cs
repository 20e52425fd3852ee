using System;
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// The caret of an editor: the end of its text box's selection.
	/// </summary>
	public class Caret
	{
		TextEditorControl textEditorControl;

		/// <summary>
		/// Raised at once whenever the text box's caret or selection moves.
		/// </summary>
		public event EventHandler PositionChanged;

		public Caret(TextEditorControl textEditorControl)
		{
			this.textEditorControl = textEditorControl;
			textEditorControl.SelectionChanged += delegate(object sender, EventArgs e) {
				if (PositionChanged != null) {
					PositionChanged(this, e);
				}
			};
		}

		TextLocation Position {
			get {
				return textEditorControl.Document.OffsetToPosition(textEditorControl.SelectionStart + textEditorControl.SelectedText.Length);
			}
		}

		public int Line {
			get {
				return Position.Line;
			}
			set {
				MoveTo(value, Column, false);
			}
		}

		public int Column {
			get {
				return Position.Column;
			}
			set {
				MoveTo(Line, value, false);
			}
		}

		/// <summary>
		/// Puts the caret at line and column, kept inside the text, and scrolls it into view. With
		/// extendSelection the selection reaches from its start to there; else nothing is selected.
		/// </summary>
		internal void MoveTo(int line, int column, bool extendSelection)
		{
			IDocument document = textEditorControl.Document;
			LineSegment segment = document.GetLineSegment(Math.Max(0, Math.Min(line, document.TotalNumberOfLines - 1)));
			int offset = segment.Offset + Math.Max(0, Math.Min(column, segment.Length));
			int anchor = extendSelection ? textEditorControl.SelectionStart : offset;
			textEditorControl.Select(Math.Min(anchor, offset), Math.Abs(offset - anchor));
			textEditorControl.ScrollToCaret();
		}
	}
}
