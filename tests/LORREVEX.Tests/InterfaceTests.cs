/*
 * Drives ZENDARO through Interface from the test thread while the program's window runs on its own
 * thread. WithRemote starts the program, binds a ZendaroInterface to its main form and closes it
 * afterwards. The tests use remote calls and touch the form only through Invoke, so that work runs
 * on the form's thread. They cover the event queue and last error, script members by name, windows
 * and user level by title, and presets.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Interface;
using LORREVEX.Framework.Options;
using LORREVEX.Options;
using LORREVEX.ZENDARO;
using Xunit;

namespace LORREVEX.Tests
{
	/// <summary>
	/// The remote interface as a remote test system uses it: from its own thread, with ZENDARO
	/// running its window on another.
	/// </summary>
	public class InterfaceTests
	{
		/// <summary>
		/// Starts ZENDARO on its own thread, as COM does, and hands the test its main window and
		/// an interface bound to it; the program is closed afterwards.
		/// </summary>
		private static void WithRemote(Action<ZendaroMainForm, Interface> test)
		{
			Ui.NewDataFolder();
			ZendaroProgram program = new ZendaroProgram(new string[0]);
			Ui.WriteOptions(program, o => { });
			// ThreadedMainLoop returns the main form already running on a thread of its own.
			ZendaroMainForm mainForm = (ZendaroMainForm)program.ThreadedMainLoop();
			Interface remote = new ZendaroInterface(mainForm);
			// finally closes the program even when an assertion throws.
			try { test(mainForm, remote); }
			finally { remote.Close(); }
		}

		[Fact]
		public void RemoteEventsQueueAndUnknownNamesSetTheLastError()
		{
			WithRemote((mainForm, remote) =>
			{
				remote.SetRemoteEvent("User screen 1.button1.Click");
				remote.SetRemoteEvent("Second");
				Assert.True(remote.HasEvents());
				// Events come out in the order they were set; an empty queue yields an empty
				// string.
				Assert.Equal("User screen 1.button1.Click", remote.GetNextEvent());
				Assert.Equal("Second", remote.GetNextEvent());
				Assert.False(remote.HasEvents());
				Assert.Equal(string.Empty, remote.GetNextEvent());

				Assert.Equal(string.Empty, remote.GetLastError());
				remote.SetValue("Nobody.Value", "1");
				// An unknown name does not throw; the error text names the path and stays until
				// ClearLastError.
				Assert.Contains("Nobody.Value", remote.GetLastError());
				remote.ClearLastError();
				Assert.Equal(string.Empty, remote.GetLastError());
			});
		}

		[Fact]
		public void ScriptValuesAndMethodsAreReachedByName()
		{
			WithRemote((mainForm, remote) =>
			{
				mainForm.Invoke((MethodInvoker)delegate
				{
					mainForm.ScriptEngine.ScriptText = "public double Counter = 7;\npublic string Name() { return \"ZENDARO\"; }\npublic void Step() { Counter++; }";
				});
				// Script.Counter reads the public field: 7, then 8 after SetEvent runs Step, then
				// 42 after SetValue parses the text.
				Assert.Equal(7, remote.GetValue("Script.Counter"));
				remote.SetEvent("Script.Step");
				Assert.Equal(8, remote.GetValue("Script.Counter"));
				remote.SetValue("Script.Counter", "42");
				Assert.Equal(42, remote.GetValue("Script.Counter"));
				Assert.Equal("ZENDARO", remote.Script.RunUserScriptByNameNoParameter("Name", false));
			});
		}

		[Fact]
		public void WindowsAreShownHiddenAndGetTheUserLevelByTitle()
		{
			WithRemote((mainForm, remote) =>
			{
				remote.ShowWindow("Trace", 0, true);
				Assert.True((bool)mainForm.Invoke((BoolDelegate)(() => mainForm.Trace.Visible)));
				remote.HideWindow("Trace");
				Assert.False((bool)mainForm.Invoke((BoolDelegate)(() => mainForm.Trace.Visible)));

				remote.ShowWindow("Simulation", 0, true);
				remote.SetUserLevel(UserLevel.Operator);
				// Read on the form's thread; every button found must carry the level just set.
				LORREVEXButton[] buttons = (LORREVEXButton[])mainForm.Invoke((ButtonsDelegate)(() => Buttons(mainForm.Simulation)));
				Assert.NotEmpty(buttons);
				Assert.All(buttons, b => Assert.Equal(UserLevel.Operator, b.UserLevel));
			});
		}

		/// <summary>
		/// Control.Invoke takes a Delegate, so the lambda needs this named type.
		/// </summary>
		private delegate LORREVEXButton[] ButtonsDelegate();

		/// <summary>
		/// A control's own LORREVEXButtons come first, then those of each child in turn,
		/// recursively.
		/// </summary>
		private static LORREVEXButton[] Buttons(Control control)
		{
			return control.Controls.OfType<LORREVEXButton>().Concat(control.Controls.Cast<Control>().SelectMany(Buttons)).ToArray();
		}

		[Fact]
		public void SavedPresetBringsBackOptionsAndWindowLayout()
		{
			WithRemote((mainForm, remote) =>
			{
				ZendaroOptionsData options = (ZendaroOptionsData)mainForm.Options;
				string preset = Path.Combine(mainForm.Program.DataPath, "preset.xml");
				remote.ShowWindow("Communication", 0, true);
				mainForm.Invoke((MethodInvoker)(() => options.GeneralOptions.ApplicationTitle = "Station A"));
				// The preset stores the title Station A and the shown Communication window; both
				// are changed before loading it back.
				remote.SavePreset(preset);

				remote.HideWindow("Communication");
				mainForm.Invoke((MethodInvoker)(() => options.GeneralOptions.ApplicationTitle = "changed"));
				remote.LoadPreset(preset, false);

				// Options are read again instead of reusing the earlier reference, so the check
				// sees whatever object is in place after the load.
				options = (ZendaroOptionsData)mainForm.Options;
				Assert.Equal("Station A", options.GeneralOptions.ApplicationTitle);
				Assert.True((bool)mainForm.Invoke((BoolDelegate)(() => mainForm.Communication.Visible)));
			});
		}
	}
}
