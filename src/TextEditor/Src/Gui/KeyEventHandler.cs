namespace LORREVEX.Framework.TextEditor.Src.Gui
{
    /// <summary>
    /// Handles a typed character; returns true if the key was handled.
    /// </summary>
    public delegate bool KeyEventHandler(char ch);
}
