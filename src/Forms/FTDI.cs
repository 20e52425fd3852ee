/*
 * Drives a serial line through an FtdiHardware port as a Line subclass, creating the port lazily
 * the first time it is needed. OpenPort builds the port from LineOptions, translating the options'
 * index values for stop bits, parity and flow control into the codes RS232Parameter expects, and
 * caches the parsed end-of-string in ParsedEndOfString. PortWrite, PortRead and Clear each call
 * OpenPort(false) first, so the port field is the shared state that marks the line as open, and
 * ClosePort nulls it. When LineOptions.IsSerIOModul is set, writes are wrapped in a
 * length-prefixed frame and replies that start with the same lead character are reshaped into "CC
 * DDDD" form. PortWrite, PortRead, ClosePort, IsOpen and Clear do nothing, or return empty or
 * false, when LineOptions.Active is off.
 */
#region using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORREVEX.Framework.Logger;

using LORREVEX.Framework.Options;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Hardware;
using System.ComponentModel;
using LORREVEX.Framework.Tools;

#endregion

namespace LORREVEX.Framework.Forms {
	/// <summary>
	/// FTDI class
	/// </summary>
	public class FTDI : Line {
		#region Private members
		/// <summary>
		/// port
		/// </summary>
		FtdiHardware port;
		/// <summary>
		/// serialNumber
		/// </summary>
		string serialNumber = string.Empty;
		/// <summary>
		/// description
		/// </summary>
		string description = string.Empty;

		#endregion
		#region Private utility methods
		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			// components is only created by InitializeComponent in the parameterless constructor,
			// so it stays null for instances built with the full constructor and this step is
			// skipped.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		/// <summary>
		/// components
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region Constructors

		/// <summary>
		/// FTDI constructor
		/// </summary>
		/// <param name="logger"></param>
		/// <param name="trace"></param>
		/// <param name="title"></param>
		/// <param name="lineOptions"></param>
		/// <param name="instance"></param>
		public FTDI(Logger.Logger logger, Trace trace, string title, LineOptions lineOptions, int instance)
			: base(logger,
					trace, 
					title, 
					lineOptions, 
					instance,
					lineOptions.IsSerIOModul ? false : true,  // line txd visible
					"",                                       // txd label
					false,                                    // txd data tag
					"Type",                                   // txd control
					new string[] { },                         // txd items
					false,                                    // txd2 visible
					"Type2",                                  // txd2 label
					new string[] { },                         // txd2 items
					lineOptions.IsSerIOModul ? true : false,  // rxd visible
					lineOptions.IsSerIOModul ? "Command" : "", // rxd label
					false,                                    // rxd data tag
					"",                                       // rxd caption
					false,                                    // rxd visible
					"",                                       // rxd hex caption
					new string[] { "Time", "Type", "Data", "Comment" },  // list view caption
					new int[] {60, 60, 180, 120},             // list view column length
					true,                                     // enter 
					false,                                    // show enter
					true,                                     // clear
					false,                                    // tabbed assembly
					"", 
					false,
					false,
					true
				) {
			// The passed LineOptions is changed before any port exists, so OpenPort later parses
			// this escape string into ParsedEndOfString instead of the configured terminator.
			if (lineOptions.IsSerIOModul) {
				lineOptions.EndOfString = @"\x0D";
			}
		}

		/// <summary>
		/// FTDI constructor
		/// </summary>
		public FTDI() {
			InitializeComponent();
		}

		#endregion
		#region Protected base class overrides

		/// <summary>
		/// OpenPort
		/// </summary>
		/// <param name="forceReconnect"></param>
		public override void OpenPort(bool forceReconnect) {
			// An inactive line touches no hardware, but base.OpenPort below still runs.
			if (LineOptions.Active) {
				// A forced reconnect nulls the existing port so the check below falls through and
				// a new port is built; without it, an open port returns at once and base.OpenPort
				// is not called again.
				if (forceReconnect)
					ClosePort();
				if (port != null)
					return;
				
				try {
					// Parsing happens inside the try, so a bad end-of-string also ends in the
					// catch with port left null.
					ParsedEndOfString = NumTools.ParseString(LineOptions.EndOfString);
		
					// Interface number 0 and in-transfer size 500 are fixed; the other settings
					// come from LineOptions, with WriteTimeout cast to uint.
					port = new FtdiHardware(LineOptions.Port,  // Port
						0,                                     // ftdiInterfaceNumber
						LineOptions.ReadBufferSize,            // readBufferSize
						500,                                   // inTransferSize
						(uint)LineOptions.WriteTimeout,        // writeTimeout
						LineOptions.ReadTimeout,               // readTimeout
						GetRS232Parameter());

					port.Open();
				} catch {
					// Any failure in parsing, building or opening resets port to null so the next
					// call retries from scratch, and the original exception still propagates.
					ClosePort();
					throw;
				}

				// Cached once per open so UpdateStatus can show them without querying the device
				// again.
				serialNumber = port.GetSerialNumber();
				description = port.GetDescription();

				Logger.Log(GetType().ToString(), LogLevel.Info, "Port open");
			}
			base.OpenPort(forceReconnect);
		}

