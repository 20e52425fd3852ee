using System;
using System.Text;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Document.FormattingStrategy
{
	public class DefaultFormattingStrategy : IFormattingStrategy
	{
		/// <summary>
		/// Gives each line one indent per brace still open before it; a line that starts with '}'
		/// goes one level back. Braces in strings and comments count as well. Empty lines become
		/// empty, and an indent is TabIndent spaces or, without ConvertTabsToSpaces, a tab.
		/// </summary>
		public void IndentLines(TextArea textArea, int begin, int end)
		{
			IDocument document = textArea.Document;
			TextEditorProperties properties = document.TextEditorProperties;
			string indent = properties.ConvertTabsToSpaces ? new string(' ', properties.TabIndent) : "\t";
			int depth = Depth(document.GetText(0, document.GetLineSegment(begin).Offset));
			for (int line = begin; line <= end; ++line) {
				LineSegment segment = document.GetLineSegment(line);
				string text = document.GetText(segment.Offset, segment.Length);
				string body = text.TrimStart();
				int level = body.StartsWith("}") ? depth - 1 : depth;
				string indented = body.Length == 0 ? body : new StringBuilder().Insert(0, indent, Math.Max(0, level)).Append(body).ToString();
				if (indented != text) {
					document.Replace(segment.Offset, segment.Length, indented);
				}
				depth += Depth(body);
			}
		}

		static int Depth(string text)
		{
			int depth = 0;
			foreach (char c in text) {
				if (c == '{') {
					++depth;
				} else if (c == '}') {
					--depth;
				}
			}
			return depth;
		}
	}
}
