/*
 * A document segment that can be folded. Offset and length stay settable so the range can move,
 * while the fold type is fixed at construction.
 */
using LORREVEX.Framework.TextEditor.Src.Document.BookmarkManager;

namespace LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy
{
	/// <summary>
	/// A part of the document that can be folded away.
	/// </summary>
	public class FoldMarker : ISegment
	{
		int      offset;
		int      length;
		FoldType foldType;
		bool     isFolded;

		public int Offset {
			get {
				return offset;
			}
			set {
				offset = value;
			}
		}

		public int Length {
			get {
				return length;
			}
			set {
				length = value;
			}
		}

		public FoldType FoldType {
			get {
				return foldType;
			}
		}

		public bool IsFolded {
			get {
				return isFolded;
			}
			set {
				isFolded = value;
			}
		}

		/// <summary>
		/// isFolded is not set here, so every new marker starts unfolded; offset and length are
		/// stored without any range check.
		/// </summary>
		public FoldMarker(int offset, int length, FoldType foldType)
		{
			this.offset   = offset;
			this.length   = length;
			this.foldType = foldType;
		}
	}
}
