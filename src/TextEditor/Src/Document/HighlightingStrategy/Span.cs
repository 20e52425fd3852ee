namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
	/// <summary>
	/// Only named by HighlightInfo and the highlighting interfaces.
	/// </summary>
	public class Span
	{
	}
}
