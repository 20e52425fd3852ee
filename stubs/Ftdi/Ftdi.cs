// Stands in for the FTDI chip maker's managed D2XX wrapper (not the real one), under the name the
// framework uses: a loopback device with no hardware. What is written can be read back, CTS and
// DSR follow RTS and DTR as on a loopback plug, and the serial number and description come from
// the name the device is opened with. Written from the callers (FTDI.cs, FtdiHardware.cs).
using System;
using System.Collections.Generic;
using System.Threading;

namespace LORREVEX.Framework.Hardware
{
	/// <summary>
	/// One loopback device.
	/// </summary>
	public class Ftdi
	{
		/// <summary>
		/// Result of every device call.
		/// </summary>
		public enum FT_STATUS
		{
			FT_OK,
			FT_DEVICE_NOT_FOUND,
			FT_DEVICE_NOT_OPENED,
			FT_INVALID_PARAMETER
		}

		private const byte ModemStatusCts = 0x10;
		private const byte ModemStatusDsr = 0x20;

		private readonly Queue<byte> received = new Queue<byte>();
		private string serialNumber;
		private bool rts;
		private bool dtr;
		private uint readTimeout;

		/// <summary>
		/// Opens the device with this serial number; any name but an empty one is a device.
		/// </summary>
		public FT_STATUS OpenBySerialNumber(string serial)
		{
			if (string.IsNullOrEmpty(serial))
				return FT_STATUS.FT_DEVICE_NOT_FOUND;
			serialNumber = serial;
			lock (received)
				received.Clear();
			return FT_STATUS.FT_OK;
		}

		private bool IsOpen
		{
			get { return serialNumber != null; }
		}

		public FT_STATUS Close()
		{
			if (!IsOpen)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			serialNumber = null;
			return FT_STATUS.FT_OK;
		}

		public FT_STATUS GetSerialNumber(out string serial)
		{
			serial = serialNumber ?? string.Empty;
			return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS GetDescription(out string description)
		{
			description = IsOpen ? "Loopback " + serialNumber : string.Empty;
			return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
		}

		public FT_STATUS SetBaudRate(uint baudRate)
		{
			return Check(baudRate > 0);
		}

		/// <summary>
		/// dataBits 7 or 8; stopBits 0 (one) or 2 (two); parity 0 none, 1 odd, 2 even, 3 mark, 4 space.
		/// </summary>
		public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity)
		{
			return Check((dataBits == 7 || dataBits == 8) && (stopBits == 0 || stopBits == 2) && parity <= 4);
		}

		/// <summary>
		/// flowControl 0x0000 none, 0x0100 RTS/CTS, 0x0400 XON/XOFF, or both.
		/// </summary>
		public FT_STATUS SetFlowControl(ushort flowControl, byte xon, byte xoff)
		{
			return Check((flowControl & ~0x0500) == 0);
		}

		public FT_STATUS SetRTS(bool enable)
		{
			rts = enable;
			return Check(true);
		}

		public FT_STATUS SetDTR(bool enable)
		{
			dtr = enable;
			return Check(true);
		}

		/// <summary>
		/// USB transfer size in bytes (64..65536); a loopback moves everything at once.
		/// </summary>
		public FT_STATUS SetInTransferSize(uint size)
		{
			return Check(size >= 64 && size <= 65536);
		}

		/// <summary>
		/// Read waits up to readTimeout ms for the bytes asked for; a loopback write never waits.
		/// </summary>
		public FT_STATUS SetTimeouts(uint readTimeout, uint writeTimeout)
		{
			this.readTimeout = readTimeout;
			return Check(true);
		}

		public FT_STATUS Write(byte[] data, int count, ref uint written)
		{
			written = 0;
			if (!IsOpen)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			lock (received)
			{
				for (int i = 0; i < count; i++)
					received.Enqueue(data[i]);
				Monitor.PulseAll(received);
			}
			written = (uint)count;
			return FT_STATUS.FT_OK;
		}

		/// <summary>
		/// Reads up to count bytes; fewer when the read timeout passes first.
		/// </summary>
		public FT_STATUS Read(byte[] buffer, uint count, ref uint read)
		{
			read = 0;
			if (!IsOpen)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			int start = Environment.TickCount;
			lock (received)
			{
				int left;
				while (received.Count < count && (left = (int)readTimeout - (Environment.TickCount - start)) > 0)
					Monitor.Wait(received, left);
				while (read < count && received.Count > 0)
					buffer[read++] = received.Dequeue();
			}
			return FT_STATUS.FT_OK;
		}

		public FT_STATUS GetRxBytesAvailable(ref uint count)
		{
			lock (received)
				count = (uint)received.Count;
			return Check(true);
		}

		/// <summary>
		/// Drops what is waiting to be read.
		/// </summary>
		public FT_STATUS Purge()
		{
			lock (received)
				received.Clear();
			return Check(true);
		}

		/// <summary>
		/// CTS (0x10) and DSR (0x20) as the loopback plug feeds them back from RTS and DTR.
		/// </summary>
		public FT_STATUS GetModemStatus(ref byte modemStatus)
		{
			modemStatus = (byte)((rts ? ModemStatusCts : 0) | (dtr ? ModemStatusDsr : 0));
			return Check(true);
		}

		private FT_STATUS Check(bool valid)
		{
			if (!IsOpen)
				return FT_STATUS.FT_DEVICE_NOT_OPENED;
			return valid ? FT_STATUS.FT_OK : FT_STATUS.FT_INVALID_PARAMETER;
		}
	}
}
