using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Options;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LORREVEX.Tests
{
	/// <summary>
	/// Runs a test body on an STA thread, as the program's own windows run, and pumps its
	/// messages while a test waits.
	/// </summary>
	internal static class Ui
	{
		public static void Run(Action body)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception e) { failure = e; }
				// A failed test must not leave its windows to the next one.
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
					form.Close();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				throw new Exception(failure.Message, failure);
		}

		/// <summary>
		/// Pumps messages until the condition holds or the time runs out; returns the condition.
		/// </summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		/// <summary>
		/// Answers the next window of that type (a modal one, which blocks the caller) as a user
		/// would: act fills it in and presses its button.
		/// </summary>
		public static void Answer(string formType, Action<Form> act)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType);
				if (form == null)
					return;
				timer.Stop();
				act(form);
			};
			timer.Start();
		}

		/// <summary>
		/// Answers the next file dialog (Mono's own form) with the given file name. The dialog
		/// opens on the last folder it used or else on the desktop folder, and stops with a message
		/// box when that is gone, as on a machine without a desktop; so the desktop folder is made.
		/// </summary>
		public static void AnswerFileDialog(string fileName)
		{
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			Answer("DialogForm", dialog =>
			{
				Label label = dialog.Controls.OfType<Label>().First(l => l.Text == "File name:");
				dialog.Controls.OfType<ComboBox>().First(c => c.Top == label.Top).Text = fileName;
				dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
			});
		}

		/// <summary>
		/// A double-click on a control, as the user's mouse gives it.
		/// </summary>
		public static void DoubleClick(Control control)
		{
			typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// The list of the trace box of a window (script editor, communication, designer).
		/// </summary>
		public static ListView TraceList(Control window)
		{
			return (ListView)Field<Control>(Field<Control>(window, "traceBox"), "traceView").Controls[0];
		}

		/// <summary>
		/// A private field of a window, such as one of its controls.
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// An item of the main menu, by the texts of its path.
		/// </summary>
		public static ToolStripMenuItem MenuItem(Form form, params string[] path)
		{
			ToolStripItemCollection items = form.MainMenuStrip.Items;
			ToolStripMenuItem item = null;
			foreach (string text in path)
			{
				item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
				items = item.DropDownItems;
			}
			return item;
		}

		/// <summary>
		/// The control of that name below root, at any depth.
		/// </summary>
		public static Control Find(Control root, string name)
		{
			foreach (Control control in root.Controls)
			{
				Control found = control.Name == name ? control : Find(control, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Starts ZENDARO as its Main does, on this thread, with options written beforehand into
		/// a fresh data folder, and shows its main window.
		/// </summary>
		public static ZendaroMainForm StartProgram(Action<ZendaroOptionsData> configure = null)
		{
			NewDataFolder();
			ZendaroProgram program = new ZendaroProgram(new string[0]);
			if (configure != null)
				WriteOptions(program, configure);
			ZendaroMainForm mainForm = (ZendaroMainForm)program.CreateMainForm();
			mainForm.Show();
			Application.DoEvents();
			return mainForm;
		}

		public static void WriteOptions(ZendaroProgram program, Action<ZendaroOptionsData> configure)
		{
			ZendaroOptionsData options = new ZendaroOptionsData();
			options.CommunicationOptions.RemotePort = 1;
			configure(options);
			Directory.CreateDirectory(program.DataPath);
			options.SaveToFile(program.OptionsFileName);
		}

		/// <summary>
		/// A fresh folder for the user's application data, so options and logs of one test do
		/// not reach another.
		/// </summary>
		public static string NewDataFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "lorrevex-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			return folder;
		}
	}
}