		/// <summary>
		/// GetRS232Parameter
		/// </summary>
		/// <returns></returns>
		RS232Parameter GetRS232Parameter() {
			// Convert.ToUInt32 throws for a baud rate that does not fit a uint, and the stop-bit
			// helper throws for unsupported indexes; both land in OpenPort's catch.
			RS232Parameter rs232Parameter = new RS232Parameter {
				BaudRate = Convert.ToUInt32(LineOptions.Baudrate),
		        DataBits = (Byte)LineOptions.DataBits,
		        StopBits = GetFTDIStopBits(LineOptions.StopBits),
		        Parity = GetFTDIParity(LineOptions.Partiy),
		        FlowControl = GetFTDIFlowControl(LineOptions.Handshake),
				RtsEnabled = LineOptions.RtsEnabled,
				DtrEnabled = LineOptions.DtrEnabled
			};
			return rs232Parameter;
		}

		/// <summary>
		/// GetFTDIFlowControl
		/// </summary>
		/// <param name="handshake"></param>
		/// <returns></returns>
		static ushort GetFTDIFlowControl(int handshake) {
			// Indexes outside 0 to 3 fall back to the same code as index 0.
			switch (handshake) {
				case 0: return 0x0000;
				case 1: return 0x0100;
				case 2: return 0x0500;
				case 3: return 0x0400;
				default: return 0x0000;
			}
		}

		/// <summary>
		/// GetFTDIStopBits
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected static byte GetFTDIStopBits(int index) {
			// Index 1 gives 0 and index 3 gives 2; indexes 0 and 2 throw, which during OpenPort
			// closes the port and rethrows.
			byte stopBits = 0;
			switch (index) {
				case 0:
					throw new Exception("None stop bits not suported");
				case 1:
					stopBits = 0;
					break;
				case 2:
					throw new Exception("1.5 stop bits not suported");
				case 3:
					stopBits = 2;
					break;
			}
			return stopBits;
		}

		/// <summary>
		/// GetFTDIParity
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected static byte GetFTDIParity(int index) {
			// Option indexes 0 to 4 map to codes 2, 3, 0, 1 and 4, so the two numberings agree
			// only for index 4.
			byte parity = 0;
			switch (index) {
				case 0:
					parity = 2;
					break;
				case 1:
					parity = 3;
					break;
				case 2:
					parity = 0;
					break;
				case 3:
					parity = 1;
					break;
				case 4:
					parity = 4;
					break;
			}
			return parity;
		}
		/// <summary>
		/// ClosePort
		/// </summary>
		public override void ClosePort() {
			if (!LineOptions.Active)
				return;
			// Nulling the port makes IsOpen report false and lets the next OpenPort build a fresh
			// one.
			if (port != null) {
				port.Close();
				port = null;
			}
			// Runs even when no port was open.
			EnableButtons();
		}

		/// <summary>
		/// PortWrite
		/// </summary>
		/// <param name="traceLevel"></param>
		/// <param name="name"></param>
		/// <param name="message"></param>
		/// <param name="comment"></param>
		/// <param name="writeTimeout"></param>
		/// <param name="endOfString"></param>
		/// <returns></returns>
		public override string PortWrite(TraceLevel traceLevel, string name, string message, string comment, int writeTimeout, string endOfString) {
			if (!LineOptions.Active)
				return string.Empty;
			try {
				// The message is logged before opening and before SerIO framing, so the log shows
				// the text as the caller passed it.
				Logging(traceLevel, message, false, true, comment);

				OpenPort(false);

				// An empty argument means the configured terminator; if ParsedEndOfString is empty
				// too, nothing is appended at send time.
				if (endOfString == string.Empty)
					endOfString = ParsedEndOfString;

				if (LineOptions.IsSerIOModul) {
					if (message.Length < 2)
						throw new Exception("Invalid message format (CC[ DDDD]... CC = Command, DD = data)");
					if (message.Length > 2) {
						if (message.Substring(2, 1) != " ")
							throw new Exception("Invalid message format (CC[ DDDD]... CC = Command, DD = data)");
						message = message.Remove(2, 1);
					}
					// Example with address 3: "AB 1234" has its space at index 2 removed to give
					// "AB1234", length 6 becomes "06", and the frame is '\x12' + "3" + "06" +
					// "AB1234"; a bare "AB" gets length "02".
					message = '\x12' + LineOptions.SerIOAddress.ToString() + message.Length.ToString("X2") + message;
				}

				// The terminator is appended after framing, so it is not counted in the length
				// field.
				port.Send(endOfString == string.Empty ? message : message + endOfString, (uint)writeTimeout);
				this.Logger.Log(this.GetType().ToString(), LogLevel.Debug, "Finished port.Send");
			} catch (Exception e) {
				// The error text is added to the log view only when called on the control's own
				// thread; in every case the exception is rethrown.
				if (!InvokeRequired)
					AddLogLine(e.Message);
				throw;
			}
			return string.Empty;
		}

