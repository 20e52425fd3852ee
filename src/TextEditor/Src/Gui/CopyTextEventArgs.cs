using System;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// Only named by CopyTextEventHandler.
	/// </summary>
	public class CopyTextEventArgs : EventArgs
	{
	}
}
