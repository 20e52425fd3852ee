using LORREVEX.Framework.TextEditor.Src.Document;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
}
