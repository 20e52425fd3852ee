namespace LORREVEX.Framework.TextEditor.Src.Document.TextBufferStrategy
{
	/// <summary>
	/// Holds the characters of a document; offsets count from 0.
	/// </summary>
	public interface ITextBufferStrategy
	{
		int Length { get; }

		void Insert(int offset, string text);
		void Remove(int offset, int length);
		void Replace(int offset, int length, string text);

		string GetText(int offset, int length);
		char GetCharAt(int offset);

		/// <summary>
		/// Replaces the whole content with text.
		/// </summary>
		void SetContent(string text);
	}
}
