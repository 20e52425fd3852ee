/*
 * Keeps editor text in a single immutable string and rebuilds it on every insert, remove or
 * replace. Reads clamp to the available text, and the character read treats the end offset as
 * '\0'. A static factory loads a file into a new buffer, and a small logging helper writes to the
 * console.
 */
using System;
using System.IO;
using System.Text;
using LORREVEX.Framework.TextEditor.Src.Util;

namespace LORREVEX.Framework.TextEditor.Src.Document.TextBufferStrategy {
	public class StringTextBufferStrategy : ITextBufferStrategy {
        string storedText = "";

        public int Length {
            get {
                return storedText.Length;
            }
        }

        /// <summary>
        /// A null text is ignored; an offset outside 0..Length makes string.Insert throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int offset, string text)
        {
            if (text != null) {
                storedText = storedText.Insert(offset, text);
            }
        }

        public void Remove(int offset, int length)
        {
            storedText = storedText.Remove(offset, length);
        }

        /// <summary>
        /// Removes first and then inserts at the same offset, so a null text acts as a plain
        /// removal.
        /// </summary>
        public void Replace(int offset, int length, string text)
        {
            Remove(offset, length);
            Insert(offset, text);
        }

        /// <summary>
        /// A zero length returns empty without checking the offset. A request covering everything
        /// from offset 0 returns the stored string itself. Otherwise the length is clipped to the
        /// remaining text: with 10 characters, offset 7 and length 5, this gives Substring(7, 3).
        /// </summary>
        public string GetText(int offset, int length)
        {		
            if (length == 0) {
                return "";
            }
            if (offset == 0 && length >= storedText.Length) {
                return storedText;
            }
            return storedText.Substring(offset, Math.Min(length, storedText.Length - offset));
        }

		/// <summary>
		/// Retrieves the character at offset.
		/// </summary>
		public char GetCharAt(int offset)
		{
            // Reading at exactly Length returns '\0' as an end marker instead of throwing; offsets
            // beyond that still throw.
            if (offset == Length)
                return '\0';

			return storedText[offset];
		}

        public void SetContent(string text)
        {
            storedText = text;
        }

        /// <summary>
        /// Throws FileNotFoundException when the path does not exist, and otherwise passes
        /// Encoding.Default to FileReader.ReadFileContent.
        /// </summary>
        public static ITextBufferStrategy CreateTextBufferFromFile(string fileName) {
            if (!File.Exists(fileName)) {
                throw new FileNotFoundException(fileName);
            }
            StringTextBufferStrategy textBuffer = new StringTextBufferStrategy();
            textBuffer.SetContent(FileReader.ReadFileContent(fileName, Encoding.Default));
            return textBuffer;
        }
    }
}

namespace LORREVEX.Framework.TextEditor.Src.Util {
    /// <summary>
    /// Debug messages go straight to standard output.
    /// </summary>
    internal static class LoggingService {

        public static void Debug(string text) {
            Console.WriteLine(text);
        }
    }
}
