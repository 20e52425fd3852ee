namespace LORREVEX.Framework.Hardware
{
	/// <summary>
	/// Line settings of a serial port, in the values the FTDI device takes: StopBits 0 (one) or 2
	/// (two), Parity 0 none, 1 odd, 2 even, 3 mark, 4 space, FlowControl 0x0000 none, 0x0100
	/// RTS/CTS, 0x0400 XON/XOFF.
	/// </summary>
	public class RS232Parameter
	{
		public uint BaudRate { get; set; }

		public byte DataBits { get; set; }

		public byte StopBits { get; set; }

		public byte Parity { get; set; }

		public ushort FlowControl { get; set; }

		public bool RtsEnabled { get; set; }

		public bool DtrEnabled { get; set; }
	}
}
