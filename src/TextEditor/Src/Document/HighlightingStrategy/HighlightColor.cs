using LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.SyntaxModes;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
}
