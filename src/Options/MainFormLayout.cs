/*
 * Holds the main window's position, size, window state, dock content string and menu visibility as
 * plain get/set properties, with starting values set in the constructor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LORREVEX.Framework.Options
{
	public class MainFormLayout
	{
		/// <summary>
		/// Defaults are 800x600 at (50,50), with the menu shown and DockContent empty rather than
		/// null. WindowState keeps its zero default, Normal.
		/// </summary>
		public MainFormLayout()
		{
			DockContent = string.Empty;
			Size = new Size(800,600);
			Location = new Point(50,50);
			ShowMainMenu = true;
		}
		
		private Point location;
		public Point Location
		{
			get { return location; }
			set { location = value; }
		}

		private Size size;
		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		private FormWindowState windowState;
		public FormWindowState WindowState
		{
			get { return windowState; }
			set { windowState = value; }
		}

		private string dockContent;
		public string DockContent
		{
			get { return dockContent; }
			set { dockContent = value; }
		}

		private bool showMainMenu;
		public bool ShowMainMenu
		{
			get { return showMainMenu; }
			set { showMainMenu = value; }
		}
	}
}
