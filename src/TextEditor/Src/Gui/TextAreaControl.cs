using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// The view of an editor's text: document, caret and selection.
	/// </summary>
	public class TextAreaControl
	{
		TextArea textArea;
		Caret    caret;

		public TextAreaControl(TextEditorControl textEditorControl)
		{
			textArea = new TextArea(textEditorControl);
			caret    = new Caret(textEditorControl);
		}

		public TextArea TextArea {
			get {
				return textArea;
			}
		}

		public IDocument Document {
			get {
				return textArea.Document;
			}
		}

		public Caret Caret {
			get {
				return caret;
			}
		}

		public SelectionManager SelectionManager {
			get {
				return textArea.SelectionManager;
			}
		}

		/// <summary>
		/// Puts the caret at the start of line and scrolls it into view.
		/// </summary>
		public void JumpTo(int line)
		{
			JumpTo(line, 0, false);
		}

		public void JumpTo(int line, int column, bool extendSelection)
		{
			caret.MoveTo(line, column, extendSelection);
		}
	}
}
