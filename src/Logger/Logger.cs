using System;
using System.Collections.Generic;
using System.IO;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Logger
{
	/// <summary>
	/// Writes the program's log file and feeds every registered LogView. Lines below LogLevel.Info
	/// are dropped; TraceLevel decides which communication messages the trace windows show.
	/// </summary>
	public class Logger
	{
		private readonly string fileName;
		private readonly List<LogView> logViews = new List<LogView>();
		private readonly object lockObject = new object();

		/// <summary>
		/// The folder is made here, the file on the first line written.
		/// </summary>
		public Logger(string fileName)
		{
			this.fileName = fileName;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
			TraceLevel = TraceLevel.Normal;
		}

		/// <summary>
		/// Messages with a trace level below this one are neither shown nor logged, so cyclic
		/// alive messages stay hidden at Normal.
		/// </summary>
		public TraceLevel TraceLevel { get; private set; }

		public bool IsLog(LogLevel level)
		{
			return level >= LogLevel.Info;
		}

		public void AddLogView(LogView logView)
		{
			lock (lockObject)
			{
				logViews.Add(logView);
			}
		}

		public void Log(string module, LogLevel level, Exception exception)
		{
			Log(module, level, exception.Message);
		}

		public void Log(string module, LogLevel level, string message)
		{
			if (!IsLog(level))
				return;

			DateTime time = DateTime.Now;
			lock (lockObject)
			{
				try
				{
					File.AppendAllText(fileName, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}{4}", time, level, module, message, Environment.NewLine));
				}
				catch (IOException)
				{
					// Another instance holding the file must not stop the program; the views still
					// get the line.
				}
				foreach (LogView logView in logViews)
				{
					logView.AddLogLine(time, module, level, message);
				}
			}
		}
	}
}
