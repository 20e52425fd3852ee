/*
 * Imports user32's WindowFromPoint, giving the window handle under a screen point.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.WinFormsUI.Docking.Win32
{
	internal static class NativeMethods
	{
		[DllImport("user32.dll")]
		public static extern IntPtr WindowFromPoint(Point point);
	}
}
