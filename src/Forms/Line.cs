#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Options;

#endregion

namespace LORREVEX.Framework.Forms {
	/// <summary>
	/// Window of a serial line: the port's status, open and close, a message to write, and the
	/// messages written and read. A derived class talks to the port through the virtual methods.
	/// </summary>
	public class Line : Card {
		#region Private members
		/// <summary>
		/// components
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Panel portPanel;
		private LORREVEXButton openButton;
		private LORREVEXButton closeButton;
		private Panel messagePanel;
		private Label messageLabel;
		private LORREVEXTextBox messageTextBox;
		private LORREVEXButton writeButton;
		private LORREVEXButton readButton;
		private TraceView traceView;
		private Timer statusTimer;

		#endregion
		#region Protected members
		/// <summary>
		/// Status of the port, written by UpdateStatus.
		/// </summary>
		protected LORREVEXTextBox infoTextBox;

		#endregion
		#region Constructors

		/// <summary>
		/// Line constructor (designer)
		/// </summary>
		public Line() {
			InitializeComponent();
		}

		/// <summary>
		/// Line constructor. The window shows the message input when txdVisible or rxdVisible is set
		/// (labelled rxdLabel or txdLabel), the log columns and their widths, and the status when
		/// infoVisible is set. The other arguments describe parts that no line of this framework
		/// shows (type lists, data tags, hex view, assembly tabs) and are not used.
		/// </summary>
		public Line(Logger.Logger logger, Trace trace, string title, LineOptions lineOptions, int instance,
			bool txdVisible, string txdLabel, bool txdDataTag, string txdControl, string[] txdItems,
			bool txd2Visible, string txd2Label, string[] txd2Items,
			bool rxdVisible, string rxdLabel, bool rxdDataTag, string rxdCaption, bool rxdHexVisible, string rxdHexCaption,
			string[] listViewCaption, int[] listViewColumnLength,
			bool enter, bool showEnter, bool clear, bool tabbedAssembly,
			string assemblyCaption, bool assemblyDataTag, bool assemblyHexVisible, bool infoVisible)
			: base(logger, trace, title, instance, lineOptions) {
			InitializeComponent();
			messagePanel.Visible = txdVisible || rxdVisible;
			messageLabel.Text = rxdVisible ? rxdLabel : txdLabel;
			traceView.SetColumns(listViewCaption, listViewColumnLength);
			infoTextBox.Visible = infoVisible;
			statusTimer.Enabled = true;
			EnableButtons();
		}

		#endregion
		#region Properties

		/// <summary>
		/// LineOptions
		/// </summary>
		public LineOptions LineOptions {
			get { return (LineOptions)CardParameter; }
		}

		/// <summary>
		/// The end of string with its escapes resolved, set when the port opens.
		/// </summary>
		protected string ParsedEndOfString { get; set; } = string.Empty;

		#endregion
		#region Port

		/// <summary>
		/// OpenPort: the derived class opens the port, then calls this to update the window.
		/// </summary>
		public virtual void OpenPort(bool forceReconnect) {
			EnableButtons();
		}

		/// <summary>
		/// ClosePort
		/// </summary>
		public virtual void ClosePort() {
			EnableButtons();
		}

		/// <summary>
		/// PortWrite: writes message and endOfString ("" = the configured one).
		/// </summary>
		public virtual string PortWrite(TraceLevel traceLevel, string name, string message, string comment, int writeTimeout, string endOfString) {
			return string.Empty;
		}

		/// <summary>
		/// PortRead: reads count bytes, or up to endOfString ("" = the configured one) when count
		/// is 0.
		/// </summary>
		public virtual string PortRead(TraceLevel traceLevel, string name, string comment, int readTimeout, int count, string endOfString, bool throwTimeoutException, string messageType) {
			return string.Empty;
		}

		/// <summary>
		/// WaitForCts: throws when CTS is not set within timeout ms.
		/// </summary>
		public virtual void WaitForCts(int timeout) {
		}

		/// <summary>
		/// IsOpen
		/// </summary>
		public virtual bool IsOpen() {
			return false;
		}

		/// <summary>
		/// UpdateStatus: shows the port's status in infoTextBox.
		/// </summary>
		protected virtual void UpdateStatus() {
			infoTextBox.Text = IsOpen() ? "Port open" : "Port closed";
		}

		/// <summary>
		/// Clear: drops what waits to be read.
		/// </summary>
		public virtual void Clear() {
		}

		/// <summary>
		/// DataAvailable
		/// </summary>
		public virtual bool DataAvailable() {
			return false;
		}

		/// <summary>
		/// IsActive
		/// </summary>
		public bool IsActive() {
			return LineOptions.Active;
		}

		#endregion
		#region Protected utility methods

