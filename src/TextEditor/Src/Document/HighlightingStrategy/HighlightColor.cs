using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
	/// <summary>
	/// Only named by the highlighting interfaces; this editor draws no colours.
	/// </summary>
	public class HighlightColor
	{
	}
}
