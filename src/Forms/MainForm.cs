using System;
using System.Collections.Generic;
using System.IO;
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
		private bool formsInitialized;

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
			InitializeComponent();
			Logger = new Logger.Logger(Path.Combine(program.DataPath, "Log.txt"));
			Trace = new Trace(Logger, OptionsData.TraceOptions);
			AddDockForm(Trace, traceToolStripMenuItem);
			AddDockForm(new LogMonitor(Logger), loggingToolStripMenuItem);
			Text = OptionsData.GeneralOptions.ApplicationTitle;
		}
		#endregion

		#region Properties
		public Program Program { get; private set; }

		public OptionsBase Options { get; private set; }

		public Logger.Logger Logger { get; private set; }

		public Trace Trace { get; private set; }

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
		/// The application adds its windows here. It runs once, when the window handle is made,
		/// that is after the derived constructor has run.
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
			menuItem.Click += delegate { ShowDockForm(dockForm); };
		}

		private void ShowDockForm(DockForm dockForm)
		{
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
				InitializeForms();
			}
		}
		#endregion

		#region Menu
		private void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
	}
}
