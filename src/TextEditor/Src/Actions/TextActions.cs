/*
 * Implements editor text-formatting commands as small classes, each overriding one Convert method.
 * The line actions derive from AbstractLineFormatAction and get a pair of line numbers, while the
 * selection actions derive from AbstractSelectionFormatAction and get a start offset and a length.
 * Each action writes its change back through the document's Remove or Replace, and the tab and
 * space conversions size one tab by the document's TabIndent property.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LORREVEX.Framework.TextEditor.Src.Document;
using LineManager = LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Actions
{
	public class RemoveLeadingWS : AbstractLineFormatAction
	{
		protected override void Convert(IDocument document, int y1, int y2)
		{
			// Lines run from y1 up to but not including y2, and each segment is fetched again
			// after the previous line's removal, so its offset is current.
			for (int y = y1; y < y2; ++y) {
				LineManager.LineSegment seg = document.GetLineSegment(y);
				int count = 0;
				for (int offset = seg.Offset; offset < seg.Offset + seg.Length; ++offset) {
					// Counts leading whitespace characters; a line of only whitespace is emptied
					// completely.
					if (!char.IsWhiteSpace(document.GetCharAt(offset))) {
						break;
					}
					++count;
				}
				if (count > 0) {
					document.Remove(seg.Offset, count);
				}
			}
		}
	}
	
	public class RemoveTrailingWS : AbstractLineFormatAction
	{
		protected override void Convert(IDocument document, int y1, int y2)
		{
			// Walks from y2 - 1 down to y1, so a removal only shifts text below lines already
			// handled.
			for (int y = y2 - 1; y >= y1; --y) {
				LineManager.LineSegment seg = document.GetLineSegment(y);
				int count = 0;
				for (int offset = seg.Offset + seg.Length - 1; offset >= seg.Offset; --offset) {
					if (!char.IsWhiteSpace(document.GetCharAt(offset))) {
						break;
					}
					++count;
				}
				if (count > 0) {
					// Trailing run starts count characters before the line end: with Offset 10,
					// Length 8 and three trailing blanks, this removes offsets 15 to 17.
					document.Remove(seg.Offset + seg.Length - count, count);
				}
			}
		}
	}
	
	public class ToUpperCase : AbstractSelectionFormatAction
	{
		protected override void Convert(IDocument document, int startOffset, int length)
		{
			// The parameterless ToUpper and ToLower follow the current culture.
			string text = document.GetText(startOffset, length).ToUpper();
			document.Replace(startOffset, length, text);
		}
	}
	
	public class ToLowerCase : AbstractSelectionFormatAction
	{
		protected override void Convert(IDocument document, int startOffset, int length)
		{
			string text = document.GetText(startOffset, length).ToLower();
			document.Replace(startOffset, length, text);
		}
	}
	
	public class InvertCaseAction : AbstractSelectionFormatAction
	{
		protected override void Convert(IDocument document, int startOffset, int length)
		{
			StringBuilder builder = new StringBuilder(document.GetText(startOffset, length));
			for(int i = 0; i < builder.Length; ++i) {
				// A character that is not upper case goes through ToUpper, so digits and
				// punctuation come back unchanged.
				builder[i] = Char.IsUpper(builder[i]) ? Char.ToLower(builder[i]) : Char.ToUpper(builder[i]);
			}
			document.Replace(startOffset, length, builder.ToString());
		}
	}
	
	public class CapitalizeAction : AbstractSelectionFormatAction
	{
		protected override void Convert(IDocument document, int startOffset, int length)
		{
			StringBuilder builder = new StringBuilder(document.GetText(startOffset, length));
			for(int i = 0; i < builder.Length; ++i) {
				// Capitalizes the character after any non-letter, never the first one: "hello
				// world" becomes "hello World".
				if (!Char.IsLetter(builder[i]) && i < builder.Length - 1) {
					builder[i + 1] = Char.ToUpper(builder[i + 1]);
				}
			}
			document.Replace(startOffset, length, builder.ToString());
		}
	}
	
	public class ConvertTabsToSpaces: AbstractSelectionFormatAction
	{
		protected override void Convert(IDocument document, int startOffset, int length)
		{
			string text   = document.GetText(startOffset,  length);
			string spaces = new string(' ', document.TextEditorProperties.TabIndent);
			// Every tab becomes TabIndent spaces wherever it stands, without regard to its column.
			document.Replace(startOffset, length, text.Replace("\t", spaces));
		}
	}
	
	public class ConvertSpacesToTabs: AbstractSelectionFormatAction
	{
		protected override void Convert(IDocument document, int startOffset, int length)
		{
			string text    = document.GetText(startOffset,  length);
			string spaces = new string(' ', document.TextEditorProperties.TabIndent);
			// Replaces whole runs of TabIndent spaces left to right: with TabIndent 4, six spaces
			// become one tab and two spaces.
			document.Replace(startOffset, length, text.Replace(spaces, "\t"));
		}
	}
	
	public class ConvertLeadingTabsToSpaces: AbstractLineFormatAction
	{
		protected override void Convert(IDocument document, int y1, int y2)
		{
			// Runs from y2 down to y1 inclusive, so a line whose length changes never moves a line
			// still to be visited.
			for (int line = y2; line >= y1; --line) {
				LineManager.LineSegment lineSegment = document.GetLineSegment(line);
				if (lineSegment.Length > 0) {
					int length = 0;
	
					while (length < lineSegment.Length) {
						if (!Char.IsWhiteSpace(document.GetCharAt(lineSegment.Offset + length))) {
							break;
						}
						++length;
					}
					if (length > 0) {
						string whiteSpaceString = document.GetText(lineSegment.Offset, length);
						// Only the leading whitespace is rewritten; tabs later in the line stay as
						// they are.
						string replacement      = whiteSpaceString.Replace("\t", new string(' ', document.TextEditorProperties.TabIndent));
						
						document.Replace(lineSegment.Offset, length, replacement); // replace tabs with spaces in the indent
					}
				}
			}
		}
	}
	
	public class ConvertLeadingSpacesToTabs: AbstractLineFormatAction
	{
		protected override void Convert(IDocument document, int y1, int y2)
		{
			for (int line = y2; line >= y1; --line) {
				LineManager.LineSegment lineSegment = document.GetLineSegment(line);
				if (lineSegment.Length > 0) {
					// The whole line goes to LeadingWhiteSpaceToTabs, and its result replaces the
					// entire line.
					string leadingText = document.GetText(lineSegment.Offset, lineSegment.Length);
					string textAsTabs  = TextUtilities.LeadingWhiteSpaceToTabs(leadingText, document.TextEditorProperties.TabIndent);
					document.Replace(lineSegment.Offset, lineSegment.Length, textAsTabs);
				}
			}
		}
	}
	
	public class FormatBuffer : AbstractLineFormatAction
	{
		protected override void Convert(IDocument document, int startLine, int endLine)
		{
			// Indenting of the range is left entirely to the document's formatting strategy.
			document.FormattingStrategy.IndentLines(textArea, startLine, endLine);
		}
	}
}
