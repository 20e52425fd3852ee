using System;
using System.Text;

namespace LORREVEX.Framework.Hardware
{
	/// <summary>
	/// A serial port on an FTDI device, opened by its port identifier: the device's serial number
	/// (interface 0), or for interface n &gt; 0 that number followed by the channel letter ('A' + n).
	/// Text goes over the line as ISO-8859-1, one byte per character.
	/// </summary>
	public class FtdiHardware
	{
		private const byte Xon = 0x11;
		private const byte Xoff = 0x13;
		private static readonly Encoding encoding = Encoding.GetEncoding("iso-8859-1");

		private readonly string port;
		private readonly byte iface;
		private readonly int readBufferSize;
		private readonly uint inTransferSize;
		private readonly uint writeTimeout;
		private readonly uint readTimeout;
		private readonly RS232Parameter rs232Parameter;

		/// <summary>
		/// readBufferSize limits one read of everything waiting; the timeouts (ms) are used when a
		/// call passes 0.
		/// </summary>
		public FtdiHardware(string port, byte iface, decimal readBufferSize, int inTransferSize, uint writeTimeout, decimal readTimeout, RS232Parameter rs232Parameter)
		{
			this.port = port;
			this.iface = iface;
			this.readBufferSize = (int)readBufferSize;
			this.inTransferSize = (uint)inTransferSize;
			this.writeTimeout = writeTimeout;
			this.readTimeout = (uint)readTimeout;
			this.rs232Parameter = rs232Parameter;
			Ftdi = new Ftdi();
		}

		public Ftdi Ftdi { get; private set; }

		/// <summary>
		/// Opens the device and sets the line; a failed setting leaves the device open for Close.
		/// </summary>
		public void Open()
		{
			Check(Ftdi.OpenBySerialNumber(iface == 0 ? port : port + (char)('A' + iface)), "open " + port);
			Check(Ftdi.SetBaudRate(rs232Parameter.BaudRate), "baud rate");
			Check(Ftdi.SetDataCharacteristics(rs232Parameter.DataBits, rs232Parameter.StopBits, rs232Parameter.Parity), "data characteristics");
			Check(Ftdi.SetFlowControl(rs232Parameter.FlowControl, Xon, Xoff), "flow control");
			Check(Ftdi.SetRTS(rs232Parameter.RtsEnabled), "RTS");
			Check(Ftdi.SetDTR(rs232Parameter.DtrEnabled), "DTR");
			Check(Ftdi.SetInTransferSize(inTransferSize), "transfer size");
			Check(Ftdi.SetTimeouts(readTimeout, writeTimeout), "timeouts");
			Clear();
		}

		/// <summary>
		/// Closes the device; a device that never opened is left as it is.
		/// </summary>
		public void Close()
		{
			Ftdi.Close();
		}

		public string GetSerialNumber()
		{
			string serialNumber;
			Check(Ftdi.GetSerialNumber(out serialNumber), "serial number");
			return serialNumber;
		}

		public string GetDescription()
		{
			string description;
			Check(Ftdi.GetDescription(out description), "description");
			return description;
		}

		/// <summary>
		/// Writes the message; timeout 0 uses the write timeout given to the constructor.
		/// </summary>
		public void Send(string message, uint timeout)
		{
			byte[] data = encoding.GetBytes(message);
			uint written = 0;
			Check(Ftdi.SetTimeouts(readTimeout, timeout > 0 ? timeout : writeTimeout), "timeouts");
			Check(Ftdi.Write(data, data.Length, ref written), "write");
			if (written < data.Length)
				throw new TimeoutException(string.Format("FTDI write timeout: {0} of {1} bytes written", written, data.Length));
		}

		/// <summary>
		/// Reads count bytes, waiting up to timeout ms (0: the read timeout); count 0 reads what is
		/// waiting, without waiting. On a timeout it throws or returns the bytes that came.
		/// </summary>
		public byte[] Receive(int count, bool throwTimeoutException, int timeout)
		{
			byte[] buffer = new byte[count > 0 ? count : Math.Min(GetInBytesAvailable(), readBufferSize)];
			uint read = 0;
			Check(Ftdi.SetTimeouts(timeout > 0 ? (uint)timeout : readTimeout, writeTimeout), "timeouts");
			Check(Ftdi.Read(buffer, (uint)buffer.Length, ref read), "read");
			if (read < buffer.Length)
			{
				if (throwTimeoutException)
					throw new TimeoutException(string.Format("FTDI read timeout: {0} of {1} bytes read", read, buffer.Length));
				Array.Resize(ref buffer, (int)read);
			}
			return buffer;
		}

		/// <summary>
		/// Reads up to endOfString and returns the text before it. On a timeout (0: the read
		/// timeout) it throws or returns what came without an end.
		/// </summary>
		public string ReceiveLine(string endOfString, bool throwTimeoutException, int timeout)
		{
			StringBuilder line = new StringBuilder();
			int start = Environment.TickCount;
			int wait = timeout > 0 ? timeout : (int)readTimeout;
			while (!line.ToString().EndsWith(endOfString, StringComparison.Ordinal))
			{
				int left = wait - (Environment.TickCount - start);
				byte[] received = left > 0 ? Receive(1, false, left) : new byte[0];
				if (received.Length == 0)
				{
					if (throwTimeoutException)
						throw new TimeoutException("FTDI read timeout: no end of string after \"" + line + "\"");
					return line.ToString();
				}
				line.Append(encoding.GetString(received));
			}
			return line.ToString(0, line.Length - endOfString.Length);
		}

		public int GetInBytesAvailable()
		{
			uint count = 0;
			Check(Ftdi.GetRxBytesAvailable(ref count), "bytes available");
			return (int)count;
		}

		/// <summary>
		/// Drops what is waiting to be read.
		/// </summary>
		public void Clear()
		{
			Check(Ftdi.Purge(), "purge");
		}

		private static void Check(Ftdi.FT_STATUS status, string action)
		{
			if (status != Ftdi.FT_STATUS.FT_OK)
				throw new Exception("FTDI " + action + " failed: " + status);
		}
	}
}
