/*
 * Base for editor actions: stores the bound key array and leaves running on a TextArea to
 * subclasses.
 */
using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Actions
{
	public abstract class AbstractEditAction : IEditAction
	{
		Keys[] keys = null;

		public Keys[] Keys {
			get {
				return keys;
			}
			set {
				keys = value;
			}
		}

		public abstract void Execute(TextArea textArea);
	}
}
