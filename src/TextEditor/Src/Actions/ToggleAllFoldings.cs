/*
 * Provides editor actions that set the folded state of every fold marker in the document. Each
 * action then calls NotifyFoldingsChanged so listeners see the new state.
 */
using System;
using LORREVEX.Framework.TextEditor.Src.Gui;
using LORREVEX.Framework.TextEditor.Src.Document.FoldingStrategy;

namespace LORREVEX.Framework.TextEditor.Src.Actions
{
    public class ToggleAllFoldings : AbstractEditAction
    {
		public override void Execute(TextArea textArea)
		{
			// If any marker is folded, all markers are unfolded; only when none is folded are all
			// folded. With no markers, nothing changes.
			bool folded = true;
			foreach (FoldMarker marker in textArea.Document.FoldingManager.FoldMarker)
			{
				if (marker.IsFolded)
				{
					folded = false;
					break;
				}
			}
			foreach (FoldMarker marker in textArea.Document.FoldingManager.FoldMarker)
			{
				marker.IsFolded = folded;
			}
			textArea.Document.FoldingManager.NotifyFoldingsChanged(EventArgs.Empty);
		}
    }
	public class ShowDefinitionsOnly : AbstractEditAction
	{
		public override void Execute(TextArea textArea)
		{
			foreach (FoldMarker marker in textArea.Document.FoldingManager.FoldMarker)
			{
				// Member bodies and regions are folded and every other marker is unfolded.
				marker.IsFolded = (marker.FoldType == FoldType.MemberBody || marker.FoldType == FoldType.Region);
			}
			textArea.Document.FoldingManager.NotifyFoldingsChanged(EventArgs.Empty);
		}
    }
}
