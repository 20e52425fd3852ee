/*
 * Runs hardware classes against loopback ports and checks their results: an FTDI line on LOOP1
 * echoing what it writes, and a line in SerIO mode framing commands. NICANDriver calls on CAN0
 * send and read back a frame. ToolsWrapper is queried, and the Interpreter builds a script that
 * its Step runs through events. Info reads a line's private info text box, where status messages
 * land.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Hardware;
using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.TestManager;
using LORREVEX.Framework.Tools;
using Xunit;

namespace LORREVEX.Tests
{
	public class HardwareTests
	{
		private static string Info(Line line)
		{
			return ((TextBox)typeof(Line).GetField("infoTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(line)).Text;
		}

		[Fact]
		public void FtdiOpensWritesReadsBackWaitsForCtsAndCloses()
		{
			Ui.Run(() =>
			{
				Logger logger = new Logger(System.IO.Path.Combine(Ui.NewDataFolder(), "Test.log"));
				FTDI ftdi = new FTDI(logger, null, "FTDI", new LineOptions { Active = true, Port = "LOOP1", EndOfString = @"\r\n", ReadTimeout = 3000 }, 0);
				Func<string, bool> enabled = name => Ui.Find(ftdi, name).Enabled;
				// Before the port is open, only open and read are enabled.
				Assert.True(enabled("openButton") && enabled("readButton"));
				Assert.False(enabled("closeButton") || enabled("writeButton"));
				ftdi.OpenPort(false);
				Assert.Equal("Port open (description: Loopback LOOP1, serial number: LOOP1, bytes to read: 0)", Info(ftdi));
				ftdi.PortWrite(TraceLevel.Normal, "", "hello", "", 0, "");
				Assert.True(ftdi.DataAvailable());
				// The loopback returns the written text, and reading it empties the buffer.
				Assert.Equal("hello", ftdi.PortRead(TraceLevel.Normal, "", "", 0, 0, "", true, ""));
				Assert.False(ftdi.DataAvailable());
				System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
				// With nothing to read, the call returns an empty string well within the 3000 ms
				// ReadTimeout of the options, so the 100 given here bounds the wait.
				Assert.Equal("", ftdi.PortRead(TraceLevel.Normal, "", "", 100, 0, "", false, ""));
				Assert.True(watch.ElapsedMilliseconds < 1500);
				ftdi.WaitForCts(100);
				ftdi.ClosePort();
				Assert.False(ftdi.IsOpen());
				Assert.Equal("Port closed", Info(ftdi));
			});
		}

		[Fact]
		public void FtdiFramesSerIOCommandsAndParsesReplies()
		{
			Ui.Run(() =>
			{
				Logger logger = new Logger(System.IO.Path.Combine(Ui.NewDataFolder(), "Test.log"));
				FTDI ftdi = new FTDI(logger, null, "SerIO", new LineOptions { Active = true, Port = "LOOP2", IsSerIOModul = true, SerIOAddress = 3 }, 0);
				ftdi.PortWrite(TraceLevel.Normal, "", "AB 1234", "", 0, "");
				FtdiHardware port = (FtdiHardware)typeof(FTDI).GetField("port", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ftdi);
				// In SerIO mode the written text goes out framed: a leading byte, the address 3,
				// further characters and a trailing CR, with the space of AB 1234 removed; reading
				// undoes it, so the reply CD5678 reads back as CD 5678.
				Assert.Equal("\x12" + "306AB1234\r", Encoding.GetEncoding("iso-8859-1").GetString(port.Receive(0, false, 0)));
				port.Send("\x12" + "3CD5678\r", 0);
				Assert.Equal("CD 5678", ftdi.PortRead(TraceLevel.Normal, "", "", 0, 0, "", true, ""));
			});
		}

		[Fact]
		public void NicanReadsBackAWrittenFrame()
		{
			// Five attributes configure CAN0 before opening: baud rate 125000, start on open, a
			// read queue of 10 and don't-care masks.
			uint[] ids = { NICANDriver.NcAttrBaudRate, NICANDriver.NcAttrStartOnOpen, NICANDriver.NcAttrReadQLen, NICANDriver.NcAttrCANMaskStd, NICANDriver.NcAttrCANMaskXtd };
			uint[] values = { 125000, 1, 10, NICANDriver.NcCANMaskStdDontcare, NICANDriver.NcCANMaskXtdDontcare };
			Assert.Equal(0u, NICANDriver.ncConfig("CAN0", (uint)ids.Length, ids, values));
			uint handle = 0;
			Assert.Equal(0u, NICANDriver.ncOpenObject("CAN0", ref handle));
			NICANDriver.FrameTx tx = new NICANDriver.FrameTx { ArbitrationId = 0x123, DataLength = 2, Data = new byte[] { 0xAA, 0x55, 0, 0, 0, 0, 0, 0 } };
			// The frame carries ID 0x123 and two data bytes; the read after the wait must return
			// the same ID, length and all eight data bytes.
			Assert.Equal(0u, NICANDriver.ncWrite(handle, 14, ref tx));
			uint state = 0;
			Assert.Equal(0u, NICANDriver.ncWaitForState(handle, NICANDriver.NcStReadAvail, 1000, ref state));
			Assert.Equal(NICANDriver.NcStReadAvail, state);
			NICANDriver.FrameRx rx = new NICANDriver.FrameRx();
			Assert.Equal(0u, NICANDriver.ncRead(handle, 22, ref rx));
			Assert.Equal(0x123u, rx.ArbitrationId);
			Assert.Equal(2, rx.DataLength);
			Assert.Equal(tx.Data, rx.Data);
			// Passing 10 instead of 22 as the second argument makes ncRead fail, and
			// NICANException turns that status into a message beginning Invalid parameter.
			Assert.StartsWith("Invalid parameter", new NICANException(NICANDriver.ncRead(handle, 10, ref rx)).Message);
			Assert.Equal(0u, NICANDriver.ncCloseObject(handle));
		}

		[Fact]
		public void ToolsIsNotRegistered()
		{
			Assert.Equal(0, ToolsWrapper.IsRegisteredEx("ZENDARO", "ZENDAROMonitor", "."));
		}

		[Fact]
		public void InterpreterHandsTheScriptToTheStepAndReturnsP0()
		{
			Step step = new Step();
			Interpreter interpreter = new Interpreter(step);
			string script = null;
			string global = null;
			// The handler plays the executing side: it records the script and sets P0, which
			// Execute returns.
			step.ExecuteInterpreterEvent += text => { script = text; interpreter.SetParameter(0, 2.5); };
			step.SetGlobalVarEvent += (name, value) => global = name + "=" + value;
			Assert.Equal(2.5, interpreter.Execute("Proc", IPType.Real, 1.5, "a'b"));
			// Arguments follow P0 in order: 1.5 becomes P1 as real, a'b becomes P2 as string with
			// its quote doubled, and Proc's result is assigned to P0.
			Assert.Equal(string.Join(Environment.NewLine, "static", "  P0 : real = 0;", "  P1 : real = 1.5;", "  P2 : string = 'a''b';", "step", "  P0 := Proc (P1, P2);", "end.", ""), script);
			interpreter.SetGlobalVar("Serial", "42");
			Assert.Equal("Serial=42", global);
		}
	}
}
