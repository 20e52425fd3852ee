namespace LORREVEX.Framework.TextEditor.Src.Document
{
	public static class TextUtilities
	{
		/// <summary>
		/// Rewrites the leading whitespace of line as tabs, followed by the spaces that do not fill
		/// a whole tab. A tab in the indent reaches the next multiple of tabIndent. The rest of the
		/// line is kept as it is.
		/// </summary>
		public static string LeadingWhiteSpaceToTabs(string line, int tabIndent)
		{
			int column = 0;
			int i = 0;
			for (; i < line.Length; ++i) {
				if (line[i] == '\t') {
					column = (column / tabIndent + 1) * tabIndent;
				} else if (line[i] == ' ') {
					++column;
				} else {
					break;
				}
			}
			return new string('\t', column / tabIndent) + new string(' ', column % tabIndent) + line.Substring(i);
		}
	}
}
