/*
 * Checks the script engine owned by the main form: compiling with error lines, running Main and
 * methods by name, the debug input line, stopping, text search, and loading and saving. It also
 * covers the separately kept base script, editor actions, the clipboard menu and the static Script
 * helpers. Scripts are assigned to ScriptText before each compile or run. Results are read from
 * the trace list through TraceLines, from the editor's caret and selection, or from the string
 * that RunScriptByName returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Interface;
using LORREVEX.Framework.TextEditor.Src.Actions;
using LORREVEX.Framework.TextEditor.Src.Gui;
using Xunit;

namespace LORREVEX.Tests
{
	public class ScriptTests
	{
		private static string[] TraceLines(ScriptEngine engine)
		{
			// Only the first column of each item is compared.
			ListView list = Ui.TraceList(engine);
			return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void ScriptEditorReportsErrorLinesRunsMainAndTheDebugLine()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				ScriptEngine engine = mainForm.ScriptEngine;
				engine.MainMenuItem.PerformClick();
				TextEditorControl editor = Ui.Field<TextEditorControl>(engine, "dutTextEditorControl");

				engine.ScriptText = "public override void Main()\r\n{\r\n  Debug(undefinedName);\r\n}";
				Assert.False(engine.CreateScript(false, true));
				Assert.True(Ui.WaitFor(() => TraceLines(engine).Any(l => l.Contains("Project script line: 3 > "))));
				Assert.Equal(2, editor.ActiveTextAreaControl.Caret.Line);

				// Twice returns s + s, so RunScriptByName("Twice", false, "ab") below gives
				// "abab".
				engine.ScriptText = "public override void Main()\n{\n  Debug(\"hello\");\n}\npublic int Counter = 7;\npublic string Twice(string s) { return s + s; }\n"
					// The aborted helper may still report its abort through the window: Ended waits for its thread too.
					+ "bool ended;\nFramework.Interface.AsyncHelper helper;\npublic bool Ended() { return ended && !helper.IsAlive; }\n"
					+ "public void AbortAndWait() { var h = BeginAsync(\"loop\", (Framework.Interface.VoidDelegate)(() => { while (true) System.Threading.Thread.Sleep(10); })); h.Abort(); helper = h; ended = h.Wait(5000); }";
				engine.RunScript();
				Assert.True(Ui.WaitFor(() => TraceLines(engine).Any(l => l.EndsWith(" hello"))));

				// Text in the debug box runs when debugButton is clicked; Debug(1+2) must trace a
				// line ending in " 3".
				Ui.Field<Control>(engine, "debugInputTextBox").Text = "Debug(1+2)";
				((Button)Ui.Field<Control>(engine, "debugButton")).PerformClick();
				Assert.True(Ui.WaitFor(() => TraceLines(engine).Any(l => l.EndsWith(" 3"))));

				// Arguments after the bool go to the named method, and its return value comes back
				// as a string.
				Assert.Equal("abab", engine.RunScriptByName("Twice", false, "ab"));
				engine.RunScriptByName("AbortAndWait", true);
				// Ended gives "True" only once Wait succeeded within 5000 ms and the aborted
				// thread is no longer alive, so the result is polled rather than read once.
				Assert.True(Ui.WaitFor(() => engine.RunScriptByName("Ended", false) == "True"));

				Ui.Field<Control>(engine, "debugInputTextBox").Text = "Trace(\"Board ready\")";
				((Button)Ui.Field<Control>(engine, "debugButton")).PerformClick();
				// The message is searched in every subitem, so it matches whichever column of the
				// main trace holds it.
				ListView trace = (ListView)Ui.Field<Control>(mainForm.Trace, "traceView").Controls[0];
				Assert.True(Ui.WaitFor(() => trace.Items.Cast<ListViewItem>().Any(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == "Board ready"))));
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void StopEndsARunningScript()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				mainForm.ScriptEngine.ScriptText = "public override void Main()\n{\n  while (true) System.Threading.Thread.Sleep(10);\n}";
				mainForm.ScriptEngine.RunScript();
				// Waiting until the script is active makes StopScript meet a running Main rather
				// than one still starting.
				Assert.True(Ui.WaitFor(() => mainForm.Script != null && mainForm.Script.IsActive));
				mainForm.ScriptEngine.StopScript();
				// IsActive must already be false when StopScript returns; the "aborted" trace line
				// may arrive later.
				Assert.False(mainForm.Script.IsActive);
				Assert.True(Ui.WaitFor(() => TraceLines(mainForm.ScriptEngine).Any(l => l.Contains("aborted"))));
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void FindSelectsTheNextHitWithTheLengthOfARegexMatch()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				ScriptEngine engine = mainForm.ScriptEngine;
				TextEditorControl editor = Ui.Field<TextEditorControl>(engine, "dutTextEditorControl");
				engine.ScriptText = "// aXXXc and abc\n// abc again";
				editor.ActiveTextAreaControl.JumpTo(0);

				// With the third argument true the pattern is a regular expression, and the
				// selection spans the match, the five characters "aXXXc", not the length of the
				// pattern.
				engine.Find("a[X]+c", false, true);
				Assert.Equal("aXXXc", editor.SelectedText);
				engine.Find("ABC", true, false);
				Assert.Equal("abc", editor.SelectedText);
				Assert.Equal(0, editor.ActiveTextAreaControl.Caret.Line);
				engine.Find("abc", false, false);
				Assert.Equal(1, editor.ActiveTextAreaControl.Caret.Line);
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void ScriptsAreLoadedSavedAndTheBaseScriptIsKeptUnderTheDataPath()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				ScriptEngine engine = mainForm.ScriptEngine;
				string file = Path.Combine(mainForm.Program.DataPath, "project.cs");
				File.WriteAllText(file, "public override void Main()\n{\n}\n");
				engine.LoadScript(file);
				// The loaded text must match the file exactly, line endings included.
				Assert.Equal(File.ReadAllText(file), engine.ScriptText);

				engine.ScriptText += "// saved\n";
				string saved = Path.Combine(mainForm.Program.DataPath, "saved.cs");
				Ui.AnswerFileDialog(saved);
				engine.SaveScript();
				Assert.EndsWith("// saved\n", File.ReadAllText(saved));

				// Setting the base editor's text is expected to write ZENDAROMonitorBaseScript.cs
				// in DataPath at once. It must also make FromBase callable from the project
				// script, returning "5".
				Ui.Field<TextEditorControl>(engine, "baseTextEditorControl").Text = "public int FromBase() { return 5; }";
				Assert.Equal("public int FromBase() { return 5; }", File.ReadAllText(Path.Combine(mainForm.Program.DataPath, "ZENDAROMonitorBaseScript.cs")));
				Assert.Equal("5", engine.RunScriptByName("FromBase", false));
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void EditActionChangesTheEditorsText()
		{
			Ui.Run(() =>
			{
				TextEditorControl editor = new TextEditorControl { Text = "one  \r\ntwo\t\nthree" };
				new RemoveTrailingWS().Execute(editor.ActiveTextAreaControl.TextArea);
				// Only the trailing spaces and the tab go; the mixed "\r\n" and "\n" endings stay
				// as they were.
				Assert.Equal("one\r\ntwo\nthree", editor.Text);
				new ToUpperCase().Execute(editor.ActiveTextAreaControl.TextArea);
				Assert.Equal("ONE\r\nTWO\nTHREE", editor.Text);
			});
		}

		[Fact]
		public void CopyCutAndPasteInTheEditorGiveExactlyTheTextCopied()
		{
			Ui.Run(() =>
			{
				ZendaroMainForm mainForm = Ui.StartProgram();
				ScriptEngine engine = mainForm.ScriptEngine;
				engine.MainMenuItem.PerformClick();
				TextEditorControl editor = Ui.Field<TextEditorControl>(engine, "dutTextEditorControl");
				// What a right click on the editor does before the menu opens (Mono's own member).
				typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(Ui.Field<ContextMenuStrip>(engine, "contextMenuStrip"), new object[] { editor });
				editor.Text = "beta \nalpha gamma";
				// The five selected characters are "beta " with its trailing space, which the
				// paste at the end must keep.
				editor.Select(0, 5);
				Ui.Field<ToolStripMenuItem>(engine, "copyToolStripMenuItem").PerformClick();
				editor.Select(editor.TextLength, 0);
				Ui.Field<ToolStripMenuItem>(engine, "pasteToolStripMenuItem").PerformClick();
				Assert.Equal("beta \nalpha gammabeta ", editor.Text);

				editor.Select(0, 5);
				Ui.Field<ToolStripMenuItem>(engine, "cutToolStripMenuItem").PerformClick();
				editor.Select(editor.TextLength, 0);
				Message msg = new Message();
				// ProcessCmdKey is non-public, so Ctrl+V is sent through reflection. The cut left
				// "\nalpha gammabeta ", and the paste at its end adds "beta ".
				typeof(TextEditorControl).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(editor, new object[] { msg, Keys.Control | Keys.V });
				Assert.Equal("\nalpha gammabeta beta ", editor.Text);
				mainForm.ForceClose();
			});
		}

		[Fact]
		public void ScriptHelpersConvertMessagesAndRunAsync()
		{
			// Bracketed text is skipped and hex digits may be in either case, so the string yields
			// 01 0A FF 7F.
			byte[] message = Script.HexStringToMessage("01 [header] 0a FF 7f");
			Assert.Equal(new byte[] { 0x01, 0x0A, 0xFF, 0x7F }, message);
			// Each byte is written as two uppercase digits followed by a space, the last byte
			// included.
			Assert.Equal("01 0A FF 7F ", Script.MessageToHexString(message));
			Assert.Equal("[Empty message]", Script.MessageToHexString(new byte[0]));
			Assert.Equal(new byte[] { 0x0A, 0xFF }, Script.ExtractMessage(message, 1, 2));
			// Comparing with BitConverter ties the result to the machine's byte order. On
			// little-endian hardware, bytes 1 and 2 (0A FF) give 0xFF0A, which is -246.
			Assert.Equal(BitConverter.ToInt16(message, 1), Script.MessageToShort(message, 1));
			Assert.Equal(BitConverter.ToInt32(message, 0), Script.MessageToInt(message, 0));
			Assert.Throws<FormatException>(() => Script.HexStringToMessage("GG"));

			Script script = new Script();
			script.BeginAsync("sum", (DoubleDelegate)(() => 1.5 + 2));
			Assert.Equal(3.5, script.EndAsync("sum", 5000));
			int starts = 0;
			// Interlocked, because the counter changes on the task's thread.
			script.BeginAsync("step", (VoidDelegate)(() => { System.Threading.Interlocked.Increment(ref starts); System.Threading.Thread.Sleep(300); }));
			// A second BeginAsync under a name whose task is still in its 300 ms sleep must throw
			// Exception itself, since Assert.Throws matches the exact type. Its delegate must
			// never run, which leaves starts at 1.
			Assert.Throws<Exception>(() => script.BeginAsync("step", (VoidDelegate)(() => System.Threading.Interlocked.Increment(ref starts))));
			Assert.True(script.WaitAsync("step", 5000));
			Assert.Equal(1, starts);
		}
	}
}
