using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Gui
{
	/// <summary>
	/// Only named by the margin events; this editor draws no margins.
	/// </summary>
	public abstract class AbstractMargin
	{
	}
}
