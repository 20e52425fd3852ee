using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Logger
{
	/// <summary>
	/// Shows the logger's lines whose level is in LogLevels and whose module is in Modules; an
	/// empty list lets every value through. Lines from other threads are marshalled to the view's
	/// thread; with BackGroundUpdate they are collected and shown by a timer.
	/// </summary>
	public class LogView : UserControl
	{
		private readonly TraceView traceView;
		private readonly Timer timer;
		private readonly List<TraceViewMessage> pending = new List<TraceViewMessage>();
		private bool backGroundUpdate;

		public LogView()
		{
			Instances = new string[0];
			LogLevels = new LogLevel[0];
			Modules = new string[0];
			traceView = new TraceView { Dock = DockStyle.Fill, TraceBackColor = SystemColors.Window };
			traceView.SetColumns(new[] { "Time", "Level", "Module", "Message" }, new[] { 90, 80, 160, 400 });
			Controls.Add(traceView);
			timer = new Timer { Interval = 500 };
			timer.Tick += TimerTick;
		}

		public bool BackGroundUpdate
		{
			get { return backGroundUpdate; }
			set { backGroundUpdate = value; timer.Enabled = value; }
		}

		/// <summary>
		/// Names of the program instances this view belongs to.
		/// </summary>
		public string[] Instances { get; set; }

		public LogLevel[] LogLevels { get; set; }

		public int MaxLogLines
		{
			get { return traceView.MaxLogLines; }
			set { traceView.MaxLogLines = value; }
		}

		public string[] Modules { get; set; }

		/// <summary>
		/// Called by the Logger for every line it logs.
		/// </summary>
		public void AddLogLine(DateTime time, string module, LogLevel level, string message)
		{
			if ((LogLevels.Length > 0 && Array.IndexOf(LogLevels, level) < 0) || (Modules.Length > 0 && Array.IndexOf(Modules, module) < 0))
				return;

			Color color = level >= LogLevel.ErrorTrace ? Color.Red : (level == LogLevel.Warning ? Color.Brown : SystemColors.WindowText);
			TraceViewMessage line = new TraceViewMessage(new List<string> { time.ToString("HH:mm:ss.fff"), level.ToString(), module, message }, color);
			lock (pending)
			{
				pending.Add(line);
			}
			if (!backGroundUpdate && IsHandleCreated && !IsDisposed)
			{
				BeginInvoke((MethodInvoker)ShowPendingLines);
			}
			else if (!backGroundUpdate && !IsHandleCreated)
			{
				ShowPendingLines();
			}
		}

		private void TimerTick(object sender, EventArgs e)
		{
			ShowPendingLines();
		}

		private void ShowPendingLines()
		{
			TraceViewMessage[] lines;
			lock (pending)
			{
				lines = pending.ToArray();
				pending.Clear();
			}
			foreach (TraceViewMessage line in lines)
			{
				traceView.AddLogLine(line);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
