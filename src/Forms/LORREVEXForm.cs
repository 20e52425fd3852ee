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
		/// <summary>
		/// Off a DockPanel the package's Hide does nothing, so a plain tool window hides as a form.
		/// </summary>
		public new void Hide()
		{
			if (DockPanel == null)
				((System.Windows.Forms.Control)this).Hide();
			else
				base.Hide();
		}
	}
}
