using WeifenLuo.WinFormsUI.Docking;

namespace LORREVEX.Framework.Forms
{
	/// <summary>
	/// Common base of the framework's windows: the dockable cards (through the fork's DockContent)
	/// and the plain tool windows such as the zoom and cursor inputs, which are shown as ordinary
	/// forms off the DockPanel.
	/// </summary>
	public class LORREVEXForm : DockContent
	{
	}
}
