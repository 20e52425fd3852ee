using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
}
