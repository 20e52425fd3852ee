/*
 * Event signature for tooltip requests; the argument class here carries no data beyond EventArgs.
 */
using System;
using System.Windows.Forms;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    public delegate void ToolTipRequestEventHandler(object sender, ToolTipRequestEventArgs e);

    /// <summary>
    /// Only named by ToolTipRequestEventHandler.
    /// </summary>
    public class ToolTipRequestEventArgs : EventArgs
    {
    }
}
