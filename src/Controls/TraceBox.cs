using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LORREVEX.Framework.Controls
{
	/// <summary>
	/// A one-column TraceView for plain text lines. A double-click hands the line's
	/// TraceBoxMessage, with its Tag, to TraceDoubleClick.
	/// </summary>
	public class TraceBox : UserControl
	{
		private readonly TraceView traceView;

		public delegate void TraceBoxDoubleClickEventHandler(object sender, TraceBoxDoubleClickEventArgs e);

		public event TraceBoxDoubleClickEventHandler TraceDoubleClick;

		public TraceBox()
		{
			traceView = new TraceView { Dock = DockStyle.Fill };
			traceView.SetColumns(new[] { "Text" }, new[] { 1000 });
			traceView.TraceViewDoubleClick += TraceViewDoubleClick;
			Controls.Add(traceView);
		}

		public int MaxLogLines
		{
			get { return traceView.MaxLogLines; }
			set { traceView.MaxLogLines = value; }
		}

		public Color TraceBackColor
		{
			get { return traceView.TraceBackColor; }
			set { traceView.TraceBackColor = value; }
		}

		/// <summary>
		/// Adds a TraceBoxMessage, or any other object as a line of its text.
		/// </summary>
		public void AddLogLine(object message)
		{
			TraceBoxMessage traceBoxMessage = message as TraceBoxMessage ?? new TraceBoxMessage(message.ToString(), SystemColors.WindowText);
			traceView.AddLogLine(new TraceViewMessage(new List<string> { traceBoxMessage.Text }, traceBoxMessage.Color) { Tag = traceBoxMessage });
		}

		public void Clear()
		{
			traceView.Clear();
		}

		public void ResetSelection()
		{
			traceView.ResetSelection();
		}

		private void TraceViewDoubleClick(object sender, TraceViewDoubleClickEventArgs e)
		{
			TraceBoxDoubleClickEventHandler handler = TraceDoubleClick;
			if (handler != null)
				handler(this, new TraceBoxDoubleClickEventArgs((TraceBoxMessage)e.TraceLine.Tag));
		}
	}
}
