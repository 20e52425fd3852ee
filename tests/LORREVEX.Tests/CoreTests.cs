/*
 * Tests framework parts one at a time, most inside Ui.Run: the logger's file and LogView
 * filtering, a DockForm shown and hidden through its menu item, enabling of a control by test mode
 * and user level, TraceBox double-click tags, and the options XML round trip. CoreProgram is a
 * minimal Program whose CreateMainForm builds a plain MainForm with OptionsData. ListViewOf digs
 * the ListView out of composite controls so their rows can be read.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORREVEX.Framework;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;
using Xunit;

namespace LORREVEX.Tests
{
	public class CoreTests
	{
		private class CoreProgram : Program
		{
			public CoreProgram() : base(null)
			{
				MainFormType = typeof(MainForm);
				OptionsType = typeof(OptionsData);
			}
		}

		/// <summary>
		/// Depth-first: the control itself if it is a ListView, else the first match among its
		/// children in order, or null when there is none.
		/// </summary>
		private static ListView ListViewOf(Control control)
		{
			return control is ListView ? (ListView)control : control.Controls.Cast<Control>().Select(ListViewOf).FirstOrDefault(v => v != null);
		}

		[Fact]
		public void LoggerWritesItsFileAndLogViewShowsOnlyItsLevels()
		{
			Ui.Run(() =>
			{
				string file = Path.Combine(Ui.NewDataFolder(), "log", "Test.log");
				Logger logger = new Logger(file);
				LogView view = new LogView { LogLevels = new[] { LogLevel.Error } };
				logger.AddLogView(view);
				logger.Log("Module", LogLevel.Debug, "below the log level");
				logger.Log("Module", LogLevel.Info, "an info line");
				logger.Log("Module", LogLevel.Error, "an error line");

				// The file gets the Info and Error lines but not Debug, while the view, limited to
				// Error, shows only the error line.
				string text = File.ReadAllText(file);
				Assert.Contains("an info line", text);
				Assert.Contains("an error line", text);
				Assert.DoesNotContain("below the log level", text);
				ListView list = ListViewOf(view);
				// The wait allows for rows arriving after Log has returned; the message text sits
				// in the fourth column, SubItems[3].
				Assert.True(Ui.WaitFor(() => list.Items.Count > 0));
				Assert.Equal(new[] { "an error line" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray());
			});
		}

		[Fact]
		public void DockFormShowsFromItsMenuHidesWhenClosedAndComesBack()
		{
			Ui.Run(() =>
			{
				Ui.NewDataFolder();
				MainForm mainForm = new CoreProgram().CreateMainForm();
				mainForm.Show();
				ToolStripMenuItem item = mainForm.Trace.MainMenuItem;
				Assert.Equal("Trace", item.Text);

				item.PerformClick();
				Assert.True(Ui.WaitFor(() => mainForm.Trace.Visible));
				Assert.Same(mainForm.DockPanel, mainForm.Trace.DockPanel);

				// Closing the pane only hides the Trace form and does not dispose it, so the same
				// menu item can show it again.
				mainForm.Trace.Pane.CloseActiveContent();
				Assert.True(Ui.WaitFor(() => !mainForm.Trace.Visible));
				Assert.False(mainForm.Trace.IsDisposed);

				item.PerformClick();
				Assert.True(Ui.WaitFor(() => mainForm.Trace.Visible));
				mainForm.Close();
			});
		}

		[Fact]
		public void ControlIsEnabledOnlyWhenTestModeAndUserLevelReachItsAllowedValues()
		{
			Ui.Run(() =>
			{
				DockForm dockForm = new DockForm(null, null, "Probe");
				Panel panel = new Panel();
				LORREVEXTextBox textBox = new LORREVEXTextBox { AllowedTestMode = TestMode.StepByStep, AllowedUserLevel = UserLevel.Service };
				panel.Controls.Add(textBox);
				dockForm.Controls.Add(panel);
				dockForm.Show();

				// Traced cases: Master with None is disabled, Service with None is enabled, and
				// Service with Automatic is disabled again.
				dockForm.UserLevel = UserLevel.Master;
				dockForm.TestMode = TestMode.None;
				// The cast reads Control.Enabled itself, not any Enabled member the derived box
				// may declare.
				Assert.False(((Control)textBox).Enabled);
				dockForm.UserLevel = UserLevel.Service;
				Assert.True(((Control)textBox).Enabled);
				dockForm.TestMode = TestMode.Automatic;
				Assert.False(((Control)textBox).Enabled);
				dockForm.Close();
			});
		}

		[Fact]
		public void TraceBoxShowsMessageAndHandsItsTagToTraceDoubleClick()
		{
			Ui.Run(() =>
			{
				Form form = new Form();
				TraceBox traceBox = new TraceBox { Dock = DockStyle.Fill };
				form.Controls.Add(traceBox);
				form.Show();
				object tag = new object();
				TraceBoxDoubleClickEventArgs clicked = null;
				traceBox.TraceDoubleClick += (sender, e) => clicked = e;
				traceBox.AddLogLine(new TraceBoxMessage("public void Screen_button1_Click()", Color.Blue) { Tag = tag });

				ListView list = ListViewOf(traceBox);
				Assert.True(Ui.WaitFor(() => list.Items.Count == 1));
				Assert.Equal("public void Screen_button1_Click()", list.Items[0].Text);
				list.Items[0].Selected = true;
				// The double-click event hands back the message that was added, so its Tag arrives
				// as the same object.
				Ui.DoubleClick(list);

				Assert.Same(tag, clicked.TraceLine.Tag);
				form.Close();
			});
		}

		[Fact]
		public void OptionsSavedToFileLoadBackWithTheSameValues()
		{
			string file = Path.Combine(Ui.NewDataFolder(), "Options.xml");
			OptionsData options = new OptionsData();
			// A title with CR and LF checks that line breaks survive the XML round trip.
			options.GeneralOptions.ApplicationTitle = "Station 7\r\nline two";
			options.MainFormLayout.Size = new Size(1024, 700);
			options.MainFormLayout.WindowState = FormWindowState.Maximized;
			options.TraceOptions.ColumnWidth.AddRange(new[] { 70, 80, 300 });
			options.SaveToFile(file);

			OptionsData loaded = (OptionsData)OptionsBase.LoadFromFile(file, typeof(OptionsData));
			// Comparing the saved strings of both objects checks every stored value at once, not
			// only the three asserted below.
			Assert.Equal(options.SaveToString(), loaded.SaveToString());
			Assert.Equal("Station 7\r\nline two", loaded.GeneralOptions.ApplicationTitle);
			Assert.Equal(new[] { 70, 80, 300 }, loaded.TraceOptions.ColumnWidth);
		}
	}
}
