using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Actions
{
	public abstract class AbstractLineFormatAction : AbstractEditAction
	{
		protected TextArea textArea;

		protected abstract void Convert(IDocument document, int startLine, int endLine);

		/// <summary>
		/// Converts the lines from the first to the last line the selection touches; without a
		/// selection, from the first to the last line of the document.
		/// </summary>
		public override void Execute(TextArea textArea)
		{
			this.textArea = textArea;
			IDocument document = textArea.Document;
			SelectionManager selection = textArea.SelectionManager;
			document.BeginUpdate();
			try {
				if (selection.HasSomethingSelected) {
					Convert(document, document.OffsetToPosition(selection.SelectionStart).Line, document.OffsetToPosition(selection.SelectionStart + selection.SelectionLength).Line);
				} else {
					Convert(document, 0, document.TotalNumberOfLines - 1);
				}
			} finally {
				document.EndUpdate();
			}
		}
	}
}
