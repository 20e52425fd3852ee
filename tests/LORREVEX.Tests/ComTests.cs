/*
 * Drives the COM server path by hand: the class factory creates the server object, and the client
 * gets it back through Marshal.GetObjectForIUnknown. The client calls Init, exchanges telegrams
 * with a LinePeer on the remote port, and closes the object. LockCount lets the tests check that a
 * live object raises the server's lock count and that releasing and collecting it brings the count
 * back to zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Framework.Interface;
using LORREVEX.ZENDARO;
using Xunit;

namespace LORREVEX.Tests
{
	/// <summary>
	/// COM's part, done by hand (there is no COM runtime here): the class factory hands out the
	/// server object through a COM-callable wrapper, the client calls Init, uses the interfaces
	/// and closes it.
	/// </summary>
	public class ComTests
	{
		/// <summary>
		/// Lock followed by Unlock leaves the count as it was, and the number Unlock returns is
		/// taken as the current count.
		/// </summary>
		private static int LockCount()
		{
			ZendaroComServer.Instance.Lock();
			return ZendaroComServer.Instance.Unlock();
		}

		private static void CreateUseAndClose(LinePeer peer)
		{
			Guid iid = typeof(IZendaroComServerInterface).GUID;
			IntPtr unknown;
			// 0 is the success result; no outer object is passed.
			Assert.Equal(0, new ZendaroClassFactory().CreateInstance(IntPtr.Zero, ref iid, out unknown));
			IZendaroComServerInterface server = (IZendaroComServerInterface)Marshal.GetObjectForIUnknown(unknown);
			Assert.True(LockCount() > 0);

			server.Init(false, false, true, false, true, false, string.Empty, "Station 1");
			// MainForm is not public on Interface, so it is read by reflection; the form runs on
			// another thread, hence Invoke for every read of it below.
			ZendaroMainForm mainForm = (ZendaroMainForm)typeof(Interface).GetProperty("MainForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(server.Interface, null);
			Assert.False((bool)mainForm.Invoke((BoolDelegate)(() => mainForm.Visible)));
			Assert.EndsWith(" - Station 1", (string)mainForm.Invoke((StringDelegate)(() => mainForm.Text)));

			// Waits until ZENDARO has sent something to the peer on the port set in WriteOptions,
			// before the peer sends the telegram carrying SN77.
			Assert.True(Ui.WaitFor(() => peer.Telegrams.Length > 0));
			peer.Send("<ZENDARO><LP_IN_POS s_code=\"SN77\" s_machine=\"ICT\" /></ZENDARO>");
			Assert.True(Ui.WaitFor(() => server.ZendaroInterface.GetSerialNumber() == "SN77"));
			server.Interface.SetWindowTitle("Trace", "Trace of station 1");
			Assert.Equal("Trace of station 1", (string)mainForm.Invoke((StringDelegate)(() => mainForm.Trace.Text)));
			Assert.Equal(typeof(ZendaroMainForm).Assembly.GetName().Version.ToString(), server.Interface.GetVersionString());

			server.Close();
			Assert.True(Ui.WaitFor(() => mainForm.IsClosed));
			Marshal.Release(unknown);
		}

		[Fact]
		public void ClassFactoryServesAnObjectThatRunsAndClosesZendaro()
		{
			using (LinePeer peer = new LinePeer())
			{
				Ui.NewDataFolder();
				Ui.WriteOptions(new ZendaroProgram(new string[0]), o => o.CommunicationOptions.RemotePort = peer.Port);
				// On a thread of its own, so that no stack still points at the object afterwards.
				Exception failure = null;
				System.Threading.Thread client = new System.Threading.Thread(() => { try { CreateUseAndClose(peer); } catch (Exception e) { failure = e; } });
				client.Start();
				client.Join();
				Assert.True(failure == null, failure?.ToString());
				// The lock is dropped only once the released object has been collected and
				// finalized, so each try forces a collection and runs pending finalizers before
				// reading the count.
				Assert.True(Ui.WaitFor(() =>
				{
					GC.Collect();
					GC.WaitForPendingFinalizers();
					return LockCount() == 0;
				}));
			}
		}

		[Fact]
		public void ZendaroInterfaceMadeByComStartsItsOwnProgram()
		{
			Ui.NewDataFolder();
			Ui.WriteOptions(new ZendaroProgram(new string[0]), o => { });
			ZendaroInterface zendaro = new ZendaroInterface();
			// A ZendaroInterface built without a form starts a program of its own, whose status
			// starts empty.
			Assert.Equal(string.Empty, zendaro.GetStatus());
			zendaro.Close();
		}
	}
}
