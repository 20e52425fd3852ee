/*
 * Shows log lines in a dockable three-column trace view (time, type, data), with each line colored
 * by its kind. Callers add lines in one of three ways: an arbitrary object converted by
 * TraceViewMessage.Create, an exception text shown with a ">>>" type, or LogMessage. LogMessage
 * filters by the logger's trace level, formats and colors the line, and can echo it to the logger.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Logger;

namespace LORREVEX.Framework.Forms
{
    public partial class Trace : DockForm
    {
        public Trace(Logger.Logger logger, TraceOptions traceOptions) : base(logger, null, "Trace")
        {
            this.InitializeComponent();
            // Default widths are set together with the column names; the widths from the options
            // are assigned afterwards, so they replace these defaults.
            this.traceView.SetColumns(new string[] { "Time", "Type", "Data" }, new int[] { 60, 60, 180 });
            this.traceView.ColumnWidth = traceOptions.ColumnWidth;
        }

        public void AddLogLine(object message)
        {
            this.traceView.AddLogLine(TraceViewMessage.Create(message));
        }

        private void TraceLeave(object sender, EventArgs e)
        {
            this.traceView.ResetSelection();
        }

        private void AddMessageToLogTextBox(String message, bool send, String comment, bool messageErrorOrWarning)
        {
	        // The time stamp includes tenths of a second, for example 14:03:07.5.
	        var timeStamp = DateTime.Now.ToString("HH:mm:ss.f");
            var type = send ? "Write" : "Read";
            // A null comment is not equal to String.Empty, so it takes the format branch: message
            // "A1" with comment null gives "A1 []", and with comment "ok" it gives "A1 [ok]".
            var data = Object.Equals(comment, String.Empty) ? message : String.Format("{0} [{1}]", message, comment);
            // Error or warning lines are brown whichever direction they went; other lines are
            // green when sent and blue when received.
            var color = messageErrorOrWarning ? Color.Brown : (send ? Color.Green : Color.Blue);
	        List<String> strings = new List<String> { timeStamp, type, data };
            this.traceView.AddLogLine(new TraceViewMessage(strings, color));
        }

        public void LogException(String exception)
        {
            var timeStamp = DateTime.Now.ToString("HH:mm:ss.f");
            List<String> strings = new List<String> { timeStamp, ">>>", exception };
            this.traceView.AddLogLine(new TraceViewMessage(strings, Color.Fuchsia));
        }

        public void LogMessage(Logger.Logger logger, TraceLevel traceLevel, String message, bool send, String comment, bool messageErrorOrWarning)
        {
	        // A line is shown only when the logger's TraceLevel is less than or equal to the
	        // message's level.
	        if (logger.TraceLevel <= traceLevel)
	        {
		        this.AddMessageToLogTextBox(message, send, comment, messageErrorOrWarning);
		        // The file log is written only for lines that passed the trace level check and
		        // only when Trace logging is enabled.
		        if (logger.IsLog(LogLevel.Trace))
		        {
			        logger.Log(this.GetType().ToString(), LogLevel.Trace, String.Format(send ? "Send message: {0} {1}" : "Receive message: {0} {1}", message, comment));
		        }
	        }
        }
    }
}
