using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
	/// <summary>
	/// Only named by the highlighting interfaces.
	/// </summary>
	public class HighlightRuleSet
	{
	}
}
