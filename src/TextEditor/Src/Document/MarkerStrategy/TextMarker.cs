namespace LORREVEX.Framework.TextEditor.Src.Document.MarkerStrategy
{
}
