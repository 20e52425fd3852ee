using System.Windows.Forms;
using LORREVEX.Framework.WinFormsUI.Docking;
using WeifenLuo.WinFormsUI.Docking;

namespace LORREVEX.Framework.Forms
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;
		private MenuStrip mainMenuStrip;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripSeparator fileToolStripSeparator;
		private ToolStripMenuItem loadPresetToolStripMenuItem;
		private ToolStripMenuItem savePresetToolStripMenuItem;
		private ToolStripSeparator exitToolStripSeparator;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem windowsToolStripMenuItem;
		private ToolStripMenuItem traceToolStripMenuItem;
		private ToolStripMenuItem loggingToolStripMenuItem;
		private ToolStripMenuItem scriptEditorToolStripMenuItem;
		private DockPanel dockPanel;
		private OpenFileDialog openPresetFileDialog;
		private SaveFileDialog savePresetFileDialog;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.mainMenuStrip = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.optionsToolStripMenuItem = new ToolStripMenuItem();
			this.fileToolStripSeparator = new ToolStripSeparator();
			this.loadPresetToolStripMenuItem = new ToolStripMenuItem();
			this.savePresetToolStripMenuItem = new ToolStripMenuItem();
			this.exitToolStripSeparator = new ToolStripSeparator();
			this.exitToolStripMenuItem = new ToolStripMenuItem();
			this.windowsToolStripMenuItem = new ToolStripMenuItem();
			this.traceToolStripMenuItem = new ToolStripMenuItem();
			this.loggingToolStripMenuItem = new ToolStripMenuItem();
			this.scriptEditorToolStripMenuItem = new ToolStripMenuItem();
			this.dockPanel = new DockPanel();
			this.openPresetFileDialog = new OpenFileDialog();
			this.savePresetFileDialog = new SaveFileDialog();
			this.mainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenuStrip
			// 
			this.mainMenuStrip.Items.AddRange(new ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.windowsToolStripMenuItem});
			this.mainMenuStrip.Name = "mainMenuStrip";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.optionsToolStripMenuItem,
			this.fileToolStripSeparator,
			this.loadPresetToolStripMenuItem,
			this.savePresetToolStripMenuItem,
			this.exitToolStripSeparator,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Text = "File";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Text = "Options...";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.OptionsToolStripMenuItemClick);
			// 
			// loadPresetToolStripMenuItem
			// 
			this.loadPresetToolStripMenuItem.Name = "loadPresetToolStripMenuItem";
			this.loadPresetToolStripMenuItem.Text = "Load preset...";
			this.loadPresetToolStripMenuItem.Click += new System.EventHandler(this.LoadPresetToolStripMenuItemClick);
			// 
			// savePresetToolStripMenuItem
			// 
			this.savePresetToolStripMenuItem.Name = "savePresetToolStripMenuItem";
			this.savePresetToolStripMenuItem.Text = "Save preset...";
			this.savePresetToolStripMenuItem.Click += new System.EventHandler(this.SavePresetToolStripMenuItemClick);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
			// 
			// windowsToolStripMenuItem
			// 
			this.windowsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.traceToolStripMenuItem,
			this.loggingToolStripMenuItem,
			this.scriptEditorToolStripMenuItem});
			this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
			this.windowsToolStripMenuItem.Text = "Windows";
			// 
			// traceToolStripMenuItem
			// 
			this.traceToolStripMenuItem.Name = "traceToolStripMenuItem";
			this.traceToolStripMenuItem.Text = "Trace";
			// 
			// loggingToolStripMenuItem
			// 
			this.loggingToolStripMenuItem.Name = "loggingToolStripMenuItem";
			this.loggingToolStripMenuItem.Text = "Logging";
			// 
			// scriptEditorToolStripMenuItem
			// 
			this.scriptEditorToolStripMenuItem.Name = "scriptEditorToolStripMenuItem";
			this.scriptEditorToolStripMenuItem.Text = "Script editor";
			// 
			// dockPanel
			// 
			this.dockPanel.Dock = DockStyle.Fill;
			this.dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.Theme = new PlainTheme();
			// 
			// openPresetFileDialog, savePresetFileDialog
			// 
			this.openPresetFileDialog.Filter = "Preset files (*.xml)|*.xml|All files (*.*)|*.*";
			this.savePresetFileDialog.Filter = "Preset files (*.xml)|*.xml|All files (*.*)|*.*";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.dockPanel);
			this.Controls.Add(this.mainMenuStrip);
			this.MainMenuStrip = this.mainMenuStrip;
			this.Name = "MainForm";
			this.mainMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
