using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;
using WeifenLuo.WinFormsUI.Docking;

namespace LORREVEX.Framework.Forms
{
	/// <summary>
	/// The main window: main menu, DockPanel and the framework's windows. An application derives
	/// from it, merges its menus with MergeMainMenus and adds its windows in InitializeForms.
	/// </summary>
	public partial class MainForm : Form
	{
		private readonly List<DockForm> dockForms = new List<DockForm>();
		private readonly List<ToolStripItem> optionsMenuItems = new List<ToolStripItem>();
		private bool formsInitialized;
		private bool forceClose;

		#region Constructor
		/// <summary>
		/// For the forms designer only: no program, options or windows.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
		}

		public MainForm(Program program)
		{
			Program = program;
			Options = program.Options;
			SafeInvoke = InvokeLevel.High;
			SetTestModeEnabled = true;
			InitializeComponent();
			Logger = new Logger.Logger(Path.Combine(program.DataPath, "Log.txt"));
			AddPresetMenuItems();
		}
		#endregion

		#region Properties
		public Program Program { get; private set; }

		public OptionsBase Options { get; private set; }

		public Logger.Logger Logger { get; private set; }

		public Trace Trace { get; private set; }

		public ScriptEngine ScriptEngine { get; private set; }

		/// <summary>
		/// The compiled user script; null until it is (re)compiled.
		/// </summary>
		public Interface.Script Script { get; set; }

		/// <summary>
		/// The texts the current script was made from.
		/// </summary>
		public string DutScript { get; set; }

		public string BaseScript { get; set; }

		public DockPanel DockPanel
		{
			get { return dockPanel; }
		}

		private OptionsData OptionsData
		{
			get { return (OptionsData)Options; }
		}
		#endregion

		#region Windows
		/// <summary>
		/// The application adds its windows here. It runs when the window handle is made, that is
		/// after the derived constructor has run, and again when a preset replaces the options.
		/// </summary>
		protected virtual void InitializeForms()
		{
		}

		/// <summary>
		/// Registers a window: the menu item shows it in the DockPanel.
		/// </summary>
		protected void AddDockForm(DockForm dockForm, ToolStripMenuItem menuItem)
		{
			dockForms.Add(dockForm);
			dockForm.MainMenuItem = menuItem;
			menuItem.Click -= DockFormMenuItemClick;
			menuItem.Click += DockFormMenuItemClick;
		}

		private void DockFormMenuItemClick(object sender, EventArgs e)
		{
			DockForm dockForm = dockForms.Find(f => f.MainMenuItem == sender);
			dockForm.Show(dockPanel);
			dockForm.Activate();
		}

