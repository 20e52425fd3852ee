/*
 * Callback that takes a key combination and returns a bool result.
 */
using System.Windows.Forms;
	
namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    public delegate bool DialogKeyProcessor(Keys keyData);
}
