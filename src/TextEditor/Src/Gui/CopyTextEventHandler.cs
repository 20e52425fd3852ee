/*
 * Event signature carrying CopyTextEventArgs to copy-text subscribers.
 */
namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    public delegate void CopyTextEventHandler(object sender, CopyTextEventArgs e);
}