		/// <summary>
		/// EnableButtons: fits the buttons and the status to the port's state.
		/// </summary>
		protected void EnableButtons() {
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(EnableButtons));
				return;
			}
			bool open = IsOpen();
			openButton.Enabled = IsActive() && !open;
			closeButton.Enabled = open;
			writeButton.Enabled = IsActive() && messageTextBox.Text != string.Empty;
			readButton.Enabled = IsActive();
			UpdateStatus();
		}

		/// <summary>
		/// AddLogLine: shows an error in the window and in the trace.
		/// </summary>
		protected void AddLogLine(string message) {
			traceView.AddLogLine(new TraceViewMessage(new List<string> { DateTime.Now.ToString("HH:mm:ss.f"), ">>>", message }, Color.Fuchsia));
			if (Trace != null)
				Trace.LogException(message);
		}

		/// <summary>
		/// Logging: shows a message written (send) or read in the window and in the trace, unless
		/// its trace level is below the logger's.
		/// </summary>
		protected void Logging(TraceLevel traceLevel, string message, bool messageErrorOrWarning, bool send, string comment) {
			if (Logger.TraceLevel > traceLevel)
				return;
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(() => Logging(traceLevel, message, messageErrorOrWarning, send, comment)));
				return;
			}
			traceView.AddLogLine(new TraceViewMessage(new List<string> { DateTime.Now.ToString("HH:mm:ss.f"), send ? "Write" : "Read", message, comment },
				messageErrorOrWarning ? Color.Brown : (send ? Color.Green : Color.Blue)));
			if (Trace != null)
				Trace.LogMessage(Logger, traceLevel, message, send, comment, messageErrorOrWarning);
		}

		/// <summary>
		/// ByteArrayToString: one character per byte (ISO-8859-1).
		/// </summary>
		protected static string ByteArrayToString(byte[] data) {
			return Encoding.GetEncoding("iso-8859-1").GetString(data);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Event handlers

		private void OpenButtonClick(object sender, EventArgs e) {
			try {
				OpenPort(true);
			} catch (Exception ex) {
				AddLogLine(ex.Message);
				Logger.Log(GetType().ToString(), LogLevel.Error, ex);
			}
		}

		private void CloseButtonClick(object sender, EventArgs e) {
			ClosePort();
		}

		private void WriteButtonClick(object sender, EventArgs e) {
			try {
				PortWrite(TraceLevel.Normal, string.Empty, messageTextBox.Text, string.Empty, (int)LineOptions.WriteTimeout, string.Empty);
			} catch (Exception ex) {
				Logger.Log(GetType().ToString(), LogLevel.Error, ex);
			}
			EnableButtons();
		}

		private void ReadButtonClick(object sender, EventArgs e) {
			try {
				PortRead(TraceLevel.Normal, string.Empty, string.Empty, (int)LineOptions.ReadTimeout, 0, string.Empty, false, string.Empty);
			} catch (Exception ex) {
				Logger.Log(GetType().ToString(), LogLevel.Error, ex);
			}
			EnableButtons();
		}

		private void MessageTextBoxTextChanged(object sender, EventArgs e) {
			EnableButtons();
		}

		private void StatusTimerTick(object sender, EventArgs e) {
			try {
				UpdateStatus();
			} catch (Exception ex) {
				statusTimer.Enabled = false;
				Logger.Log(GetType().ToString(), LogLevel.Error, ex);
			}
		}

		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			portPanel = new Panel();
			infoTextBox = new LORREVEXTextBox();
			openButton = new LORREVEXButton();
			closeButton = new LORREVEXButton();
			messagePanel = new Panel();
			messageLabel = new Label();
			messageTextBox = new LORREVEXTextBox();
			writeButton = new LORREVEXButton();
			readButton = new LORREVEXButton();
			traceView = new TraceView();
			statusTimer = new Timer(components);
			portPanel.SuspendLayout();
			messagePanel.SuspendLayout();
			SuspendLayout();
			// infoTextBox
			infoTextBox.Dock = DockStyle.Fill;
			infoTextBox.ReadOnly = true;
			infoTextBox.Name = "infoTextBox";
			// openButton
			openButton.Dock = DockStyle.Right;
			openButton.Name = "openButton";
			openButton.Text = "Open";
			openButton.Click += OpenButtonClick;
			// closeButton
			closeButton.Dock = DockStyle.Right;
			closeButton.Name = "closeButton";
			closeButton.Text = "Close";
			closeButton.Click += CloseButtonClick;
			// portPanel
			portPanel.Controls.Add(infoTextBox);
			portPanel.Controls.Add(openButton);
			portPanel.Controls.Add(closeButton);
			portPanel.Dock = DockStyle.Top;
			portPanel.Height = 24;
			portPanel.Name = "portPanel";
			// messageLabel
			messageLabel.Dock = DockStyle.Left;
			messageLabel.Name = "messageLabel";
			messageLabel.TextAlign = ContentAlignment.MiddleLeft;
			messageLabel.Width = 60;
			// messageTextBox
			messageTextBox.Dock = DockStyle.Fill;
			messageTextBox.Name = "messageTextBox";
			messageTextBox.TextChanged += MessageTextBoxTextChanged;
			// writeButton
			writeButton.Dock = DockStyle.Right;
			writeButton.Name = "writeButton";
			writeButton.Text = "Write";
			writeButton.Click += WriteButtonClick;
			// readButton
			readButton.Dock = DockStyle.Right;
			readButton.Name = "readButton";
			readButton.Text = "Read";
			readButton.Click += ReadButtonClick;
			// messagePanel
			messagePanel.Controls.Add(messageTextBox);
			messagePanel.Controls.Add(messageLabel);
			messagePanel.Controls.Add(writeButton);
			messagePanel.Controls.Add(readButton);
			messagePanel.Dock = DockStyle.Top;
			messagePanel.Height = 24;
			messagePanel.Name = "messagePanel";
			// traceView
			traceView.Dock = DockStyle.Fill;
			traceView.Name = "traceView";
			// statusTimer
			statusTimer.Interval = 1000;
			statusTimer.Tick += StatusTimerTick;
			// Line
			ClientSize = new Size(400, 300);
			Controls.Add(traceView);
			Controls.Add(messagePanel);
			Controls.Add(portPanel);
			Name = "Line";
			portPanel.ResumeLayout(false);
			portPanel.PerformLayout();
			messagePanel.ResumeLayout(false);
			messagePanel.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