		/// <summary>
		/// Moves the menus of the application's menu strip into the main menu, beside File and
		/// Windows.
		/// </summary>
		protected void MergeMainMenus(MenuStrip menuStrip)
		{
			ToolStripManager.Merge(menuStrip, mainMenuStrip);
			menuStrip.Visible = false;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!formsInitialized && Program != null)
			{
				formsInitialized = true;
				ApplyLayout();
				CreateForms();
			}
		}

		/// <summary>
		/// Makes the framework's windows and the application's on the current options and docks
		/// them as the options' layout says.
		/// </summary>
		private void CreateForms()
		{
			Trace = new Trace(Logger, OptionsData.TraceOptions);
			AddDockForm(Trace, traceToolStripMenuItem);
			AddDockForm(new LogMonitor(Logger), loggingToolStripMenuItem);
			ScriptEngine = new ScriptEngine(this, OptionsData.ScriptEngineOptions, Program.ScriptType, Program.InterfaceType);
			AddDockForm(ScriptEngine, scriptEditorToolStripMenuItem);
			foreach (ToolStripItem item in optionsMenuItems)
				windowsToolStripMenuItem.DropDownItems.Remove(item);
			optionsMenuItems.Clear();
			CreateUserScreens();
			InitializeForms();
			CreateReportViews();
			LoadDockContent(OptionsData.MainFormLayout.DockContent);
		}

		/// <summary>
		/// One window for each user screen in the options, each with its item in the Windows menu
		/// and a Design... item that opens the designer on it.
		/// </summary>
		private void CreateUserScreens()
		{
			for (int i = 0; i < OptionsData.UserScreenOptions.Length; i++)
			{
				UserScreen screen = new UserScreen(Logger, Trace, "User screen", OptionsData.UserScreenOptions[i], i, this, ScriptEngine);
				ToolStripMenuItem screenItem = new ToolStripMenuItem(screen.Text);
				ToolStripMenuItem designItem = new ToolStripMenuItem("Design...");
				designItem.Click += delegate { new Designer(Logger, screen, screenItem, ScriptEngine).Show(this); };
				AddDockForm(screen, screenItem);
				AddOptionsMenuItems(new ToolStripSeparator(), screenItem, designItem);
			}
		}

		/// <summary>
		/// One window for each report view in the options, after the application's windows, so
		/// that a refresh collects the report data of every window made before it.
		/// </summary>
		private void CreateReportViews()
		{
			List<LORREVEXForm> lorrevexForms = new List<LORREVEXForm>(dockForms);
			for (int i = 0; i < OptionsData.ReportViewOptions.Length; i++)
			{
				ReportView reportView = new ReportView(Logger, OptionsData.ReportViewOptions[i], lorrevexForms, i, this);
				ToolStripMenuItem reportItem = new ToolStripMenuItem(reportView.Text);
				AddDockForm(reportView, reportItem);
				AddOptionsMenuItems(new ToolStripSeparator(), reportItem);
			}
		}

		/// <summary>
		/// Adds Windows-menu items of windows made from the options; CreateForms takes them away
		/// again before the windows are made anew.
		/// </summary>
		private void AddOptionsMenuItems(params ToolStripItem[] items)
		{
			optionsMenuItems.AddRange(items);
			windowsToolStripMenuItem.DropDownItems.AddRange(items);
		}

		/// <summary>
		/// Closes every window for good.
		/// </summary>
		private void CloseForms()
		{
			foreach (DockForm dockForm in dockForms)
				dockForm.Deinitialize();
			dockForms.Clear();
		}

		private IEnumerable<Card> Cards
		{
			get { return dockForms.OfType<Card>(); }
		}

		private DockForm FindDockForm(string title)
		{
			return dockForms.Find(f => f.Text == title || f.Title == title);
		}
		#endregion

		#region Layout
		private void ApplyLayout()
		{
			MainFormLayout layout = OptionsData.MainFormLayout;
			Text = OptionsData.GeneralOptions.ApplicationTitle;
			StartPosition = FormStartPosition.Manual;
			Location = layout.Location;
			Size = layout.Size;
			WindowState = layout.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : layout.WindowState;
			mainMenuStrip.Visible = layout.ShowMainMenu;
		}

		/// <summary>
		/// Copies the windows' state and the main window's place, size and dock layout into the
		/// options.
		/// </summary>
		private void UpdateOptions(bool withLayout)
		{
			foreach (Card card in Cards)
				card.UpdateOptions(withLayout);
			if (!withLayout)
				return;
			MainFormLayout layout = OptionsData.MainFormLayout;
			if (WindowState == FormWindowState.Normal)
			{
				layout.Location = Location;
				layout.Size = Size;
			}
			layout.WindowState = WindowState;
			using (MemoryStream stream = new MemoryStream())
			{
				dockPanel.SaveAsXml(stream, Encoding.UTF8);
				layout.DockContent = Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>
		/// Docks the windows as a saved layout says; windows it does not name stay hidden.
		/// </summary>
		private void LoadDockContent(string dockContent)
		{
			if (dockContent == string.Empty)
				return;
			foreach (IDockContent content in dockPanel.Contents.ToArray())
				content.DockHandler.DockPanel = null;
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(dockContent)))
			{
				dockPanel.LoadFromXml(stream, persistString => dockForms.Find(f => f.GetPersistString() == persistString));
			}
		}
		#endregion

		#region Options and presets
		/// <summary>
		/// Puts new options in place of the current ones: the windows are made again on them.
		/// </summary>
		private void ReplaceOptions(OptionsBase options)
		{
			CloseForms();
			Options = options;
			ApplyLayout();
			CreateForms();
		}

		private void SaveOptions()
		{
			UpdateOptions(true);
			AdjustLastLoadedOptions();
		}

		public void SavePreset(string fileName, bool withLayout)
		{
			UpdateOptions(withLayout);
			Options.SaveToFile(fileName);
		}

		/// <summary>
		/// Makes the current options the ones the next start loads.
		/// </summary>
		public void AdjustLastLoadedOptions()
		{
			Directory.CreateDirectory(Program.DataPath);
			Options.SaveToFile(Program.OptionsFileName);
		}

		/// <summary>
		/// Loads a preset file in place of the options; without withLayout the current dock
		/// layout is kept.
		/// </summary>
		public void LoadPresetFromFile(string fileName, bool withLayout)
		{
			LoadPreset(OptionsBase.LoadFromFile(fileName, Program.OptionsType), withLayout);
		}

		private void LoadPreset(OptionsBase options, bool withLayout)
		{
			if (!withLayout)
			{
				UpdateOptions(true);
				((OptionsData)options).MainFormLayout = OptionsData.MainFormLayout;
			}
			ReplaceOptions(options);
		}

		/// <summary>
		/// Takes only the dock layout of a preset file.
		/// </summary>
		public void LoadDockContentFromFile(string fileName)
		{
			OptionsData options = (OptionsData)OptionsBase.LoadFromFile(fileName, Program.OptionsType);
			OptionsData.MainFormLayout.DockContent = options.MainFormLayout.DockContent;
			LoadDockContent(options.MainFormLayout.DockContent);
		}

		private void AddPresetMenuItems()
		{
			int index = fileToolStripMenuItem.DropDownItems.IndexOf(loadPresetToolStripMenuItem);
			foreach (KeyValuePair<string, string> preset in Program.PresetList)
			{
				string content = preset.Value;
				fileToolStripMenuItem.DropDownItems.Insert(index++, preset.Key == null
					? (ToolStripItem)new ToolStripSeparator()
					: new ToolStripMenuItem(preset.Key, null, delegate { LoadPreset(OptionsBase.LoadFromString(content, Program.OptionsType), true); }));
			}
			if (Program.PresetList.Count > 0)
				fileToolStripMenuItem.DropDownItems.Insert(index, new ToolStripSeparator());
		}
		#endregion

		#region Closing
		/// <summary>
		/// Closes the window for good, also where closing would only hide it.
		/// </summary>
		public void ForceClose()
		{
			forceClose = true;
			Close();
		}

		public bool IsClosed { get; private set; }

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!e.Cancel && !forceClose && Program != null && !Program.CanClose)
			{
				e.Cancel = true;
				Hide();
			}
			// Mono does not close owned windows with their owner: the designers close first,
			// through their own question, and one that stays open keeps the program open.
			foreach (Designer designer in OwnedForms.OfType<Designer>())
			{
				if (!e.Cancel)
				{
					designer.Close();
					e.Cancel = !designer.IsDisposed;
				}
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (Program != null)
			{
				try
				{
					SaveOptions();
				}
				catch (Exception ex)
				{
					Logger.Log(GetType().ToString(), LogLevel.Error, ex);
				}
				CloseForms();
			}
			IsClosed = true;
			base.OnFormClosed(e);
		}
		#endregion

		#region Menu
		private void OptionsToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				UpdateOptions(true);
				OptionsBase options = OptionsBase.LoadFromString(Options.SaveToString(), Program.OptionsType);
				using (Form dialog = (Form)Activator.CreateInstance(Program.OptionsDialogType, options))
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						ReplaceOptions(options);
						SaveOptions();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(GetType().ToString(), LogLevel.Error, ex);
			}
		}

		private void LoadPresetToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (openPresetFileDialog.ShowDialog(this) == DialogResult.OK)
				SafeVoidInvoke(delegate { LoadPresetFromFile(openPresetFileDialog.FileName, true); });
		}

		private void SavePresetToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (savePresetFileDialog.ShowDialog(this) == DialogResult.OK)
				SafeVoidInvoke(delegate { SavePreset(savePresetFileDialog.FileName, true); });
		}

		private void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
	}
}
