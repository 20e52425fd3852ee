/*
 * Carries the TraceBoxMessage that was double-clicked. The constructor sets it once, and it is
 * read-only afterwards.
 */
using System;

namespace LORREVEX.Framework.Controls
{
	public class TraceBoxDoubleClickEventArgs : EventArgs
	{
		private TraceBoxMessage traceLine;
		public TraceBoxMessage TraceLine
		{
			get { return traceLine; }
			private set { traceLine = value; }
		}

		public TraceBoxDoubleClickEventArgs(TraceBoxMessage traceLine)
		{
			this.TraceLine = traceLine;
		}
	}
}
