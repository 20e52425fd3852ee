using System;

namespace LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy
{
	/// <summary>
	/// It's keeps info about alre span in the buffer
	/// </summary>
	public class HighlightInfo
	{
		public Span CurSpan = null;
		/// <summary>
		/// Determines if alre blockspan is found but not ended (need more data in the buffer for an end)
		/// </summary>
		public bool BlockSpanOn = false;
		/// <summary>
		/// Something alre, weather blockspan ends or regular span it's determines in this property
		/// </summary>
		public bool Span = false;


		/// <summary>
		/// The parameters run span, then blockSpanOn, which is not the order the fields are
		/// declared in. Both are bools, so swapped arguments still compile.
		/// </summary>
		public HighlightInfo(Span curSpan, bool span, bool blockSpanOn)
		{
			CurSpan = curSpan;
			Span = span;
			BlockSpanOn = blockSpanOn;
		}
	}
}