		/// <summary>
		/// WaitForCTS
		/// </summary>
		/// <param name="timeout"></param>
		public override void WaitForCts(int timeout) {
			// http://www.ftdichip.com/Support/Documents/FAQ_Files/Software%20coding%20techniques/591-600/FAQ593%20(Serial%20Port%20Control%20Signals)[1].pdf
			byte pucModemStatus = 0;
			const byte MASK_CTS = 0x10;
			bool ctsOk = false;
			// Subtracting TickCount values stays correct across its wraparound because int
			// subtraction wraps the same way.
			int sartTime = Environment.TickCount;
			Hardware.Ftdi.FT_STATUS status;
			// Busy-polls with no pause; the body runs at least once, so a timeout of 0 still
			// checks CTS once.
			do {
				status = port.Ftdi.GetModemStatus(ref pucModemStatus);
				if ((status == Hardware.Ftdi.FT_STATUS.FT_OK) && ((pucModemStatus & MASK_CTS) == MASK_CTS))
					ctsOk = true;
			} while (((Environment.TickCount - sartTime) < timeout) && (!ctsOk));

			// The message carries the last status and modem status byte read.
			if (!ctsOk)
				throw new Exception("FTDI CTS Error: " + status + " ;  ModemStatus: " + pucModemStatus);
		}

		/// <summary>
		/// PortRead
		/// </summary>
		/// <param name="traceLevel"></param>
		/// <param name="name"></param>
		/// <param name="comment"></param>
		/// <param name="readTimeout"></param>
		/// <param name="count"></param>
		/// <param name="endOfString"></param>
		/// <param name="throwTimeoutException"></param>
		/// <param name="messageType"></param>
		/// <returns></returns>
		public override string PortRead(TraceLevel traceLevel, string name, string comment, int readTimeout, int count, string endOfString, bool throwTimeoutException, string messageType) {
			if (!LineOptions.Active)
				return string.Empty;
			try {
				OpenPort(false);
		
				// A timeout of 0 is treated as 3000.
				if (readTimeout == 0)
					readTimeout = 3000;
		
				Logger.Log(GetType().ToString(), LogLevel.Debug, "Start port.Receive");
				string ret;
				// A positive count reads exactly that many bytes; otherwise a null endOfString
				// means no terminator while an empty one means the configured ParsedEndOfString.
				if (count > 0) {
					// read number of bytes
					Byte[] readBuffer = port.Receive(count, throwTimeoutException, readTimeout);
					ret = ByteArrayToString(readBuffer);
				} else {
					// read until eof
					if (endOfString == null)
						endOfString = string.Empty;
					else if (endOfString == string.Empty) {
						endOfString = ParsedEndOfString;
					}
		
					// Without a terminator, Receive gets count 0, no throw flag and timeout 0, so
					// readTimeout and throwTimeoutException are not passed on here.
					ret = endOfString == string.Empty
						? ByteArrayToString(port.Receive(0, false, 0))
						: port.ReceiveLine(endOfString, throwTimeoutException, readTimeout);
				}
				// Empty results are neither reshaped nor logged.
				if (ret != String.Empty) {
					if (LineOptions.IsSerIOModul) {
						// The first two characters are dropped and a space inserted after the next
						// two, so "\x12" + "1" + "AB12" becomes "AB 12"; a reply shorter than four
						// characters makes Substring throw.
						if (ret.StartsWith("\x12")) 
							ret = ret.Substring(2, 2) + " " + ret.Substring(4);
					}
					Logging(traceLevel, ret, false, false, comment);
				}
         
				return ret;
			} catch (Exception e) {
				if (!InvokeRequired)
					AddLogLine(e.Message);
				throw;
			}
		}

		/// <summary>
		/// IsOpen
		/// </summary>
		/// <returns></returns>
		public override bool IsOpen() {
			// Only the port reference is checked, not the device state.
			if (!LineOptions.Active) 
				return false;
			return port != null;
		}

		/// <summary>
		/// UpdateStatus
		/// </summary>
		protected override void UpdateStatus() {
			// Without a port, IsActive() tells closed from inactive; with one, the input byte
			// count is queried on each call.
			infoTextBox.Text = (port == null)
				? (IsActive() ? "Port closed" : "Port not active")
				: string.Format("Port open (description: {0}, serial number: {1}, bytes to read: {2})", description, serialNumber,
									port.GetInBytesAvailable());
		}

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear() {
			if(!LineOptions.Active)
				return;

			// Clearing a closed active line opens it first.
			OpenPort(false);
			port.Clear();
		}

		/// <summary>
		/// DataAvailable
		/// </summary>
		/// <returns></returns>
		public override bool DataAvailable() {
			// Unlike the other operations this neither checks Active nor opens the port, and
			// reports false while the port is null.
			int bytesAvailable = 0;
			if (port != null)
				bytesAvailable = port.GetInBytesAvailable();
			return bytesAvailable > 0;
		}

		#endregion
	}
}
