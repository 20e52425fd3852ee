namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
	public static class HighlightingStrategyFactory
	{
		/// <summary>
		/// Returns the strategy for the language name, e.g. "C#".
		/// </summary>
		public static IHighlightingStrategy CreateHighlightingStrategy(string name)
		{
			return new DefaultHighlightingStrategy(name);
		}
	}
}
