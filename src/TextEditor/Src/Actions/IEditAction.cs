/*
 * An editor action with settable key bindings, executed against a TextArea.
 */
using System.Windows.Forms;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.TextEditor.Src.Actions
{
    public interface IEditAction
    {
        Keys[] Keys { get; set; }
        void Execute(LORREVEX.Framework.TextEditor.Src.Gui.TextArea textArea);
    }
}
