/*
 * How a text marker is drawn: hidden, solid block, underline or wavy line.
 */
namespace LORREVEX.Framework.TextEditor.Src.Document.MarkerStrategy
{
    public enum TextMarkerType
    {
        Invisible,
        SolidBlock,
        Underlined,
        WaveLine
    }
}
