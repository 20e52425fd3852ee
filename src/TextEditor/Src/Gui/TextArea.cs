using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// The part of an editor the edit actions work on: its document and its selection.
	/// </summary>
	public class TextArea
	{
		TextEditorControl textEditorControl;
		SelectionManager  selectionManager;

		public TextArea(TextEditorControl textEditorControl)
		{
			this.textEditorControl = textEditorControl;
			selectionManager = new SelectionManager(textEditorControl);
		}

		public IDocument Document {
			get {
				return textEditorControl.Document;
			}
		}

		public SelectionManager SelectionManager {
			get {
				return selectionManager;
			}
		}
	}
}
