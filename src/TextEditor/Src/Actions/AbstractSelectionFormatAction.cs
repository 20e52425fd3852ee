/*
 * Base for actions that rewrite a span of the document: Execute wraps one call to the subclass's
 * Convert in a BeginUpdate/EndUpdate pair and passes it a start offset and a length.
 */
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Actions
{
	public abstract class AbstractSelectionFormatAction : AbstractEditAction
	{
		protected abstract void Convert(IDocument document, int startOffset, int length);

		/// <summary>
		/// Converts the selected text; without a selection, the whole text.
		/// </summary>
		public override void Execute(TextArea textArea)
		{
			IDocument document = textArea.Document;
			SelectionManager selection = textArea.SelectionManager;
			document.BeginUpdate();
			try {
				if (selection.HasSomethingSelected) {
					Convert(document, selection.SelectionStart, selection.SelectionLength);
				} else {
					Convert(document, 0, document.TextContent.Length);
				}
			} finally {
				// EndUpdate sits in finally so the document leaves update mode even when Convert
				// throws.
				document.EndUpdate();
			}
		}
	}
}
