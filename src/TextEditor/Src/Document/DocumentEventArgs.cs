using System;

namespace LORREVEX.Framework.TextEditor.Src.Document
{
    /// <summary>
    /// Handler signature for document events; the arguments arrive in DocumentEventArgs.
    /// </summary>
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    /// <summary>
    /// Only named by DocumentEventHandler.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
    }
}
