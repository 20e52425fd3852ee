/*
 * Mouse and paint callbacks for a margin: mouse events get the position and buttons, and paint
 * events get a Graphics and target rectangle.
 */
using System.Windows.Forms;
using System.Drawing;
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    public delegate void MarginMouseEventHandler(AbstractMargin sender, Point mousepos, MouseButtons mouseButtons);
    public delegate void MarginPaintEventHandler(AbstractMargin sender, Graphics g, Rectangle rect);
}
