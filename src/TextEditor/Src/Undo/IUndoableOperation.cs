namespace LORREVEX.Framework.TextEditor.Src.Undo
{
    /// <summary>
    /// Undo and Redo must reverse each other exactly so that repeated cycles leave the document
    /// consistent.
    /// </summary>
    public interface IUndoableOperation
    {
        // Undoes this operation on the document.
        void Undo();
        
        // Redoes this operations on the document.
        void Redo();
    }
}
