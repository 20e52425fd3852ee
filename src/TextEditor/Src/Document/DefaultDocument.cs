using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy;
using LORREVEX.Framework.TextEditor.Src.Document.FormattingStrategy;
using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;
using LORREVEX.Framework.TextEditor.Src.Document.TextBufferStrategy;

namespace LORREVEX.Framework.TextEditor.Src.Document
{
	/// <summary>
	/// The document of a text box. It reads the box's current text, splits it into lines at LF,
	/// CRLF and CR as the C# compiler counts them, and writes every edit back into the box.
	/// </summary>
	public class DefaultDocument : IDocument
	{
		TextBoxBase           textBox;
		ITextBufferStrategy   textBuffer           = new StringTextBufferStrategy();
		List<LineSegment>     lines;
		IHighlightingStrategy highlightingStrategy;
		TextEditorProperties  textEditorProperties = new TextEditorProperties();
		IFormattingStrategy   formattingStrategy   = new DefaultFormattingStrategy();
		FoldingManager        foldingManager       = new FoldingManager();
		int                   updateLevel;
		bool                  changed;

		public DefaultDocument(TextBoxBase textBox)
		{
			this.textBox = textBox;
			// Any change of the box's text, typed or set, makes the next call read it again.
			textBox.TextChanged += delegate { lines = null; };
		}

		#region Read
		/// <summary>
		/// Takes the box's text into the buffer, once after each change of the box.
		/// </summary>
		void Read()
		{
			if (lines == null) {
				textBuffer.SetContent(textBox.Text);
				Split();
			}
		}
		#endregion

		#region Split
		/// <summary>
		/// Splits the buffer into lines at LF, CRLF and CR.
		/// </summary>
		void Split()
		{
			string text = textBuffer.GetText(0, textBuffer.Length);
			lines = new List<LineSegment>();
			int start = 0;
			for (int i = 0; i < text.Length; ++i) {
				if (text[i] == '\r' || text[i] == '\n') {
					lines.Add(new LineSegment(start, i - start));
					if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n') {
						++i;
					}
					start = i + 1;
				}
			}
			lines.Add(new LineSegment(start, text.Length - start));
		}
		#endregion

		public string TextContent {
			get {
				Read();
				return textBuffer.GetText(0, textBuffer.Length);
			}
			set {
				textBox.Text = value;
			}
		}

		public int TotalNumberOfLines {
			get {
				Read();
				return lines.Count;
			}
		}

		public LineSegment GetLineSegment(int lineNumber)
		{
			Read();
			return lines[lineNumber];
		}

		public string GetText(int offset, int length)
		{
			Read();
			return textBuffer.GetText(offset, length);
		}

		public char GetCharAt(int offset)
		{
			Read();
			return textBuffer.GetCharAt(offset);
		}

		public void Remove(int offset, int length)
		{
			Replace(offset, length, string.Empty);
		}

		/// <summary>
		/// Replaces the text and writes it into the box, at once or, between BeginUpdate and
		/// EndUpdate, all edits together at the end.
		/// </summary>
		public void Replace(int offset, int length, string text)
		{
			Read();
			textBuffer.Replace(offset, length, text);
			Split();
			changed = true;
			if (updateLevel == 0) {
				EndUpdate();
			}
		}

		public void BeginUpdate()
		{
			++updateLevel;
		}

		/// <summary>
		/// Ends one BeginUpdate; after the last one the edits are written into the box, whose
		/// selection keeps its offsets, cut back to the new text.
		/// </summary>
		public void EndUpdate()
		{
			if (updateLevel > 0) {
				--updateLevel;
			}
			if (updateLevel > 0 || !changed) {
				return;
			}
			changed = false;
			string content = textBuffer.GetText(0, textBuffer.Length);
			int selectionStart  = textBox.SelectionStart;
			int selectionLength = textBox.SelectedText.Length;
			textBox.Text = content;
			selectionStart = Math.Min(selectionStart, content.Length);
			textBox.Select(selectionStart, Math.Min(selectionLength, content.Length - selectionStart));
		}

		public int PositionToOffset(TextLocation position)
		{
			return GetLineSegment(position.Line).Offset + position.Column;
		}

		public TextLocation OffsetToPosition(int offset)
		{
			Read();
			int low  = 0;
			int high = lines.Count - 1;
			// The last line that starts at or before offset.
			while (low < high) {
				int middle = (low + high + 1) / 2;
				if (lines[middle].Offset <= offset) {
					low = middle;
				} else {
					high = middle - 1;
				}
			}
			return new TextLocation(offset - lines[low].Offset, low);
		}

		public IHighlightingStrategy HighlightingStrategy {
			get {
				return highlightingStrategy;
			}
			set {
				highlightingStrategy = value;
			}
		}

		public TextEditorProperties TextEditorProperties {
			get {
				return textEditorProperties;
			}
		}

		public IFormattingStrategy FormattingStrategy {
			get {
				return formattingStrategy;
			}
		}

		public FoldingManager FoldingManager {
			get {
				return foldingManager;
			}
		}
	}
}
