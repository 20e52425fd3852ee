using System;
using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// The selection of an editor, read from and set in its text box.
	/// </summary>
	public class SelectionManager
	{
		TextEditorControl textEditorControl;

		public SelectionManager(TextEditorControl textEditorControl)
		{
			this.textEditorControl = textEditorControl;
		}

		public bool HasSomethingSelected {
			get {
				return SelectionLength > 0;
			}
		}

		/// <summary>
		/// The offset of the first selected character.
		/// </summary>
		public int SelectionStart {
			get {
				return textEditorControl.SelectionStart;
			}
		}

		/// <summary>
		/// The number of selected characters, counted in the text (Mono's SelectionLength counts
		/// a line break as two).
		/// </summary>
		public int SelectionLength {
			get {
				return textEditorControl.SelectedText.Length;
			}
		}

		/// <summary>
		/// Selects the text between the two positions, in either order.
		/// </summary>
		public void SetSelection(TextLocation startPosition, TextLocation endPosition)
		{
			int start = textEditorControl.Document.PositionToOffset(startPosition);
			int end   = textEditorControl.Document.PositionToOffset(endPosition);
			textEditorControl.Select(Math.Min(start, end), Math.Abs(end - start));
		}
	}
}
