using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Util;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// The script editor: a RichTextBox holding plain text, with a document over its text.
	/// </summary>
	public class TextEditorControl : RichTextBox
	{
		IDocument       document;
		TextAreaControl activeTextAreaControl;
		bool            hideMouseCursor;
		LineViewerStyle lineViewerStyle = LineViewerStyle.None;

		public TextEditorControl()
		{
			WordWrap = false;
			Font     = new Font(FontFamily.GenericMonospace, 10f);
			document = new DefaultDocument(this);
			activeTextAreaControl = new TextAreaControl(this);
		}

		public IDocument Document {
			get {
				return document;
			}
		}

		public TextAreaControl ActiveTextAreaControl {
			get {
				return activeTextAreaControl;
			}
		}

		/// <summary>
		/// Whether the Tab key and indenting write TabIndent spaces instead of a tab character.
		/// </summary>
		public bool ConvertTabsToSpaces {
			get {
				return document.TextEditorProperties.ConvertTabsToSpaces;
			}
			set {
				document.TextEditorProperties.ConvertTabsToSpaces = value;
			}
		}

		public int TabIndent {
			get {
				return document.TextEditorProperties.TabIndent;
			}
			set {
				document.TextEditorProperties.TabIndent = value;
			}
		}

		public bool IsReadOnly {
			get {
				return ReadOnly;
			}
			set {
				ReadOnly = value;
			}
		}

		/// <summary>
		/// Kept for the designer; the box shows the mouse cursor as the system does.
		/// </summary>
		public bool HideMouseCursor {
			get {
				return hideMouseCursor;
			}
			set {
				hideMouseCursor = value;
			}
		}

		/// <summary>
		/// FullRow marks the caret's line as the one in question (the script engine sets it on
		/// a compile error, None on the next move or edit). The box draws no line marker.
		/// </summary>
		public LineViewerStyle LineViewerStyle {
			get {
				return lineViewerStyle;
			}
			set {
				lineViewerStyle = value;
			}
		}

		/// <summary>
		/// Loads the file as plain text (a byte order mark chooses the encoding, else the system's
		/// default); TextChanged is raised as for any new text.
		/// </summary>
		public new void LoadFile(string path)
		{
			Text = FileReader.ReadFileContent(path, Encoding.Default);
		}

		/// <summary>
		/// Saves the text as UTF-8 with a byte order mark.
		/// </summary>
		public new void SaveFile(string path)
		{
			File.WriteAllText(path, Text, Encoding.UTF8);
		}

		/// <summary>
		/// Pastes the clipboard's plain text; the RTF that Copy and Cut put there would come back
		/// with a line break at its end under Mono.
		/// </summary>
		public new void Paste()
		{
			Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.V) && !ReadOnly) {
				Paste();
				return true;
			}
			// Tab indents at the caret instead of leaving the editor.
			if (keyData == Keys.Tab && !ReadOnly) {
				SelectedText = ConvertTabsToSpaces ? new string(' ', TabIndent) : "\t";
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
