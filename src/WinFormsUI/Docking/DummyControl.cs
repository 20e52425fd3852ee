/*
 * A bare control that cannot take focus because it is not selectable.
 */
using System.Windows.Forms;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	internal class DummyControl : Control
	{
		public DummyControl()
		{
			SetStyle(ControlStyles.Selectable, false);
		}
	}
}
