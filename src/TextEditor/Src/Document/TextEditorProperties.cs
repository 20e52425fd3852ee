namespace LORREVEX.Framework.TextEditor.Src.Document
{
	/// <summary>
	/// The editor settings the document's edits follow.
	/// </summary>
	public class TextEditorProperties
	{
		int  tabIndent = 4;
		bool convertTabsToSpaces;

		/// <summary>
		/// The width of one indent level in spaces.
		/// </summary>
		public int TabIndent {
			get {
				return tabIndent;
			}
			set {
				tabIndent = value;
			}
		}

		/// <summary>
		/// Whether an indent is written as TabIndent spaces instead of a tab character.
		/// </summary>
		public bool ConvertTabsToSpaces {
			get {
				return convertTabsToSpaces;
			}
			set {
				convertTabsToSpaces = value;
			}
		}
	}
}
