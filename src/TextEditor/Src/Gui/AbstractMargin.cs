using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
}
