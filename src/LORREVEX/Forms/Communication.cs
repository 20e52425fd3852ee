/*
 * Keeps a list of named text messages and writes them over one TCP socket to the host and port
 * given in CommunicationOptions. The user can edit, reorder, load and save the list. The single
 * client field is shared by Connect, Send, Receive, IsOpen and the alive check. Connect opens the
 * socket when it is first needed and reuses it while it stays connected. Sent and received text
 * goes through Logging, which moves the work onto the UI thread and writes colored lines to the
 * trace box. The list view and CommunicationOptions.Messages are kept in step: the options fill
 * the list, and each add, delete or move writes the whole list back.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

using LORREVEX.Framework;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Tools;
using LORREVEX.Options;


#endregion

namespace LORREVEX.Forms
{
	/// <summary>
	/// Description of Communication.
	/// </summary>
	public class Communication : LORREVEX.Framework.Forms.DockForm
	{		
		/// <summary>
		/// Shared with the caller: connection settings, column widths, log panel height and the
		/// message list are read from it and written back to it.
		/// </summary>
		private readonly LORREVEX.Options.CommunicationOptions communicationOptions;
		/// <summary>
		/// The only TCP connection, null until Connect succeeds and again after Disconnect.
		/// </summary>
		private Socket client;

		#region designer fields

		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.ContextMenuStrip listViewContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.Panel basePanel;
		private System.Windows.Forms.Panel listViewPanel;
		private LORREVEX.Framework.Controls.LORREVEXListView listView;
		private System.Windows.Forms.ColumnHeader nameHeader;
		private System.Windows.Forms.ColumnHeader contentHeader;
		private System.Windows.Forms.ColumnHeader infoHeader;
		private System.Windows.Forms.Panel sendPanel;
		private LORREVEX.Framework.Controls.LORREVEXButton moveDownButton;
		private LORREVEX.Framework.Controls.LORREVEXButton moveUpButton;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.Label nameLabel;
		private LORREVEX.Framework.Controls.LORREVEXTextBox CommentTextBox;
		private LORREVEX.Framework.Controls.LORREVEXTextBox nameTextBox;
		private LORREVEX.Framework.Controls.LORREVEXTextBox MessageTextBox;
		private LORREVEX.Framework.Controls.LORREVEXButton sendButton;
		private LORREVEX.Framework.Controls.LORREVEXButton addButton;
		private LORREVEX.Framework.Controls.LORREVEXButton deleteButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem2;
		private System.Windows.Forms.Timer statusTimer;
		private LORREVEX.Framework.Controls.LORREVEXTextBox infoTextBox;
		private System.Windows.Forms.Timer AliveCheckTimer;
		private LORREVEX.Framework.Controls.TraceBox traceBox;
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Order matters: InitializeComponent creates the timers and controls that
		/// UpdateFromOptions sizes and fills. AliveCheck then tries a first connection, and it logs
		/// any failure instead of throwing from the constructor.
		/// </summary>
		public Communication(LORREVEX.Framework.Logger.Logger logger, LORREVEX.Framework.Forms.Trace trace, LORREVEX.Options.CommunicationOptions communicationOptions) : base(logger, trace, "Communication")
		{
			this.communicationOptions = communicationOptions;

			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			UpdateFromOptions();
			EnableButtons();
			AliveCheck();
		}
		
		#region public properties

		public LORREVEX.Options.CommunicationOptions CommunicationOptions
		{
			get
			{
				return communicationOptions;
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// With forceReconnect false, a connected socket is reused. Otherwise a new IPv4 TCP socket
		/// is built and must connect within CommunicationOptions.Timeout milliseconds. A timeout
		/// throws TimeoutException and a failed connect rethrows the socket error; in both cases
		/// client is left null.
		/// </summary>
		private void Connect(bool forceReconnect)
		{
			if (forceReconnect)
				Disconnect();

			// already connected
			if (client != null)
				if (client.Connected)
					return;

			// A socket left unconnected, as after a failed send, is closed before a new one is made.
			Disconnect();

			client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			client.NoDelay = true;
			// Lingering disabled, so Close returns without blocking on unsent data.
			client.LingerState = new LingerOption(false, 0);
			client.SendTimeout = CommunicationOptions.Timeout;
			client.ReceiveTimeout = CommunicationOptions.Timeout;

			// BeginConnect plus a wait handle gives the connect a time limit that a plain Connect
			// call lacks. The host name is resolved again for each new socket.
			IAsyncResult result = client.BeginConnect(Dns.GetHostAddresses(CommunicationOptions.RemoteHost), CommunicationOptions.RemotePort, null, null);

			// WaitOne returns false when the connect has not finished in time; e.g. with Timeout
			// 2000 an unreachable host fails after about two seconds.
			bool success = result.AsyncWaitHandle.WaitOne(CommunicationOptions.Timeout, false);

			if (success)
			{
				try
				{
					// EndConnect raises the real connect error, such as a refused connection; the
					// socket is closed before that error propagates.
					client.EndConnect(result);
				}
				catch
				{
					Disconnect();
					throw;
				}
			}
			else
			{
				Disconnect();
				throw new System.TimeoutException("Socket connect timeout");
			}

			if (client.Connected)
				Logger.Log(this.GetType().ToString(), LogLevel.Info, "Socket connected");
		}
		
		/// <summary>
		/// Does nothing when client is already null, so callers may call it without checking.
		/// </summary>
		private void Disconnect()
		{
			if (client != null)
			{
				client.Close();
				client = null;
			}
		}

		#endregion

		#region override LORREVEX.Framework.Forms.Base methods

		/// <summary>
		/// Closes the socket before the base class tears the form down.
		/// </summary>
		public override void Deinitialize()
		{
			Disconnect();

			base.Deinitialize();
		}

		#endregion

		public void UpdateFromOptions()
		{
			// The option is in seconds and the timer takes milliseconds; e.g. 10 becomes 10000.
			AliveCheckTimer.Interval = CommunicationOptions.AliveCheckInterval * 1000; // in ms

			traceBox.Height = CommunicationOptions.LogPanelHeight;
			// Column order is fixed as 0 name, 1 message text, 2 comment, matching
			// CopyMessagesToListView and CopyListViewMessagesToOptions.
			listView.Columns[0].Width = CommunicationOptions.NameColumnWidth;
			listView.Columns[1].Width = CommunicationOptions.ContentColumnWidth;
			listView.Columns[2].Width = CommunicationOptions.CommentColumnWidth;

			CopyMessagesToListView();
			EnableButtons();
		}

		/// <summary>
		/// Lets Logging post itself back to the UI thread through BeginInvoke.
		/// </summary>
		private delegate void LoggingDelegate(TraceLevel traceLevel, string message, bool send, string comment, bool messageErrorOrWarning);

		/// <summary>
		/// Socket.Connected reflects the last socket operation, so a peer that has gone away can
		/// still read as open until a send or receive fails.
		/// </summary>
		public bool IsOpen()
		{
			bool open = false;

			if (client != null)
				open = client.Connected;

			return open;
		}

		/// <summary>
		/// The message is logged before sending, so a failed write still appears in the trace,
		/// followed by the exception line. The exception is rethrown so each caller chooses how to
		/// report it.
		/// </summary>
		public void Send(TraceLevel traceLevel, string comment, string sendMessage)
		{
			try
			{
				Logging(traceLevel, sendMessage, true, comment, false);

				Send(sendMessage);
			}
			catch (Exception exception)
			{
				// AddExceptionToLogTextBox touches controls directly, so it is skipped when called
				// off the UI thread.
				if (!InvokeRequired)
					AddExceptionToLogTextBox(exception.Message);

				throw;
			}
		}

		private void Send(string sendMessage)
		{
			// Reconnects only when needed; a socket left unconnected by an earlier failure is
			// replaced here.
			Connect(false);

			// ISO-8859-1 gives one byte per character; characters outside that set are encoded as
			// '?'.
			client.Send(StringToByteArray(sendMessage));
		}

		/// <summary>
		/// Returns an empty string at once unless bytes are already waiting, so polling never
		/// blocks on an idle line. Otherwise it reads one byte at a time until the text ends with
		/// EndOfMessage (ignoring case), the peer closes, or a socket error occurs; e.g. with
		/// marker "\r\n", bytes "OK\r\n" return "OK\r\n" including the marker.
		/// </summary>
		public string Receive(TraceLevel traceLevel)
		{
			try
			{
				if (client != null)
					if (client.Available > 0)
					{
						// Limits each single-byte wait to one second once a message has started.
						// The value stays on this socket until Connect builds a new one.
						client.ReceiveTimeout = 1000;

						string message = string.Empty;

						try
						{
							while (!message.EndsWith(CommunicationOptions.EndOfMessage, StringComparison.InvariantCultureIgnoreCase))
							{
								byte[] buffer = new byte[1];

								// A peer that closed the connection gives no more bytes.
								if (client.Receive(buffer) == 0)
									break;

								// a leading blank or special character like line break, tab is dropped
								if (buffer[0] == ' ' || buffer[0] == '\r' || buffer[0] == '\n' || buffer[0] == '\t')
									if (message == string.Empty)
										return string.Empty;

								message = message + ByteArrayToString(buffer);
							}
						}
						catch (SocketException eSocketException)
						{
							// A socket error, including the one-second receive timeout, ends the
							// read; whatever text was gathered so far is still logged and
							// returned.
							AddExceptionToLogTextBox(eSocketException.Message);
							Logger.Log(this.GetType().ToString(), LogLevel.Error, eSocketException);
							Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, eSocketException.StackTrace);
						}

						Logging(traceLevel, message, false, "", false);

						return message;
					}

				return "";
			}
			catch (Exception exception)
			{
				if (!InvokeRequired)
					AddExceptionToLogTextBox(exception.Message);

				throw;
			}
		}
		
		/// <summary>
		/// Drops the entry when the logger's trace level is above the given one. Off the UI thread
		/// it re-posts itself with the same arguments and returns without waiting; the level check
		/// then runs again on the UI thread.
		/// </summary>
		private void Logging(TraceLevel traceLevel, string message, bool send, string comment, bool messageErrorOrWarning)
		{
			if (Logger.TraceLevel > traceLevel)
				return;

			if (InvokeRequired)
			{
				BeginInvoke(new LoggingDelegate(Logging), new object[]{traceLevel, message, send, comment, messageErrorOrWarning});
			}
			else
			{
				message = NumTools.ToLiteral(message, false);

				AddMessageToLogTextBox(message, send, comment, messageErrorOrWarning);
				if (Logger.IsLog(LogLevel.Trace))
					Logger.Log(this.GetType().ToString(), LogLevel.Trace, string.Format(send ? "Send message: {0}" : "Receive message: {0}", message));
			}
		}

		/// <summary>
		/// Clearing first means the list exactly mirrors the options array, and any selection is
		/// lost.
		/// </summary>
		private void CopyMessagesToListView()
		{
			listView.Items.Clear();

			int iLength = CommunicationOptions.Messages.Length;

			for (int i = 0; i < iLength; i++)
			{
				ListViewItem listViewItem = new ListViewItem(new string[]{CommunicationOptions.Messages[i].Name, CommunicationOptions.Messages[i].Message, CommunicationOptions.Messages[i].Comment});
				listView.Items.Add(listViewItem);
			}
		}

		#region options handling

		/// <summary>
		/// Persists the trace box height whenever it is resized, so the layout is restored by
		/// UpdateFromOptions.
		/// </summary>
		private void UpdateLogPanelHeightOptions()
		{
			CommunicationOptions.LogPanelHeight = traceBox.Height;
		}

		private void ListViewColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			UpdateColumnWidthOptions();
		}

		/// <summary>
		/// Reads all three widths on any width change, keeping the options consistent with the
		/// view.
		/// </summary>
		private void UpdateColumnWidthOptions()
		{
			CommunicationOptions.NameColumnWidth = listView.Columns[0].Width;
			CommunicationOptions.ContentColumnWidth = listView.Columns[1].Width;
			CommunicationOptions.CommentColumnWidth = listView.Columns[2].Width;
		}

		#endregion

		#region logging

		/// <summary> Add exception to log text box. </summary>
		private void AddExceptionToLogTextBox(string exception)
		{
			DateTime dateTimeNow = DateTime.Now;
			string formattedTime = dateTimeNow.ToString("HH:mm:ss.f");
			// Produces lines such as "14:03:07.5 >>> Socket connect timeout".
			string logMessage = string.Format("{0} >>> {1}", formattedTime, exception);

			TraceBoxMessage traceBoxMessage = new TraceBoxMessage(logMessage, Color.Fuchsia);
			AddLogLine(traceBoxMessage);
		}

		/// <summary> Add message to log text box. </summary>
		private void AddMessageToLogTextBox(string message, bool send, string comment, bool messageErrorOrWarning)
		{
			DateTime dateTimeNow     = DateTime.Now;
			string formattedTime     = dateTimeNow.ToString("HH:mm:ss.f");
			string operationString   = send ? "Write" : "Read";
			// The bracketed comment appears only when one was given: "14:03:07.5 Write PING
			// [test]" versus "14:03:07.5 Read PONG".
			string format            = (comment == string.Empty) ? "{0} {1} {2}" : "{0} {1} {2} [{3}]";
			string logMessage        = string.Format(format, formattedTime, operationString, message, comment);

			// Brown marks errors or warnings; otherwise writes are green and reads are blue.
			TraceBoxMessage traceBoxMessage = new TraceBoxMessage(logMessage,
				messageErrorOrWarning ? Color.Brown : (send ? Color.Green : Color.Blue));
			AddLogLine(traceBoxMessage);
		}

		/// <summary>
		/// Each line goes both to this form's trace box and to the shared Trace.
		/// </summary>
		private void AddLogLine(object message)
		{
			traceBox.AddLogLine(message);
			Trace.AddLogLine(message);
		}

		#endregion

		#region send message

		private void SendButtonClick(object sender, EventArgs e)
		{
			TryWrite();
		}

		/// <summary>
		/// Errors from a manual write are logged here and not rethrown, so a click cannot end the
		/// UI. Send has already put the exception into the trace box.
		/// </summary>
		private void TryWrite()
		{
			try
			{
				Send();
			}
			catch (Exception exception)
			{
				Logger.Log(this.GetType().ToString(), LogLevel.Error, exception);
				Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, exception.StackTrace);
			}
		}

		private void Send()
		{
			// The text is trimmed, so spaces or line breaks around the typed message are never
			// transmitted.
			string message		= MessageTextBox.Text.Trim();
			string comment		= CommentTextBox.Text.Trim();

			Send(TraceLevel.Normal, comment, message);
		}

		private void MessageTextBoxTextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		#endregion

		#region Add/Delete message

		/// <summary>
		/// Write needs a non-blank message. Add needs both a message and a name. List actions need
		/// a selected row, and MultiSelect is off, so at most one row is ever selected.
		/// </summary>
		private void EnableButtons()
		{
			sendButton.Enabled = !object.Equals(MessageTextBox.Text.Trim(), string.Empty);
			addButton.Enabled = !object.Equals(MessageTextBox.Text.Trim(), string.Empty) && !object.Equals(nameTextBox.Text.Trim(), string.Empty);

			deleteButton.Enabled = (listView.SelectedItems.Count > 0);
			moveUpButton.Enabled = (listView.SelectedItems.Count > 0);
			moveDownButton.Enabled = (listView.SelectedItems.Count > 0);

			sendToolStripMenuItem.Enabled = (listView.SelectedItems.Count > 0);
			selectToolStripMenuItem.Enabled = (listView.SelectedItems.Count > 0);
			deleteToolStripMenuItem.Enabled = (listView.SelectedItems.Count > 0);
			moveUpToolStripMenuItem.Enabled = (listView.SelectedItems.Count > 0);
			moveDownToolStripMenuItem.Enabled = (listView.SelectedItems.Count > 0);
		}

		private void AddButtonClick(object sender, EventArgs e)
		{
			Add();
		}

		/// <summary>
		/// Names are not checked for duplicates. The new row is appended and selected, and the full
		/// list is then written to the options.
		/// </summary>
		private void Add()
		{
			string name			= nameTextBox.Text.Trim();
			string comment		= CommentTextBox.Text.Trim();
			string sendMessage	= MessageTextBox.Text.Trim();

			// add the message to list view
			ListViewItem listViewItem = new ListViewItem(new string[] {name, sendMessage, comment});
			listView.Items.Add(listViewItem);

			// Clearing before adding the index leaves exactly one row selected.
			listView.SelectedItems.Clear();
			listView.SelectedIndices.Add(listView.Items.Count - 1);

			EnableButtons();

			CopyListViewMessagesToOptions();
		}

		/// <summary>
		/// Replaces the options array with a new one in list order, so saved order matches what is
		/// shown.
		/// </summary>
		private void CopyListViewMessagesToOptions()
		{
			int length = listView.Items.Count;
			CommunicationOptions.Messages = new CommunicationMessage[length];

			for (int i = 0; i < length; i++)
			{
				CommunicationMessage message = new CommunicationMessage();
				message.Name = listView.Items[i].SubItems[0].Text;
				message.Message = listView.Items[i].SubItems[1].Text;
				message.Comment = listView.Items[i].SubItems[2].Text;

				CommunicationOptions.Messages[i] = message;
			}
		}
		
		private void NameTextBoxTextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}
		
		private void CommentTextBoxTextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		private void ListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		private void DeleteButtonClick(object sender, EventArgs e)
		{
			DeleteSelectedMessage();
		}

		/// <summary>
		/// Afterwards the row at the same index is selected, or the last row if the deleted row was
		/// last; e.g. deleting index 2 of three rows selects index 1.
		/// </summary>
		private void DeleteSelectedMessage()
		{
			if (listView.SelectedItems.Count > 0)
			{
				int selectedIndex = listView.SelectedIndices[0];

				listView.Items.Remove(listView.SelectedItems[0]);

				if (listView.Items.Count > 0)
				{
					if (selectedIndex >= listView.Items.Count)
					{
						selectedIndex = listView.Items.Count - 1;
					}
					
					listView.SelectedIndices.Add(selectedIndex);
				}

				EnableButtons();

				CopyListViewMessagesToOptions();
			}
		}

		private void ListViewDoubleClick(object sender, EventArgs e)
		{
			UseSelectedMessage();
		}

		/// <summary>
		/// Setting the text boxes fires their TextChanged handlers, which refresh the button
		/// states.
		/// </summary>
		private void UseSelectedMessage()
		{
			if (listView.SelectedItems.Count > 0)
			{
				string name			= listView.SelectedItems[0].SubItems[0].Text;
				string sendMessage	= listView.SelectedItems[0].SubItems[1].Text;
				string comment		= listView.SelectedItems[0].SubItems[2].Text;

				nameTextBox.Text		= name;
				MessageTextBox.Text		= sendMessage;
				CommentTextBox.Text		= comment;
			}
		}

		private void SelectToolStripMenuItemClick(object sender, EventArgs e)
		{
			UseSelectedMessage();
		}

		private void DeleteToolStripMenuItemClick(object sender, EventArgs e)
		{
			DeleteSelectedMessage();
		}

		/// <summary>
		/// The selected row overwrites whatever was typed, and Send then reads it back from the
		/// text boxes.
		/// </summary>
		private void SendToolStripMenuItemClick(object sender, EventArgs e)
		{
			UseSelectedMessage();

			try
			{
				Send();
			}
			catch (Exception exception)
			{
				Logger.Log(this.GetType().ToString(), LogLevel.Error, exception);
				Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, exception.StackTrace);
			}
		}

		private void MoveUpToolStripMenuItemClick(object sender, EventArgs e)
		{
			MoveUp();
		}

		/// <summary>
		/// Removes the item and reinserts it one place higher, then reselects it; e.g. index 3
		/// moves to 2. The top row is left unchanged.
		/// </summary>
		private void MoveUp()
		{
			if (listView.SelectedIndices.Count > 0)
			{
				int iSelectedIndex = listView.SelectedIndices[0];

				if (iSelectedIndex > 0)
				{
					ListViewItem selectedItem = listView.SelectedItems[0];

					listView.Items.Remove(selectedItem);
					listView.Items.Insert(iSelectedIndex - 1, selectedItem);

					listView.SelectedItems.Clear();
					listView.SelectedIndices.Add(iSelectedIndex - 1);

					EnableButtons();

					CopyListViewMessagesToOptions();
				}
			}
		}

		private void MoveDown()
		{
			if (listView.SelectedIndices.Count > 0)
			{
				int iSelectedIndex = listView.SelectedIndices[0];

				// The last row cannot move down, so nothing happens for it.
				if (iSelectedIndex < listView.Items.Count - 1)
				{
					ListViewItem selectedItem = listView.SelectedItems[0];

					listView.Items.Remove(selectedItem);
					listView.Items.Insert(iSelectedIndex + 1, selectedItem);

					listView.SelectedItems.Clear();
					listView.SelectedIndices.Add(iSelectedIndex + 1);

					EnableButtons();

					CopyListViewMessagesToOptions();
				}
			}
		}
		private void MoveDownToolStripMenuItemClick(object sender, EventArgs e)
		{
			MoveDown();
		}

		private void MoveUpButtonClick(object sender, EventArgs e)
		{
			MoveUp();
		}

		private void MoveDownButtonClick(object sender, EventArgs e)
		{
			MoveDown();
		}

		/// <summary>
		/// Wraps just the message array so OptionsBase file methods can save and load it apart from
		/// the other options.
		/// </summary>
		public class MessageHelper : OptionsBase
		{
			// Empty, not null, when a loaded file has no messages element.
			CommunicationMessage[] messages = new CommunicationMessage[0];

			/// <summary> Messages </summary>
			public CommunicationMessage[] Messages
			{
				get {return messages;}
				set {messages = value;}
			}
		}

		#region load/save messages

		/// <summary>
		/// Nothing is written when the dialog is cancelled.
		/// </summary>
		private void SaveMessages(CommunicationMessage[] messages)
		{
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				MessageHelper mh = new MessageHelper();
				mh.Messages = messages;
				mh.SaveToFile(saveFileDialog.FileName);
			}
		}

		private void LoadToolStripMenuItem2Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				MessageHelper mh = new MessageHelper();
				// The loaded array replaces the whole message list in the options, and the view is
				// then rebuilt from it.
				mh = (MessageHelper) OptionsBase.LoadFromFile(openFileDialog.FileName, mh.GetType());
				CommunicationOptions.Messages = mh.Messages;

				CopyMessagesToListView();
			}
		}
		
		private void SaveToolStripMenuItem2Click(object sender, EventArgs e)
		{
			SaveMessages(CommunicationOptions.Messages);
		}
		#endregion

		#endregion

		#region status

		/// <summary>
		/// Runs at the statusTimer interval; no interval is set, so the Timer default of 100 ms
		/// applies.
		/// </summary>
		private void SatusTimerTick(object sender, EventArgs e)
		{
			try
			{
				infoTextBox.Text = IsOpen() ? "Socket open" : "Socket closed";
			}
			catch (Exception exception)
			{
				AddExceptionToLogTextBox(exception.Message);
				Logger.Log(this.GetType().ToString(), LogLevel.Error, exception);
				Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, exception.StackTrace);
			}
		}

		#endregion

		private void LogPanelResize(object sender, EventArgs e)
		{
			UpdateLogPanelHeightOptions();
		}

		private static byte[] StringToByteArray(string str)
		{
			return Encoding.GetEncoding("iso-8859-1").GetBytes(str);
		}

		/// <summary>
		/// ISO-8859-1 maps each byte 0–255 to the character with the same code, so one received
		/// byte always adds one character.
		/// </summary>
		private static string ByteArrayToString(byte[] arr)
		{
			return Encoding.GetEncoding("iso-8859-1").GetString(arr);
		}

		#region alive check

		private void AliveCheckTimerTick(object sender, EventArgs e)
		{
			AliveCheck();
		}

		/// <summary>
		/// A connect failure reaches the outer catch and is shown in the trace box. A send failure
		/// is only logged in the inner catch, because Send has already shown it.
		/// </summary>
		private void AliveCheck()
		{
			try
			{
				Connect(false);

				try
				{
					if (IsOpen())
					{
						ZENDAROMessage message = new ZENDAROMessage("ALIVE", 
							new ZENDAROMessage.Attribute[] { new ZENDAROMessage.Attribute("s_machine", communicationOptions.Machine) }
							);

						// The Cyclic level lets Logging hide these repeated lines, depending on
						// the logger's trace level.
						Send(TraceLevel.Cyclic, "Alive check", message.ToString());
					}
				}
				catch (Exception exception)
				{
					Logger.Log(this.GetType().ToString(), LogLevel.Error, exception);
					Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, exception.StackTrace);
				}
			}
			catch (Exception exception)
			{
				AddExceptionToLogTextBox(exception.Message);
				Logger.Log(this.GetType().ToString(), LogLevel.Error, exception);
				Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, exception.StackTrace);
			}
		}

		#endregion

		/// <summary>
		/// Clears the trace box selection when focus leaves the form.
		/// </summary>
		private void CommunicationLeave(object sender, EventArgs e)
		{
			this.traceBox.ResetSelection();
		}

		/// <summary>
		/// Enter copies the selected row into the edit boxes; Shift+Enter also writes it.
		/// </summary>
		private void ListViewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				UseSelectedMessage();
				if (e.Shift)
				{
					TryWrite();
				}
			}
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the timers and the context menu, so disposing it also stops the
			// timers.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.sendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.loadToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.splitter = new System.Windows.Forms.Splitter();
			this.listView = new LORREVEX.Framework.Controls.LORREVEXListView();
			this.nameHeader = new System.Windows.Forms.ColumnHeader();
			this.contentHeader = new System.Windows.Forms.ColumnHeader();
			this.infoHeader = new System.Windows.Forms.ColumnHeader();
			this.moveDownButton = new LORREVEX.Framework.Controls.LORREVEXButton();
			this.moveUpButton = new LORREVEX.Framework.Controls.LORREVEXButton();
			this.CommentTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
			this.nameTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
			this.MessageTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
			this.addButton = new LORREVEX.Framework.Controls.LORREVEXButton();
			this.deleteButton = new LORREVEX.Framework.Controls.LORREVEXButton();
			this.basePanel = new System.Windows.Forms.Panel();
			this.listViewPanel = new System.Windows.Forms.Panel();
			this.sendPanel = new System.Windows.Forms.Panel();
			this.messageLabel = new System.Windows.Forms.Label();
			this.commentLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.sendButton = new LORREVEX.Framework.Controls.LORREVEXButton();
			this.traceBox = new LORREVEX.Framework.Controls.TraceBox();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.statusTimer = new System.Windows.Forms.Timer(this.components);
			this.infoTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
			this.AliveCheckTimer = new System.Windows.Forms.Timer(this.components);
			this.listViewContextMenuStrip.SuspendLayout();
			this.basePanel.SuspendLayout();
			this.listViewPanel.SuspendLayout();
			this.sendPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewContextMenuStrip
			// 
			this.listViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.selectToolStripMenuItem,
									this.toolStripMenuItem3,
									this.sendToolStripMenuItem,
									this.toolStripMenuItem2,
									this.moveUpToolStripMenuItem,
									this.moveDownToolStripMenuItem,
									this.toolStripMenuItem4,
									this.deleteToolStripMenuItem,
									this.toolStripMenuItem8,
									this.loadToolStripMenuItem2,
									this.saveToolStripMenuItem2});
			this.listViewContextMenuStrip.Name = "listViewContextMenuStrip";
			this.listViewContextMenuStrip.Size = new System.Drawing.Size(138, 182);
			// 
			// selectToolStripMenuItem
			// 
			this.selectToolStripMenuItem.Enabled = false;
			this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
			this.selectToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.selectToolStripMenuItem.Text = "Select";
			this.selectToolStripMenuItem.Click += new System.EventHandler(this.SelectToolStripMenuItemClick);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(134, 6);
			// 
			// sendToolStripMenuItem
			// 
			this.sendToolStripMenuItem.Enabled = false;
			this.sendToolStripMenuItem.Name = "sendToolStripMenuItem";
			this.sendToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.sendToolStripMenuItem.Text = "Write";
			this.sendToolStripMenuItem.Click += new System.EventHandler(this.SendToolStripMenuItemClick);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(134, 6);
			// 
			// moveUpToolStripMenuItem
			// 
			this.moveUpToolStripMenuItem.Enabled = false;
			this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
			this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.moveUpToolStripMenuItem.Text = "Move up";
			this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.MoveUpToolStripMenuItemClick);
			// 
			// moveDownToolStripMenuItem
			// 
			this.moveDownToolStripMenuItem.Enabled = false;
			this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
			this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.moveDownToolStripMenuItem.Text = "Move down";
			this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.MoveDownToolStripMenuItemClick);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(134, 6);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Enabled = false;
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(134, 6);
			// 
			// loadToolStripMenuItem2
			// 
			this.loadToolStripMenuItem2.Name = "loadToolStripMenuItem2";
			this.loadToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
			this.loadToolStripMenuItem2.Text = "Load";
			this.loadToolStripMenuItem2.Click += new System.EventHandler(this.LoadToolStripMenuItem2Click);
			// 
			// saveToolStripMenuItem2
			// 
			this.saveToolStripMenuItem2.Name = "saveToolStripMenuItem2";
			this.saveToolStripMenuItem2.Size = new System.Drawing.Size(137, 22);
			this.saveToolStripMenuItem2.Text = "Save";
			this.saveToolStripMenuItem2.Click += new System.EventHandler(this.SaveToolStripMenuItem2Click);
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter.Location = new System.Drawing.Point(0, 20);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(500, 3);
			this.splitter.TabIndex = 4;
			this.splitter.TabStop = false;
			// 
			// listView
			// 
			this.listView.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.listView.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.nameHeader,
									this.contentHeader,
									this.infoHeader});
			this.listView.ContextMenuStrip = this.listViewContextMenuStrip;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(4, 3);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(492, 437);
			this.listView.TabIndex = 0;
			this.listView.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.ListViewColumnWidthChanged);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.ListViewSelectedIndexChanged);
			this.listView.DoubleClick += new System.EventHandler(this.ListViewDoubleClick);
			this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListViewKeyDown);
			// 
			// nameHeader
			// 
			this.nameHeader.Text = "Name";
			this.nameHeader.Width = 80;
			// 
			// contentHeader
			// 
			this.contentHeader.Text = "Data";
			this.contentHeader.Width = 200;
			// 
			// infoHeader
			// 
			this.infoHeader.Text = "Comment";
			this.infoHeader.Width = 200;
			// 
			// moveDownButton
			// 
			this.moveDownButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.moveDownButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveDownButton.Enabled = false;
			this.moveDownButton.Location = new System.Drawing.Point(449, 32);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(45, 23);
			this.moveDownButton.TabIndex = 7;
			this.moveDownButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.moveDownButton.Text = "Down";
			this.moveDownButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.MoveDownButtonClick);
			// 
			// moveUpButton
			// 
			this.moveUpButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.moveUpButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveUpButton.Enabled = false;
			this.moveUpButton.Location = new System.Drawing.Point(449, 6);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(45, 23);
			this.moveUpButton.TabIndex = 6;
			this.moveUpButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.moveUpButton.Text = "Up";
			this.moveUpButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.MoveUpButtonClick);
			// 
			// CommentTextBox
			// 
			this.CommentTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.CommentTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.CommentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.CommentTextBox.Location = new System.Drawing.Point(263, 8);
			this.CommentTextBox.Name = "CommentTextBox";
			this.CommentTextBox.Size = new System.Drawing.Size(65, 20);
			this.CommentTextBox.TabIndex = 1;
			this.CommentTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.CommentTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.CommentTextBox.TextChanged += new System.EventHandler(this.CommentTextBoxTextChanged);
			// 
			// nameTextBox
			// 
			this.nameTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.nameTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.nameTextBox.Location = new System.Drawing.Point(71, 8);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(126, 20);
			this.nameTextBox.TabIndex = 0;
			this.nameTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.nameTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.nameTextBox.TextChanged += new System.EventHandler(this.NameTextBoxTextChanged);
			// 
			// MessageTextBox
			// 
			this.MessageTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.MessageTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.MessageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.MessageTextBox.Location = new System.Drawing.Point(71, 34);
			this.MessageTextBox.Name = "MessageTextBox";
			this.MessageTextBox.Size = new System.Drawing.Size(257, 20);
			this.MessageTextBox.TabIndex = 2;
			this.MessageTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.MessageTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.MessageTextBox.TextChanged += new System.EventHandler(this.MessageTextBoxTextChanged);
			// 
			// addButton
			// 
			this.addButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.addButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.Enabled = false;
			this.addButton.Location = new System.Drawing.Point(381, 6);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(62, 23);
			this.addButton.TabIndex = 3;
			this.addButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.addButton.Text = "Add";
			this.addButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.AddButtonClick);
			// 
			// deleteButton
			// 
			this.deleteButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.deleteButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteButton.Enabled = false;
			this.deleteButton.Location = new System.Drawing.Point(381, 32);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(62, 23);
			this.deleteButton.TabIndex = 4;
			this.deleteButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.deleteButton.Text = "Del";
			this.deleteButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.DeleteButtonClick);
			// 
			// basePanel
			// 
			this.basePanel.Controls.Add(this.listViewPanel);
			this.basePanel.Controls.Add(this.sendPanel);
			this.basePanel.Controls.Add(this.traceBox);
			this.basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.basePanel.Location = new System.Drawing.Point(0, 23);
			this.basePanel.Name = "basePanel";
			this.basePanel.Size = new System.Drawing.Size(500, 616);
			this.basePanel.TabIndex = 6;
			// 
			// listViewPanel
			// 
			this.listViewPanel.Controls.Add(this.listView);
			this.listViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPanel.Location = new System.Drawing.Point(0, 108);
			this.listViewPanel.Name = "listViewPanel";
			this.listViewPanel.Size = new System.Drawing.Size(500, 446);
			this.listViewPanel.TabIndex = 4;
			// 
			// sendPanel
			// 
			this.sendPanel.Controls.Add(this.moveDownButton);
			this.sendPanel.Controls.Add(this.moveUpButton);
			this.sendPanel.Controls.Add(this.messageLabel);
			this.sendPanel.Controls.Add(this.commentLabel);
			this.sendPanel.Controls.Add(this.nameLabel);
			this.sendPanel.Controls.Add(this.CommentTextBox);
			this.sendPanel.Controls.Add(this.nameTextBox);
			this.sendPanel.Controls.Add(this.MessageTextBox);
			this.sendPanel.Controls.Add(this.sendButton);
			this.sendPanel.Controls.Add(this.addButton);
			this.sendPanel.Controls.Add(this.deleteButton);
			this.sendPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.sendPanel.Location = new System.Drawing.Point(0, 554);
			this.sendPanel.MinimumSize = new System.Drawing.Size(480, 0);
			this.sendPanel.Name = "sendPanel";
			this.sendPanel.Size = new System.Drawing.Size(500, 62);
			this.sendPanel.TabIndex = 6;
			// 
			// messageLabel
			// 
			this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.messageLabel.AutoSize = true;
			this.messageLabel.Location = new System.Drawing.Point(12, 37);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(53, 13);
			this.messageLabel.TabIndex = 8;
			this.messageLabel.Text = "Message:";
			// 
			// commentLabel
			// 
			this.commentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.commentLabel.AutoSize = true;
			this.commentLabel.Location = new System.Drawing.Point(203, 11);
			this.commentLabel.Name = "commentLabel";
			this.commentLabel.Size = new System.Drawing.Size(54, 13);
			this.commentLabel.TabIndex = 7;
			this.commentLabel.Text = "Comment:";
			// 
			// nameLabel
			// 
			this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(12, 10);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 6;
			this.nameLabel.Text = "Name:";
			// 
			// sendButton
			// 
			this.sendButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.sendButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.sendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sendButton.Enabled = false;
			this.sendButton.Location = new System.Drawing.Point(334, 6);
			this.sendButton.Name = "sendButton";
			this.sendButton.Size = new System.Drawing.Size(41, 49);
			this.sendButton.TabIndex = 5;
			this.sendButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.sendButton.Text = "Write";
			this.sendButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.sendButton.UseVisualStyleBackColor = true;
			this.sendButton.Click += new System.EventHandler(this.SendButtonClick);
			// 
			// traceBox
			// 
			this.traceBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.traceBox.Location = new System.Drawing.Point(0, 0);
			this.traceBox.MaxLogLines = 2000;
			this.traceBox.Name = "traceBox";
			this.traceBox.Padding = new System.Windows.Forms.Padding(4);
			this.traceBox.Size = new System.Drawing.Size(500, 108);
			this.traceBox.TabIndex = 7;
			this.traceBox.Resize += new System.EventHandler(this.LogPanelResize);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.Filter = "XML-Files|*.xml";
			this.saveFileDialog.Title = "Save messages";
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "xml";
			this.openFileDialog.FileName = "openFileDialog1";
			this.openFileDialog.Filter = "XML-Files|*.xml";
			this.openFileDialog.Title = "Load messages";
			// 
			// statusTimer
			// 
			this.statusTimer.Enabled = true;
			this.statusTimer.Tick += new System.EventHandler(this.SatusTimerTick);
			// 
			// infoTextBox
			// 
			this.infoTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
			this.infoTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			this.infoTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.infoTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoTextBox.Location = new System.Drawing.Point(0, 0);
			this.infoTextBox.Name = "infoTextBox";
			this.infoTextBox.ReadOnly = true;
			this.infoTextBox.Size = new System.Drawing.Size(500, 20);
			this.infoTextBox.TabIndex = 9;
			this.infoTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
			this.infoTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
			// 
			// AliveCheckTimer
			// 
			this.AliveCheckTimer.Enabled = true;
			this.AliveCheckTimer.Interval = 10000;
			this.AliveCheckTimer.Tick += new System.EventHandler(this.AliveCheckTimerTick);
			// 
			// Communication
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(500, 300);
			this.ClientSize = new System.Drawing.Size(499, 656);
			this.Controls.Add(this.basePanel);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.infoTextBox);
			this.Name = "Communication";
			this.ShowIcon = false;
			this.Leave += new System.EventHandler(this.CommunicationLeave);
			this.listViewContextMenuStrip.ResumeLayout(false);
			this.basePanel.ResumeLayout(false);
			this.listViewPanel.ResumeLayout(false);
			this.sendPanel.ResumeLayout(false);
			this.sendPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
