/*
 * Win32 helpers: find the managed control under a screen point, and pack high into the upper 16
 * bits.
 */
using System.Windows.Forms;
using System.Drawing;
using LORREVEX.Framework.WinFormsUI.Docking.Win32;

namespace LORREVEX.Framework.WinFormsUI.Docking.Helpers
{
	static class Win32Helper
	{
		public static Control ControlAtPoint(Point pt)
		{
			// Returns null when the window at that point maps to no control in this process.
			return Control.FromChildHandle(NativeMethods.WindowFromPoint(pt));
		}

		public static uint MakeLong(int low, int high)
		{
			return (uint)((high << 16) + low);
		}
	}
}
