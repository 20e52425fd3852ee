using LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy
{
}
