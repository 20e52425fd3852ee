using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Util
{
	public static class TextUtility
	{
		/// <summary>
		/// Whether the length characters at offset are exactly word.
		/// </summary>
		public static bool RegionMatches(IDocument document, int offset, int length, string word)
		{
			return RegionMatches(document, true, offset, length, word);
		}

		/// <summary>
		/// Whether the length characters at offset are word; without casesensitive, letters are
		/// compared in upper case.
		/// </summary>
		public static bool RegionMatches(IDocument document, bool casesensitive, int offset, int length, string word)
		{
			if (length != word.Length) {
				return false;
			}
			for (int i = 0; i < length; ++i) {
				char c = document.GetCharAt(offset + i);
				if (casesensitive ? c != word[i] : char.ToUpper(c) != char.ToUpper(word[i])) {
					return false;
				}
			}
			return true;
		}
	}
}
