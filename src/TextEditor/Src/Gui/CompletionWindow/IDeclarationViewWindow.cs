/*
 * A window with a settable description that can be shown or closed.
 */
namespace LORREVEX.Framework.TextEditor.Src.Gui.CompletionWindow
{
    public interface IDeclarationViewWindow
    {
        string Description { get; set; }
        void ShowDeclarationViewWindow();
        void CloseDeclarationViewWindow();
    }
}
