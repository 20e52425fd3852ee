using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Document.FormattingStrategy
{
	public interface IFormattingStrategy
	{
		/// <summary>
		/// Indents the lines begin to end, both included.
		/// </summary>
		void IndentLines(TextArea textArea, int begin, int end);
	}
}
