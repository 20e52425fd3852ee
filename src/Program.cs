using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework
{
	/// <summary>
	/// A program built on the framework: the application sets the types of its interface, script,
	/// options dialog, options and main form and adds its presets; Run or ThreadedMainLoop then
	/// loads the options and starts the main window.
	/// </summary>
	public class Program
	{
		private readonly string[] args;
		private string dataPath;
		private readonly List<KeyValuePair<string, string>> presetList = new List<KeyValuePair<string, string>>();

		/// <summary>
		/// Only stores the arguments; the derived constructor sets the types afterwards.
		/// </summary>
		public Program(string[] args)
		{
			this.args = args ?? new string[0];
			CanClose = true;
		}

		#region Types
		public Type InterfaceType { get; protected set; }

		public Type ScriptType { get; protected set; }

		public Type OptionsDialogType { get; protected set; }

		public Type OptionsType { get; protected set; }

		public Type MainFormType { get; protected set; }
		#endregion

		/// <summary>
		/// When false, closing the main window only hides it; ForceClose ends it.
		/// </summary>
		public bool CanClose { get; set; }

		/// <summary>
		/// Folder of the options, the base script and the log: the application data folder of
		/// the user, in a folder named after the main form's assembly title. It is fixed on first
		/// use (after the derived constructor has set MainFormType).
		/// </summary>
		public string DataPath
		{
			get
			{
				if (dataPath != null)
					return dataPath;
				string title = MainFormType.Assembly.GetName().Name;
				object[] attributes = MainFormType.Assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0 && ((AssemblyTitleAttribute)attributes[0]).Title != string.Empty)
					title = ((AssemblyTitleAttribute)attributes[0]).Title;
				return dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), title);
			}
		}

		public string OptionsFileName
		{
			get { return Path.Combine(DataPath, "Options.xml"); }
		}

		/// <summary>
		/// The options loaded when the main window is made.
		/// </summary>
		public OptionsBase Options { get; private set; }

		/// <summary>
		/// The presets in the order they were added; a separator has a null name.
		/// </summary>
		public IList<KeyValuePair<string, string>> PresetList
		{
			get { return presetList; }
		}

		protected void AddPreset(string name, string content)
		{
			presetList.Add(new KeyValuePair<string, string>(name, content));
		}

		protected void AddPresetSpace()
		{
			presetList.Add(new KeyValuePair<string, string>(null, null));
		}

		/// <summary>
		/// Loads the options file (a missing file gives the defaults) and makes the main window.
		/// </summary>
		public MainForm CreateMainForm()
		{
			Options = OptionsBase.LoadFromFile(OptionsFileName, OptionsType);
			return (MainForm)Activator.CreateInstance(MainFormType, this);
		}

		/// <summary>
		/// Runs the main window on this thread until it closes.
		/// </summary>
		public void Run()
		{
			Application.EnableVisualStyles();
			Application.Run(CreateMainForm());
		}

		/// <summary>
		/// Runs the main window on its own STA thread and returns it once its handle exists, so
		/// that callers on other threads can invoke it.
		/// </summary>
		public MainForm ThreadedMainLoop()
		{
			MainForm mainForm = null;
			Exception exception = null;
			ManualResetEvent created = new ManualResetEvent(false);
			Thread thread = new Thread(delegate()
			{
				try
				{
					mainForm = CreateMainForm();
					// Reading Handle creates it, which also creates the application's windows.
					IntPtr handle = mainForm.Handle;
				}
				catch (Exception e)
				{
					exception = e;
				}
				created.Set();
				if (exception == null)
					Application.Run(mainForm);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			created.WaitOne();
			if (exception != null)
				throw new TargetInvocationException(exception);
			return mainForm;
		}
	}
}
