/*
 * Runs the main form against a LinePeer on a local port and checks what the peer receives and what
 * the program shows. The tests cover the menus and the windows they open, and the Communication
 * window's sending and message library. They also cover reconnecting after a refusal, incoming
 * telegrams for serial number and status, and a peer dropping mid-telegram. Result and tester
 * telegrams are sent through ZendaroInterface and the Simulation window, and options change
 * through the dialog, a restart and presets. Text and Click reach private controls by field name,
 * and Received looks for a substring in the telegrams the peer has collected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Forms;
using LORREVEX.Options;
using LORREVEX.ZENDARO;
using Xunit;

namespace LORREVEX.Tests
{
	/// <summary>
	/// ZENDARO as the station uses it, with a loopback line controller.
	/// </summary>
	public class ZendaroTests
	{
		private static string Text(Control owner, string field)
		{
			return Ui.Field<Control>(owner, field).Text;
		}

		private static void Click(Control owner, string button)
		{
			Ui.Field<Button>(owner, button).PerformClick();
		}

		private static bool Received(LinePeer peer, string part)
		{
			// A substring match, so "<ALIVE" accepts an alive telegram with any attributes.
			return Ui.WaitFor(() => peer.Telegrams.Any(t => t.Contains(part)));
		}

		[Fact]
		public void ProgramStartsWithItsMenusAndTheWindowsOpenFromThem()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				// Exactly these three top menus, in this order.
				Assert.Equal(new[] { "File", "Windows", "Adapter" }, mainForm.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
				foreach (string[] item in new[] { new[] { "Windows", "Trace" }, new[] { "Windows", "Logging" }, new[] { "Windows", "Script editor" },
					new[] { "Adapter", "Communication" }, new[] { "Adapter", "Serial number" }, new[] { "Adapter", "Simulation" } })
				{
					Ui.MenuItem(mainForm, item).PerformClick();
					// The Serial number item shows the window tabbed "Adapter"; every other item's
					// window carries the item's own text.
					Assert.Contains(mainForm.DockPanel.Contents, c => !c.DockHandler.IsHidden && c.DockHandler.Form.Visible && c.DockHandler.TabText == (item[1] == "Serial number" ? "Adapter" : item[1]));
				}
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void CommunicationTalksWithThePeerAndKeepsItsMessageLibrary()
		{
			using (LinePeer peer = new LinePeer())
				Ui.Run(() =>
				{
					// RemotePort is set before start so the program connects to this peer.
					ZendaroMainForm mainForm = Ui.StartProgram(o => o.CommunicationOptions.RemotePort = peer.Port);
					Communication communication = mainForm.Communication;
					communication.MainMenuItem.PerformClick();
					Assert.True(Received(peer, "<ALIVE s_machine=\"ICT\" />"));
					Assert.True(Ui.WaitFor(() => Text(communication, "infoTextBox") == "Socket open"));

					Ui.Field<Control>(communication, "MessageTextBox").Text = "<ZENDARO><PING /></ZENDARO>";
					Click(communication, "sendButton");
					Assert.True(Received(peer, "<PING />"));

					ListView library = Ui.Field<ListView>(communication, "listView");
					foreach (string name in new[] { "one", "two", "three" })
					{
						Ui.Field<Control>(communication, "nameTextBox").Text = name;
						Click(communication, "addButton");
					}
					// Moving up and then deleting leaves "one", "two", so both buttons act on
					// "three", the entry just added.
					Click(communication, "moveUpButton");
					Click(communication, "deleteButton");
					Assert.Equal(new[] { "one", "two" }, communication.CommunicationOptions.Messages.Select(m => m.Name).ToArray());

					string file = Path.Combine(mainForm.Program.DataPath, "messages.xml");
					Ui.AnswerFileDialog(file);
					Ui.Field<ToolStripMenuItem>(communication, "saveToolStripMenuItem2").PerformClick();
					library.Items[0].Selected = true;
					// After saving, entry 0 is deleted, so loading the file must bring the count
					// back to 2.
					Click(communication, "deleteButton");
					Ui.AnswerFileDialog(file);
					Ui.Field<ToolStripMenuItem>(communication, "loadToolStripMenuItem2").PerformClick();
					Assert.Equal(2, library.Items.Count);

					library.Items[1].Selected = true;
					// Both entries were added while MessageTextBox held the PING telegram. Sending
					// "two" therefore shows its name and delivers a second PING.
					Ui.Field<ToolStripMenuItem>(communication, "sendToolStripMenuItem").PerformClick();
					Assert.Equal("two", Text(communication, "nameTextBox"));
					Assert.True(Ui.WaitFor(() => peer.Telegrams.Count(t => t.Contains("<PING />")) == 2));

					// A file with an empty MessageHelper root loads as no messages and empties the
					// list.
					File.WriteAllText(file, "<MessageHelper />");
					Ui.AnswerFileDialog(file);
					Ui.Field<ToolStripMenuItem>(communication, "loadToolStripMenuItem2").PerformClick();
					Assert.Equal(0, library.Items.Count);
					mainForm.ForceClose();
				});
		}

		[Fact]
		public void CommunicationReportsARefusedConnectionAndKeepsTrying()
		{
			int port;
			// The peer is disposed at once, so nothing listens on this port and the first
			// connection is refused.
			using (LinePeer closed = new LinePeer())
				port = closed.Port;
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram(o => { o.CommunicationOptions.RemotePort = port; o.CommunicationOptions.AliveCheckInterval = 1; });
				ListView trace = Ui.TraceList(mainForm.Communication);
				// Once the refusal shows in the trace, a peer opened on the same port must still
				// receive an alive telegram, so the program keeps reconnecting.
				Assert.True(Ui.WaitFor(() => trace.Items.Cast<ListViewItem>().Any(i => i.Text.Contains("refused"))));
				using (LinePeer peer = new LinePeer(port))
					Assert.True(Received(peer, "<ALIVE"));
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void PeerTelegramsSetSerialNumberAndStatusOfTheAdapter()
		{
			using (LinePeer peer = new LinePeer())
				Ui.Run(() =>
				{
					ZendaroMainForm mainForm = Ui.StartProgram(o => o.CommunicationOptions.RemotePort = peer.Port);
					ZendaroInterface zendaro = new ZendaroInterface(mainForm);
					Assert.True(Received(peer, "<ALIVE"));
					// Only telegrams for s_machine "ICT" are expected to count: SN42 is taken,
					// while SN43 for "AOI" must leave it unchanged.
					peer.Send("<ZENDARO><LP_IN_POS s_code=\"SN42\" s_machine=\"ICT\" /></ZENDARO>");
					Assert.True(Ui.WaitFor(() => zendaro.GetSerialNumber() == "SN42"));
					Assert.Equal("SN42", Text(mainForm.Adapter, "serialNumberTextBox"));

					peer.Send("<ZENDARO><LP_IN_POS s_code=\"SN43\" s_machine=\"AOI\" /></ZENDARO>");
					peer.Send("<ZENDARO><STATE s_status=\"NOK\" s_message=\"Emergency stop\" s_machine=\"ICT\" /></ZENDARO>");
					// Status and message are joined by a colon. The serial number is checked only
					// after this later STATE telegram has taken effect.
					Assert.True(Ui.WaitFor(() => zendaro.GetStatus() == "NOK:Emergency stop"));
					Assert.Equal("SN42", zendaro.GetSerialNumber());
					mainForm.ForceClose();
				});
		}

		[Fact]
		public void APeerClosingInTheMiddleOfATelegramDoesNotFreezeTheWindow()
		{
			using (LinePeer peer = new LinePeer())
				Ui.Run(() =>
				{
					ZendaroMainForm mainForm = Ui.StartProgram(o => o.CommunicationOptions.RemotePort = peer.Port);
					Assert.True(Received(peer, "<ALIVE"));
					// An unfinished telegram is sent and the connection then drops; the trace must
					// still show the partial text as read.
					peer.Send("<ZENDARO><LP_IN_POS s_code=\"SN1\"");
					peer.Drop();
					ListView trace = Ui.TraceList(mainForm.Communication);
					Assert.True(Ui.WaitFor(() => trace.Items.Cast<ListViewItem>().Any(i => i.Text.Contains("Read <ZENDARO><LP_IN_POS"))));
					mainForm.ForceClose();
				});
		}

		[Fact]
		public void ResultsAndTesterTelegramsGoToThePeer()
		{
			using (LinePeer peer = new LinePeer())
				Ui.Run(() =>
				{
					ZendaroMainForm mainForm = Ui.StartProgram(o => o.CommunicationOptions.RemotePort = peer.Port);
					ZendaroInterface zendaro = new ZendaroInterface(mainForm);
					Assert.True(Received(peer, "<ALIVE"));
					string[] names = Enumerable.Range(1, 7).Select(i => "N" + i).ToArray();
					string[] values = Enumerable.Range(1, 7).Select(i => "V" + i).ToArray();
					// Seven values are split over two LP_RESULT telegrams. "V7" in slot 2 of
					// telegram 2 means telegram 1 carries V1 to V5 and telegram 2 carries V6 and
					// V7, with the remaining slots empty.
					zendaro.TestResult("SN7", true, names, values);
					Assert.True(Received(peer, "l_telegr=\"2\""));
					string[] results = peer.Telegrams.Where(t => t.Contains("<LP_RESULT")).ToArray();
					Assert.Equal(2, results.Length);
					Assert.Contains("l_telegr=\"1\" s_value_1=\"V1\"", results[0]);
					Assert.Contains("s_value_2=\"V7\" s_value_3=\"\"", results[1]);
					// A passed result colours the serial number box LimeGreen, and a failed one
					// OrangeRed.
					Assert.Equal(Color.LimeGreen, Ui.Field<Control>(mainForm.Adapter, "serialNumberTextBox").BackColor);
					zendaro.TestResult("SN8", false, new[] { "N" }, new[] { "V" });
					// The telegram number carries on across results, so the next one is 3.
					Assert.True(Received(peer, "s_result=\"NOK\" l_telegr=\"3\""));
					Assert.Equal(Color.OrangeRed, Ui.Field<Control>(mainForm.Adapter, "serialNumberTextBox").BackColor);

					zendaro.TestError(5, "Probe");
					zendaro.RepeatTest();
					zendaro.RequestStatus();
					zendaro.TestEnd();
					// Receive with this XML is expected to pass "<ASK />" on to the peer.
					zendaro.Receive(LORREVEX.Framework.Options.TraceLevel.Normal, "Asked", "<ZENDARO><ASK /></ZENDARO>");
					foreach (string telegram in new[] { "<LP_TESTER_ERROR s_machine=\"ICT\" s_errornumber=\"5\"", "<LP_RETEST", "<REQ_STATE", "<LP_TEST_ENDED", "<ASK />" })
						Assert.True(Received(peer, telegram));

					mainForm.Simulation.MainMenuItem.PerformClick();
					Click(mainForm.Simulation, "passButton");
					Click(mainForm.Simulation, "testerErrorButton");
					Assert.True(Received(peer, "s_name_1=\"Test13\""));
					// The Simulation window's pass button sends a result naming Test13, and its
					// tester error button sends error number 999.
					Assert.True(Received(peer, "s_errornumber=\"999\""));
					mainForm.ForceClose();
				});
		}

		[Fact]
		public void OptionsDialogAndPresetsChangeTheOptions()
		{
			using (LinePeer peer = new LinePeer())
				Ui.Run(() =>
				{
					ZendaroMainForm mainForm = Ui.StartProgram();
					// Registered before the Options... click; the handler sets the port to the
					// peer's and presses OK.
					Ui.Answer("ZendaroOptionsDialog", dialog =>
					{
						((NumericUpDown)Ui.Find(dialog, "remotePortNumericUpDown")).Value = peer.Port;
						((Button)Ui.Find(dialog, "okButton")).PerformClick();
					});
					Ui.MenuItem(mainForm, "File", "Options...").PerformClick();
					Assert.Equal(peer.Port, ((ZendaroOptionsData)mainForm.Options).CommunicationOptions.RemotePort);
					Assert.True(Received(peer, "<ALIVE"));

					mainForm.ForceClose();
					// A fresh program instance must read the stored port, and the peer's second
					// connection shows that the option survived the restart.
					ZendaroMainForm restarted = (ZendaroMainForm)new ZendaroProgram(new string[0]).CreateMainForm();
					restarted.Show();
					Assert.True(Ui.WaitFor(() => peer.Connections == 2));

					string preset = Path.Combine(restarted.Program.DataPath, "preset.xml");
					Ui.AnswerFileDialog(preset);
					Ui.MenuItem(restarted, "File", "Save preset...").PerformClick();
					ToolStripItemCollection file = Ui.MenuItem(restarted, "File").DropDownItems;
					// A separator must follow the Default item in the File menu.
					Assert.IsType<ToolStripSeparator>(file[file.IndexOf(Ui.MenuItem(restarted, "File", "Default")) + 1]);
					Ui.MenuItem(restarted, "File", "Empty").PerformClick();
					// The Empty preset resets RemotePort to 10000, and loading the saved preset
					// brings the peer's port back.
					Assert.Equal(10000, ((ZendaroOptionsData)restarted.Options).CommunicationOptions.RemotePort);
					Ui.AnswerFileDialog(preset);
					Ui.MenuItem(restarted, "File", "Load preset...").PerformClick();
					Assert.Equal(peer.Port, ((ZendaroOptionsData)restarted.Options).CommunicationOptions.RemotePort);
					restarted.ForceClose();
				});
		}
	}
}
