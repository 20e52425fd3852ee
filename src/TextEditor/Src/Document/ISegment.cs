/*
 * A document range given by start offset and length, both settable.
 */
namespace LORREVEX.Framework.TextEditor.Src.Document
{
    public interface ISegment
    {
        int Offset { get; set; }
        int Length { get; set; }
    }
}
