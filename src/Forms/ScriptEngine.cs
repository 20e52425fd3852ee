/*
 * Hosts a script editor card where users write C# in two editors: a project script, and a base
 * script kept in a file in the data folder. CreateScript wraps both texts in a generated namespace
 * and in a class derived from scriptType. It adds usings and extern-aliased references for module
 * executables found beside the program, applies macros, compiles, and stores the instance in
 * mainForm.Script. That shared field is the state the other methods work on. Editing either text
 * stops the script and clears the field, so the next run or Card call recompiles. The run, debug
 * and Card methods find script members by reflection and call them directly or through named async
 * runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using LORREVEX.Framework.Interface;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.TestManager;
using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;
using LORREVEX.Framework.TextEditor.Src.Gui;

namespace LORREVEX.Framework.Forms
{
	#region ScriptEngine
	/// <summary>
	/// A Card whose events, values and streams are the public methods, properties and fields of the
	/// compiled script object. Each Card override first compiles quietly when no script instance
	/// exists.
	/// </summary>
	public class ScriptEngine : Card
	{
		#region const
		/// <summary>
		/// Card name and default name handed to the base constructor, and the name passed to the
		/// compiler for the generated source.
		/// </summary>
		public const string InstanceName = "Script";

		/// <summary>
		/// Starter text for the project editor; its Main override only compiles if scriptType
		/// declares an overridable Main.
		/// </summary>
		public const string ScriptDefault =
			"//Enter usercode here...\n\n" +
			"public override void Main()\n" +
			"{\n" +
			"  Debug(\"Hallo world...\");\n" +
			"}";

		/// <summary>
		/// Closes the ActiveScript class and the LORREVEX namespace opened by the generated header.
		/// </summary>
		public const string ScriptEnd = "\n}}";

		/// <summary>
		/// Appended in debug mode after the base code; the debug box text becomes the body of this
		/// ActiveDebug override, so scriptType must declare ActiveDebug as overridable.
		/// </summary>
		public const string DebugBegin = "\npublic override void ActiveDebug(){";

		/// <summary>
		/// Closes, in order, the statement typed in the debug box, the ActiveDebug method, the
		/// ActiveScript class and the LORREVEX namespace. Example: input Foo() yields
		/// ActiveDebug(){Foo();}}} at the end of the source.
		/// </summary>
		public const string DebugEnd = ";}}}";

		/// <summary>
		/// Formatted with the data path and AssemblyTitle: with path D and title T it gives
		/// D\TBaseScript.cs, the file the base editor loads at start and rewrites on every edit.
		/// </summary>
		const string BaseScriptFileName = "{0}\\{1}BaseScript.cs";
		#endregion

		#region private fields
		private System.Windows.Forms.Splitter DebugTextBoxSplitter;
		private SaveFileDialog saveFileDialog;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem loadToolStripMenuItem;
		private OpenFileDialog openFileDialog;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem runToolStripMenuItem;
		private ToolStripMenuItem stopToolStripMenuItem;
	private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Timer timer;
		private TextEditorControl dutTextEditorControl;
		private System.ComponentModel.IContainer components = null;
		private ToolStripMenuItem createToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.Panel debugPanel;
		private LORREVEXButton debugButton;
		private LORREVEXTextBox debugInputTextBox;
		private System.Windows.Forms.TabControl scriptTypeTabControl;
		private System.Windows.Forms.TabPage dutTabPage;
		private System.Windows.Forms.TabPage BaseScriptTabPage;
		private TextEditorControl baseTextEditorControl;
		private LORREVEXPanel textEditorPanel;
		private LORREVEXPanel baseTextEditorPanel;
		private TraceBox traceBox;
		private ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		#endregion

	#region internal fields
		/// <summary>
		/// Type whose public constructor taking a MainForm is invoked to build the Interface object
		/// given to each new script instance.
		/// </summary>
		readonly Type interfaceType;
		/// <summary>
		/// Owner of the shared Script, DutScript and BaseScript state, the program data path and
		/// the dock panel this card is shown on.
		/// </summary>
		readonly MainForm mainForm;
		/// <summary>
		/// Persisted settings read and written here: project text, selected tab, and
		/// newline-separated extra usings and references.
		/// </summary>
		readonly ScriptEngineOptions scriptEngineOptions;
		/// <summary>
		/// Base class of the generated ActiveScript; its FullName is written into the class header
		/// of the compiled source.
		/// </summary>
		readonly Type scriptType;
		/// <summary>
		/// True only while UpdateFromOptions loads the base script file, so
		/// BaseTextEditorControlTextChanged does not write the file being read back to disk.
		/// </summary>
		private bool loadActive;
		/// <summary>
		/// Created on the first Find request and reused afterwards; Deinitialize closes it.
		/// </summary>
		private FindDialog findDialog;

		#region MacroList
		/// <summary>
		/// Text substitutions applied to the whole generated source, header and trailer included,
		/// just before compiling.
		/// </summary>
		readonly MacroList macroList = new MacroList();

		/// <summary>
		/// Name and value pair; both are set only by the constructor, so a macro cannot change
		/// after it is added.
		/// </summary>
		public class Macro
		{
	   		#region private fields
			private string macroName = null;
			private string value = null;
			#endregion

	   		#region public properties
			public string MacroName
			{
				get
				{
					return macroName;
				}
				private set
				{
					macroName = value;
				}
			}

			public string Value
			{
				get
				{
					return this.value;
				}
				private set
				{
					this.value = value;
				}
			}
			#endregion

	   		#region constructors
			public Macro(string macroName, string value)
			{
				Value = value;
				MacroName = macroName;
			}
	   		#endregion
		}

		/// <summary>
		/// Keeps macros in insertion order, duplicates included; nothing here checks names.
		/// </summary>
		public class MacroList
		{
			readonly List<Macro> macroList;

	   		#region constructors
			public MacroList()
			{
				macroList = new List<Macro>();
			}
	   		#endregion

			#region public methods
			public void Add(Macro macro)
			{
				macroList.Add(macro);
			}

			public void Clear()
			{
				macroList.Clear();
			}

			/// <summary>
			/// Applies each macro in insertion order to the output of the previous one, so a later
			/// macro also sees text produced by an earlier one. Example: with A to B, then B to C,
			/// the text A ends as C. With a duplicate name only the first entry still finds
			/// matches, unless its value reintroduces the name. A null or empty macro name makes
			/// string.Replace throw; CreateScript catches and logs that.
			/// </summary>
			public string Replace(string content)
			{
				foreach (Macro macro in macroList)
				{
					content = content.Replace(macro.MacroName, macro.Value);
				}

				return content;
			}
			#endregion
		}
		#endregion
		#endregion

	#region constructors
		/// <summary>
		/// Order matters: the controls must exist before UpdateFromOptions fills them and loads the
		/// base file, and both editors must hold their text before the first CreateScript. That
		/// first compile passes reportErrors false, so a broken saved script prints nothing at
		/// start-up and simply leaves mainForm.Script null.
		/// </summary>
		public ScriptEngine(MainForm mainForm, ScriptEngineOptions scriptEngineOptions, Type scriptType, Type interfaceType)
			: base(mainForm.Logger, mainForm.Trace, "Script editor", -1, new CardParameter() { CardName = InstanceName, DefaultName = InstanceName })
		{
			this.mainForm = mainForm;
			this.scriptType = scriptType;
			this.interfaceType = interfaceType;
			this.scriptEngineOptions = scriptEngineOptions;

			InitializeComponent();
			UpdateFromOptions();
			traceBox.MaxLogLines = 2000;
			CreateScript(false, false);
		}
	#endregion

	#region Dispose
		/// <summary>
		/// Releases the designer container, which owns the context menu and the timer, then lets
		/// the Card base dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	#endregion

	#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Both editors share one context menu and are told apart by Tag: "0"
		/// marks the project editor and "1" the base editor, which ContextMenuStripOpening reads.
		/// The timer starts enabled at the WinForms default interval and drives the progress bar.
		/// Each editor raises its own TextChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DebugTextBoxSplitter = new System.Windows.Forms.Splitter();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.dutTextEditorControl = new TextEditorControl();
			this.debugPanel = new System.Windows.Forms.Panel();
			this.debugButton = new LORREVEXButton();
			this.debugInputTextBox = new LORREVEXTextBox();
			this.scriptTypeTabControl = new System.Windows.Forms.TabControl();
			this.dutTabPage = new System.Windows.Forms.TabPage();
			this.textEditorPanel = new LORREVEXPanel();
			this.BaseScriptTabPage = new System.Windows.Forms.TabPage();
			this.baseTextEditorPanel = new LORREVEXPanel();
			this.baseTextEditorControl = new TextEditorControl();
			this.traceBox = new TraceBox();
			this.contextMenuStrip.SuspendLayout();
			this.debugPanel.SuspendLayout();
			this.scriptTypeTabControl.SuspendLayout();
			this.dutTabPage.SuspendLayout();
			this.textEditorPanel.SuspendLayout();
			this.BaseScriptTabPage.SuspendLayout();
			this.baseTextEditorPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.loadToolStripMenuItem,
				this.saveToolStripMenuItem,
				this.toolStripMenuItem1,
				this.createToolStripMenuItem,
				this.toolStripMenuItem2,
				this.runToolStripMenuItem,
				this.stopToolStripMenuItem,
				this.toolStripMenuItem3,
				this.cutToolStripMenuItem,
				this.copyToolStripMenuItem,
				this.pasteToolStripMenuItem,
				this.deleteToolStripMenuItem,
				this.toolStripMenuItem4,
				this.selectAllToolStripMenuItem,
				this.toolStripMenuItem5,
				this.searchToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(165, 298);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripOpening);
			// 
			// loadToolStripMenuItem
			// 
			this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
			this.loadToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.loadToolStripMenuItem.Text = "Load";
			this.loadToolStripMenuItem.Click += new System.EventHandler(this.LoadToolStripMenuItemClick);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.saveToolStripMenuItem.Text = "Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItemClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
			// 
			// createToolStripMenuItem
			// 
			this.createToolStripMenuItem.Name = "createToolStripMenuItem";
			this.createToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.createToolStripMenuItem.Text = "Create";
			this.createToolStripMenuItem.Click += new System.EventHandler(this.CreateToolStripMenuItemClick);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(161, 6);
			// 
			// runToolStripMenuItem
			// 
			this.runToolStripMenuItem.Name = "runToolStripMenuItem";
			this.runToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.runToolStripMenuItem.Text = "Run";
			this.runToolStripMenuItem.Click += new System.EventHandler(this.RunToolStripMenuItemClick);
			// 
			// stopToolStripMenuItem
			// 
			this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
			this.stopToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.stopToolStripMenuItem.Text = "Stop";
			this.stopToolStripMenuItem.Click += new System.EventHandler(this.StopToolStripMenuItemClick);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(161, 6);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.cutToolStripMenuItem.Text = "Cut";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItemClick);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItemClick);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.pasteToolStripMenuItem.Text = "Paste";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItemClick);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(161, 6);
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.selectAllToolStripMenuItem.Text = "Select all";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItemClick);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(161, 6);
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.searchToolStripMenuItem.Text = "Find";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.SearchToolStripMenuItemClick);
			// 
			// DebugTextBoxSplitter
			// 
			this.DebugTextBoxSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.DebugTextBoxSplitter.Location = new System.Drawing.Point(0, 585);
			this.DebugTextBoxSplitter.Name = "DebugTextBoxSplitter";
			this.DebugTextBoxSplitter.Size = new System.Drawing.Size(922, 3);
			this.DebugTextBoxSplitter.TabIndex = 5;
			this.DebugTextBoxSplitter.TabStop = false;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "cs";
			this.saveFileDialog.FileName = "Script.cs";
			this.saveFileDialog.Filter = "cs files (*.cs)|*.cs|All files (*.*)|*.*";
			this.saveFileDialog.Title = "Save script";
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "cs";
			this.openFileDialog.FileName = "Script.cs";
			this.openFileDialog.Filter = "cs files (*.cs)|*.cs|All files (*.*)|*.*";
			this.openFileDialog.Title = "Load script";
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 537);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(922, 16);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 6;
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Tick += new System.EventHandler(this.TimerTick);
			// 
			// dutTextEditorControl
			// 
			this.dutTextEditorControl.ContextMenuStrip = this.contextMenuStrip;
			this.dutTextEditorControl.ConvertTabsToSpaces = true;
			this.dutTextEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dutTextEditorControl.HideMouseCursor = true;
			this.dutTextEditorControl.IsReadOnly = false;
			this.dutTextEditorControl.Location = new System.Drawing.Point(0, 0);
			this.dutTextEditorControl.Name = "dutTextEditorControl";
			this.dutTextEditorControl.Size = new System.Drawing.Size(908, 505);
			this.dutTextEditorControl.TabIndent = 2;
			this.dutTextEditorControl.TabIndex = 7;
			this.dutTextEditorControl.Tag = "0";
			this.dutTextEditorControl.TextChanged += new System.EventHandler(this.DutTextEditorControlTextChanged);
			// 
			// debugPanel
			// 
			this.debugPanel.Controls.Add(this.debugButton);
			this.debugPanel.Controls.Add(this.debugInputTextBox);
			this.debugPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.debugPanel.Location = new System.Drawing.Point(0, 553);
			this.debugPanel.Name = "debugPanel";
			this.debugPanel.Size = new System.Drawing.Size(922, 32);
			this.debugPanel.TabIndex = 8;
			// 
			// debugButton
			// 
			this.debugButton.AllowedTestMode = TestMode.None;
			this.debugButton.AllowedUserLevel = UserLevel.Operator;
			this.debugButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.debugButton.Location = new System.Drawing.Point(844, 4);
			this.debugButton.Name = "debugButton";
			this.debugButton.Size = new System.Drawing.Size(75, 23);
			this.debugButton.TabIndex = 1;
			this.debugButton.TestMode = TestMode.None;
			this.debugButton.Text = "Debug";
			this.debugButton.UserLevel = UserLevel.Operator;
			this.debugButton.UseVisualStyleBackColor = true;
			this.debugButton.Click += new System.EventHandler(this.DebugButtonClick);
			// 
			// debugInputTextBox
			// 
			this.debugInputTextBox.AllowedTestMode = TestMode.None;
			this.debugInputTextBox.AllowedUserLevel = UserLevel.Operator;
			this.debugInputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.debugInputTextBox.Font = new System.Drawing.Font("Courier New", 10F);
			this.debugInputTextBox.Location = new System.Drawing.Point(3, 6);
			this.debugInputTextBox.Name = "debugInputTextBox";
			this.debugInputTextBox.Size = new System.Drawing.Size(835, 23);
			this.debugInputTextBox.TabIndex = 0;
			this.debugInputTextBox.TestMode = TestMode.None;
			this.debugInputTextBox.UserLevel = UserLevel.Operator;
			// 
			// scriptTypeTabControl
			// 
			this.scriptTypeTabControl.Controls.Add(this.dutTabPage);
			this.scriptTypeTabControl.Controls.Add(this.BaseScriptTabPage);
			this.scriptTypeTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scriptTypeTabControl.Location = new System.Drawing.Point(0, 0);
			this.scriptTypeTabControl.Name = "scriptTypeTabControl";
			this.scriptTypeTabControl.SelectedIndex = 0;
			this.scriptTypeTabControl.Size = new System.Drawing.Size(922, 537);
			this.scriptTypeTabControl.TabIndex = 9;
			this.scriptTypeTabControl.SelectedIndexChanged += new System.EventHandler(this.ScriptTypeTabControlSelectedIndexChanged);
			// 
			// dutTabPage
			// 
			this.dutTabPage.Controls.Add(this.textEditorPanel);
			this.dutTabPage.Location = new System.Drawing.Point(4, 22);
			this.dutTabPage.Name = "dutTabPage";
			this.dutTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.dutTabPage.Size = new System.Drawing.Size(914, 511);
			this.dutTabPage.TabIndex = 0;
			this.dutTabPage.Text = "Project";
			this.dutTabPage.UseVisualStyleBackColor = true;
			// 
			// textEditorPanel
			// 
			this.textEditorPanel.AllowedTestMode = TestMode.None;
			this.textEditorPanel.AllowedUserLevel = UserLevel.Operator;
			this.textEditorPanel.Controls.Add(this.dutTextEditorControl);
			this.textEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorPanel.Location = new System.Drawing.Point(3, 3);
			this.textEditorPanel.Name = "textEditorPanel";
			this.textEditorPanel.Size = new System.Drawing.Size(908, 505);
			this.textEditorPanel.TabIndex = 8;
			this.textEditorPanel.TestMode = TestMode.None;
			this.textEditorPanel.UserLevel = UserLevel.Operator;
			// 
			// BaseScriptTabPage
			// 
			this.BaseScriptTabPage.Controls.Add(this.baseTextEditorPanel);
			this.BaseScriptTabPage.Location = new System.Drawing.Point(4, 22);
			this.BaseScriptTabPage.Name = "BaseScriptTabPage";
			this.BaseScriptTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.BaseScriptTabPage.Size = new System.Drawing.Size(914, 511);
			this.BaseScriptTabPage.TabIndex = 1;
			this.BaseScriptTabPage.Text = "Default";
			this.BaseScriptTabPage.UseVisualStyleBackColor = true;
			// 
			// baseTextEditorPanel
			// 
			this.baseTextEditorPanel.AllowedTestMode = TestMode.None;
			this.baseTextEditorPanel.AllowedUserLevel = UserLevel.Operator;
			this.baseTextEditorPanel.Controls.Add(this.baseTextEditorControl);
			this.baseTextEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.baseTextEditorPanel.Location = new System.Drawing.Point(3, 3);
			this.baseTextEditorPanel.Name = "baseTextEditorPanel";
			this.baseTextEditorPanel.Size = new System.Drawing.Size(908, 505);
			this.baseTextEditorPanel.TabIndex = 9;
			this.baseTextEditorPanel.TestMode = TestMode.None;
			this.baseTextEditorPanel.UserLevel = UserLevel.Operator;
			// 
			// baseTextEditorControl
			// 
			this.baseTextEditorControl.ContextMenuStrip = this.contextMenuStrip;
			this.baseTextEditorControl.ConvertTabsToSpaces = true;
			this.baseTextEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.baseTextEditorControl.HideMouseCursor = true;
			this.baseTextEditorControl.IsReadOnly = false;
			this.baseTextEditorControl.Location = new System.Drawing.Point(0, 0);
			this.baseTextEditorControl.Name = "baseTextEditorControl";
			this.baseTextEditorControl.Size = new System.Drawing.Size(908, 505);
			this.baseTextEditorControl.TabIndent = 2;
			this.baseTextEditorControl.TabIndex = 8;
			this.baseTextEditorControl.Tag = "1";
			this.baseTextEditorControl.TextChanged += new System.EventHandler(this.BaseTextEditorControlTextChanged);
			// 
			// traceBox
			// 
			this.traceBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.traceBox.TraceBackColor = System.Drawing.SystemColors.Info;
			this.traceBox.Location = new System.Drawing.Point(0, 588);
			this.traceBox.MaxLogLines = 2000;
			this.traceBox.Name = "traceBox";
			this.traceBox.Padding = new System.Windows.Forms.Padding(4);
			this.traceBox.Size = new System.Drawing.Size(922, 100);
			this.traceBox.TabIndex = 11;
			// 
			// ScriptEngine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(922, 688);
			this.Controls.Add(this.scriptTypeTabControl);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.debugPanel);
			this.Controls.Add(this.DebugTextBoxSplitter);
			this.Controls.Add(this.traceBox);
			this.Name = "ScriptEngine";
			this.ShowIcon = false;
			this.contextMenuStrip.ResumeLayout(false);
			this.debugPanel.ResumeLayout(false);
			this.debugPanel.PerformLayout();
			this.scriptTypeTabControl.ResumeLayout(false);
			this.dutTabPage.ResumeLayout(false);
			this.textEditorPanel.ResumeLayout(false);
			this.BaseScriptTabPage.ResumeLayout(false);
			this.baseTextEditorPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	#endregion

		#region public properties
	#region public string ScriptText
		/// <summary>
		/// Only the project editor text; the base editor is not part of this property.
		/// </summary>
		public string ScriptText
		{
			get
			{
				return dutTextEditorControl.Text;
			}
			set
			{
				dutTextEditorControl.Text = value;
			}
		}
	#endregion
		#endregion

	#region private methods
	#region public void RunThreadByName(object name)
		/// <summary>
		/// Calls the public method named by name.ToString() on the current script instance, with no
		/// arguments and on the caller's thread. Nothing is caught here: no script, no such method,
		/// or an overloaded name makes the call throw to the caller.
		/// </summary>
		public void RunThreadByName(object name)
		{
			mainForm.Script.GetType().GetMethod(name.ToString()).Invoke(mainForm.Script, null);
		}
	#endregion

	#region public void SaveScript()
		/// <summary>
		/// Writes only the project editor; the base editor saves itself on each edit. A cancelled
		/// dialog does nothing, and write errors are logged instead of raised.
		/// </summary>
		public void SaveScript()
		{
			try
			{
				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					dutTextEditorControl.SaveFile(saveFileDialog.FileName);
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region public void LoadScript()
		/// <summary>
		/// Lets the user pick a file and loads it into the project editor; dialog and read errors
		/// are logged.
		/// </summary>
		public void LoadScript()
		{
			try
			{
				if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					LoadScript(openFileDialog.FileName);
				}
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region public void LoadScript(string fileName)
		/// <summary>
		/// Loads without a dialog and without a catch, so read errors reach the caller.
		/// </summary>
		public void LoadScript(string fileName)
		{
			dutTextEditorControl.LoadFile(fileName);
		}
	#endregion

	#region public void TryStopScript()
		/// <summary>
		/// Stops the script but logs any exception from aborting or disposing it. The edit handlers
		/// and run paths call this form so a failing script object never halts them.
		/// </summary>
		public void TryStopScript()
		{
			try
			{
				StopScript();
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region StopScript
		/// <summary>
		/// Aborts and then disposes the current instance but leaves it in mainForm.Script. Callers
		/// that need a fresh compile set that field to null themselves, as CreateScript and the
		/// text-change handlers do.
		/// </summary>
		public void StopScript()
		{
			if (mainForm.Script != null)
			{
				mainForm.Script.AbortScript();
				mainForm.Script.Dispose();
			}
		}
	#endregion

	#region CreateScript
		/// <summary>
		/// Returns true only when compiling succeeded. It returns false when both editors are
		/// blank, when compiling fails, or when anything throws; in each of those cases
		/// mainForm.Script is null, because it is cleared first. With debugActive the debug box
		/// text is compiled as the body of ActiveDebug. reportErrors decides whether compile errors
		/// are logged, printed and used to place the caret; with false they are dropped.
		/// </summary>
		public bool CreateScript(bool debugActive, bool reportErrors)
		{
			bool success = false;
			try
			{
				// Stop and clear the old instance before building, so a failed compile leaves no
				// earlier script running or reachable.
				TryStopScript();
				mainForm.Script = null;

				string dutCode = dutTextEditorControl.Text;
				string baseCode = baseTextEditorControl.Text;

				// Compiles if either editor holds non-whitespace text; an empty editor then adds
				// only an empty line.
				if (baseCode.Trim() != string.Empty || dutCode.Trim() != string.Empty)
				{
					// Project code comes first and base code after one separating newline; the
					// error-line mapping below depends on this order and on that newline.
					string source = dutCode + "\n" + baseCode;

					string usings = string.Empty;
					string references = string.Empty;
					// Additional usings are added before the monitor usings, and
					// AddLORREVEXMonitorsToReferences then prepends the extern aliases to this
					// whole string.
					AddAditionalReferences(ref references);
					AddAdditonalUsings(ref usings);

					// Collects compiler switches, one /r: entry with an alias for each module file
					// found.
					string options = string.Empty;
					AddLORREVEXMonitorsToReferences(ref references, ref usings, ref options);

					#region script customisation
					// The header opens namespace LORREVEX and class ActiveScript. That name must
					// stay in step with the CreateInstance call below, and the two braces opened
					// here must be closed by ScriptEnd or DebugEnd.
					usings += "namespace LORREVEX{public class ActiveScript : ";
					if (debugActive)
					{
						source = usings + scriptType.FullName + "{\n" + source +
							DebugBegin +
							debugInputTextBox.Text +
							DebugEnd;
					}
					else
					{
						source = usings + scriptType.FullName + "{\n" + source +
							ScriptEnd;
					}
					#endregion

					// Macros run after the header and trailer are attached, so they can also
					// rewrite generated text such as the class header or the debug body.
					source = macroList.Replace(source);

					#region compile script
					Compiler compiler = new Compiler();
					// Cleared before compiling so the box shows only this build's messages.
					this.traceBox.Clear();

					if (!compiler.CompileSource(InstanceName, new[] {source}, references, string.Empty, string.Empty, options))
					{
						if (compiler.CompilerResults.Errors.Count > 0)
						{
							if (reportErrors)
							{
								int dutScriptLines = this.dutTextEditorControl.ActiveTextAreaControl.Document.TotalNumberOfLines;
								int baseScriptLines = this.baseTextEditorControl.ActiveTextAreaControl.Document.TotalNumberOfLines;
								foreach (CompilerError compilerError in compiler.CompilerResults.Errors)
								{
									if (dutScriptLines > compilerError.Line - 2)
									{
										Logger.Log(Name, LogLevel.CompileError, "Project script line: " + (compilerError.Line - 1) + " > " + compilerError.ErrorText);
										Debug("Project script line: " + (compilerError.Line - 1) + " > " + compilerError.ErrorText);
									}
									else if (baseScriptLines > compilerError.Line - 2 - dutScriptLines)
									{
										Logger.Log(Name, LogLevel.CompileError, "Base script line: " + (compilerError.Line - 1 - dutScriptLines) + " > " + compilerError.ErrorText);
										Debug("Base script line: " + (compilerError.Line - 1 - dutScriptLines) + " > " + compilerError.ErrorText);
									}
									else
									{
										// Errors beyond the end of the base text, such as in the
										// debug input line, are printed without an editor line
										// number.
										Debug(compilerError.ErrorText);
									}
								}

								// Only the first error moves the caret: to 0-based line L-2 in the
								// project editor, or L-2-dutScriptLines in the base editor, column
								// minus one, with the row highlighted and its tab selected. The
								// highlight stays until the caret moves or the text changes.
								if (dutScriptLines > compiler.CompilerResults.Errors[0].Line - 2)
								{
									this.dutTextEditorControl.ActiveTextAreaControl.Caret.Line = compiler.CompilerResults.Errors[0].Line - 2;
									this.dutTextEditorControl.ActiveTextAreaControl.Caret.Column = compiler.CompilerResults.Errors[0].Column - 1;
									this.dutTextEditorControl.LineViewerStyle = LineViewerStyle.FullRow;
									this.scriptTypeTabControl.SelectedIndex = 0;
								}
								else if (baseScriptLines > compiler.CompilerResults.Errors[0].Line - 2 - dutScriptLines)
								{
									this.baseTextEditorControl.ActiveTextAreaControl.Caret.Line = compiler.CompilerResults.Errors[0].Line - 2 - dutScriptLines;
									this.baseTextEditorControl.ActiveTextAreaControl.Caret.Column = compiler.CompilerResults.Errors[0].Column - 1;
									this.baseTextEditorControl.LineViewerStyle = LineViewerStyle.FullRow;
									this.scriptTypeTabControl.SelectedIndex = 1;
								}
							}
						}
					}
					else
					{
						#region create object to execute
						// The type name must match the namespace and class written into the
						// header. CreateInstance returns null if that type is absent, and the cast
						// throws if the class does not derive from Script; the outer catch logs
						// that.
						Assembly assembly = compiler.CompilerResults.CompiledAssembly;
						this.mainForm.Script = (Script)assembly.CreateInstance("LORREVEX.ActiveScript");
						if (this.mainForm.Script != null)
						{
							// Initialize runs before Interface is assigned, and RunScript(Script)
							// keeps the same order. interfaceType needs a public constructor
							// taking a MainForm, or this line throws and the failure is logged
							// below.
							this.mainForm.Script.Initialize();
							this.mainForm.Script.Interface = (Interface.Interface)this.interfaceType.GetConstructor(new[] { typeof(MainForm) }).Invoke(new object[] { this.mainForm });
						}
						#endregion

						Debug("Script successfully created!");
						success = true;
					}
					#endregion
				}
			}
			catch (Exception exc)
			{
				// Any failure, including a throwing macro, a missing interface constructor or a
				// compiler exception, is logged and leaves success false.
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}

			return success;
		}
	#endregion

	#region AddAdditonalUsings
		/// <summary>
		/// Turns each non-empty line of the Usings option into a using directive, all on one line.
		/// Example: the lines System.Linq and System.Xml give using System.Linq;using System.Xml;.
		/// </summary>
		private void AddAdditonalUsings(ref string usings)
		{
			foreach (string usingsValue in scriptEngineOptions.Usings.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
			{
				usings += "using " + usingsValue + ";";
			}
		}
	#endregion

	#region AddAditionalReferences
		/// <summary>
		/// Appends each non-empty line of the References option followed by a semicolon, the
		/// separator the compiler wrapper receives. Example: a.dll and b.dll give a.dll;b.dll;.
		/// </summary>
		private void AddAditionalReferences(ref string references)
		{
			foreach (string referenceValue in scriptEngineOptions.References.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
			{
				references += referenceValue + ";";
			}
		}
	#endregion

	#region AddLORREVEXMonitorsToReferences
		/// <summary>
		/// Tries a fixed list of module executables in the directory of the running assembly. Each
		/// file present adds a reference, an extern alias, a using and a /r: switch; absent files
		/// add nothing. The first group looks for the name plus Monitor.exe, and the last two calls
		/// for the name plus .exe, so one module name can add two separate aliases.
		/// </summary>
		private static void AddLORREVEXMonitorsToReferences(ref string references, ref string scriptBeginStart, ref string options)
		{
			string alias = string.Empty;
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "ToolManager");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "SerialLine");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "ZENDARO");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "ULC");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "Agilent34970A");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "AudioAnalyzer");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "MeasDataExport");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "PicoScope");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "PGS80");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "Telnet");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "LvdsMax925960");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "LVDSLogger");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "MiniStat");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "SampleModul");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "Inic");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "DataManager");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "USBHub");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "VideoAnalyzer");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "BoundaryScan");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "Visu");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "TeeLeFant");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "OrderManagement");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "MechIO");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "LabelPrinter");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "LeuzeControl");
			AddMonitorToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "MEPowerLab3");
			AddToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "CAMTEC");
			AddToReferences(ref references, ref alias, ref scriptBeginStart, ref options, "MEPowerLab3");

			// C# requires extern alias directives before any using directive, so the collected
			// aliases go in front of all usings, including those from the options.
			scriptBeginStart = alias + scriptBeginStart;
		}

		/// <summary>
		/// Example for "SerialLine": the file is SerialLineMonitor.exe next to this assembly, the
		/// alias is SerialLineMonitor, the using is LORREVEX.SERIALLINE and the option is
		/// /r:SerialLineMonitor="&lt;path&gt;". A missing file is skipped without a message, so a
		/// script that uses that module fails at compile time instead.
		/// </summary>
		private static void AddMonitorToReferences(ref string references, ref string alias, ref string scriptBeginStart, ref string options, string monitorName)
		{
			string monitorFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + monitorName + "Monitor.exe";
			if (File.Exists(monitorFileName))
			{
				references += monitorFileName + ";";
				alias += "extern alias " + monitorName + "Monitor;";
				scriptBeginStart += "using LORREVEX." + monitorName.ToUpper() + ";";
				options += "/r:" + monitorName + "Monitor=\"" + monitorFileName + "\" ";
			}
		}

		/// <summary>
		/// Same steps as AddMonitorToReferences but for Name.exe, with alias Name and switch
		/// /r:Name="path"; the using is still LORREVEX plus the upper-case name.
		/// </summary>
		private static void AddToReferences(ref string references, ref string alias, ref string scriptBeginStart, ref string options, string monitorName)
		{
			string monitorFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + monitorName + ".exe";
			if (File.Exists(monitorFileName))
			{
				references += monitorFileName + ";";
				alias += "extern alias " + monitorName + ";";
				scriptBeginStart += "using LORREVEX." + monitorName.ToUpper() + ";";
				options += "/r:" + monitorName + "=\"" + monitorFileName + "\" ";
			}
		}
	#endregion

	#region Debug
		/// <summary>
		/// Prints a line stamped with the current time, down to tenths of a second, into this
		/// card's trace box. Text over 1020 characters keeps its first 1020 and gains " ...", so a
		/// 1500-character message shows 1024 characters after the stamp. A null value makes
		/// ToString throw.
		/// </summary>
		public void Debug(object value)
		{
			string logLine = value.ToString();
			if (logLine.Length > 1020)
			{
				logLine = logLine.Substring(0, 1020) + " ...";
			}

			traceBox.AddLogLine(string.Format("{0} {1}", DateTime.Now.ToString("HH:mm:ss.f"), logLine));
		}
	#endregion

	#region AddTrace
		/// <summary>
		/// Writes to the Card's shared Trace, not to this card's trace box.
		/// </summary>
		public void AddTrace(object value)
		{
			this.Trace.AddLogLine(value);
		}
	#endregion

		#region RunScript
		#region void RunScript()
		/// <summary>
		/// Compiles, with errors reported, only when mainForm.Script is null, which the text-change
		/// handlers set after an edit. An instance still held after stopping is started again
		/// without recompiling. The trace box is cleared just before BeginAsync, so compile
		/// messages from this call are removed and the box shows only the run's output.
		/// </summary>
		public void RunScript()
		{
			try
			{
				TryStopScript();

				if (mainForm.Script == null)
				{
					CreateScript(false, true);
				}

				if (mainForm.Script != null)
				{
					this.traceBox.Clear();
					this.Logger.Log(this.Name, LogLevel.Info, "Start script");
					this.mainForm.Script.BeginAsync();
				}
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
		#endregion

		#region void RunScript(Script script)
		/// <summary>
		/// Runs an instance built elsewhere in place of the compiled one. The previous script is
		/// stopped first, and the new one is wired the same way as in CreateScript: Initialize,
		/// then a fresh Interface. A null argument or a missing interface constructor ends in a
		/// logged error.
		/// </summary>
		public void RunScript(Script script)
		{
			try
			{
				TryStopScript();
				mainForm.Script = script;
				this.mainForm.Script.Initialize();
				this.mainForm.Script.Interface = (Interface.Interface)interfaceType.GetConstructor(new[] { typeof(MainForm) }).Invoke(new object[] { mainForm});

				this.traceBox.Clear();
				this.Logger.Log(this.Name, LogLevel.Info, "Start script");
				this.mainForm.Script.BeginAsync();
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
		#endregion
		#endregion

	#region UpdateFromOptions
		/// <summary>
		/// Restores the tab and the project text from the options and attaches C# highlighting. It
		/// also hooks caret handlers that clear error highlights and loads the base script file if
		/// it exists; a missing file leaves the base editor as it is. An exception is logged and
		/// skips the remaining steps, so a failure before the base section leaves the base editor
		/// without highlighting or caret handler.
		/// </summary>
		public void UpdateFromOptions()
		{
			try
			{
				this.scriptTypeTabControl.SelectedIndex = scriptEngineOptions.SelectedTabIndex;
				this.dutTextEditorControl.Text = scriptEngineOptions.Text;

				this.dutTextEditorControl.Document.HighlightingStrategy = LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
				this.dutTextEditorControl.ActiveTextAreaControl.Caret.PositionChanged += DutTextEditorControlCaretPositionChanged;

				string baseScriptFileName = string.Format(BaseScriptFileName, GetBaseDirectoryName(), AssemblyTitle);
				if (File.Exists(baseScriptFileName))
				{
					loadActive = true;
					this.baseTextEditorControl.LoadFile(baseScriptFileName);
					loadActive = false;
				}

				this.baseTextEditorControl.Document.HighlightingStrategy = LORREVEX.Framework.TextEditor.Src.Document.HighlightingStrategy.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
				this.baseTextEditorControl.ActiveTextAreaControl.Caret.PositionChanged += BaseTextEditorControlCaretPositionChanged;
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region AssemblyTitle
		/// <summary>
		/// Prefers a non-empty AssemblyTitle attribute of the main form's assembly and otherwise
		/// the assembly's file name without extension. The result is part of the base script file
		/// name, so a different title points to a different file.
		/// </summary>
		public string AssemblyTitle
		{
			get
			{
				// Get all Title attributes on the main form assembly
				object[] attributes = mainForm.Program.MainFormType.Assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				// If at least one was found, return the first
				if (attributes.Length > 0)
				{
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				// If no Title attribute was found, fall back to the filename
				return Path.GetFileNameWithoutExtension(mainForm.Program.MainFormType.Assembly.CodeBase);
			}
		}
	#endregion

		#region public void AddMacro(string macroName, string value)
		/// <summary>
		/// A macro takes effect at the next CreateScript; an instance already compiled is not
		/// rebuilt.
		/// </summary>
		public void AddMacro(string macroName, string value)
		{
			macroList.Add(new Macro(macroName, value));
		}
		#endregion

		#region public void ClearMacros()
		/// <summary>
		/// Like AddMacro, this affects only the next compile.
		/// </summary>
		public void ClearMacros()
		{
			macroList.Clear();
		}
		#endregion
	#endregion

	#region internal methods
	#region private string GetBaseDirectoryName()
		/// <summary>
		/// Directory of the base script file, taken from the program's data path.
		/// </summary>
		private string GetBaseDirectoryName()
		{
			return mainForm.Program.DataPath;
		}
	#endregion

	#region DutTextEditorControlCaretPositionChanged
		/// <summary>
		/// Any caret move removes the full-row highlight CreateScript places on the first compile
		/// error.
		/// </summary>
		private void DutTextEditorControlCaretPositionChanged(object sender, EventArgs e)
		{
			this.dutTextEditorControl.LineViewerStyle = LineViewerStyle.None;
		}
	#endregion

	#region BaseTextEditorControlCaretPositionChanged
		/// <summary>
		/// Same as the project handler, for the base editor.
		/// </summary>
		private void BaseTextEditorControlCaretPositionChanged(object sender, EventArgs e)
		{
			this.baseTextEditorControl.LineViewerStyle = LineViewerStyle.None;
		}
	#endregion

	#region SaveToolStripMenuItemClick
		private void SaveToolStripMenuItemClick(object sender, EventArgs e)
		{
			SaveScript();
		}
	#endregion

	#region LoadToolStripMenuItemClick
		private void LoadToolStripMenuItemClick(object sender, EventArgs e)
		{
			LoadScript();
		}
	#endregion

	#region RunToolStripMenuItemClick
		private void RunToolStripMenuItemClick(object sender, EventArgs e)
		{
			RunScript();
		}
	#endregion

	#region StopToolStripMenuItemClick
		private void StopToolStripMenuItemClick(object sender, EventArgs e)
		{
			TryStopScript();
		}
	#endregion

	#region TimerTick
		/// <summary>
		/// Polls on each tick. While the card is visible it shows the marquee bar when the script
		/// reports IsActive, and hides it when the script is idle or absent. Visible is assigned
		/// only when it changes, and a hidden card leaves the bar as it was.
		/// </summary>
		private void TimerTick(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				if (mainForm.Script != null)
				{
					if (mainForm.Script.IsActive)
					{
						if (!this.progressBar.Visible)
						{
							this.progressBar.Visible = true;
						}
					}
					else
					{
						if (this.progressBar.Visible)
						{
							this.progressBar.Visible = false;
						}
					}
				}
				else
				{
					if (this.progressBar.Visible)
					{
						this.progressBar.Visible = false;
					}
				}
			}
		}
	#endregion

	#region DutTextEditorControlTextChanged
		/// <summary>
		/// Runs on each edit of the project text. It stops the running script, clears the error
		/// highlight and stores the text in the options. When the text differs from
		/// mainForm.DutScript, that copy is updated and Script set to null, so the next run or Card
		/// call recompiles; text equal to the stored copy keeps the stopped instance.
		/// </summary>
		private void DutTextEditorControlTextChanged(object sender, EventArgs e)
		{
			TryStopScript();
			this.dutTextEditorControl.LineViewerStyle = LineViewerStyle.None;

			string currentText = dutTextEditorControl.Text;
			scriptEngineOptions.Text = currentText;
			if (mainForm.DutScript != currentText)
			{
				mainForm.DutScript = currentText;
				mainForm.Script = null;
			}
		}
	#endregion

	#region CreateToolStripMenuItemClick
		/// <summary>
		/// Compiles with error reporting but starts nothing.
		/// </summary>
		private void CreateToolStripMenuItemClick(object sender, EventArgs e)
		{
			this.CreateScript(false, true);
		}
	#endregion

	#region DebugButtonClick
		/// <summary>
		/// Rebuilds the script with the debug box text as the body of ActiveDebug and calls it
		/// once. Blank input does nothing. Input without an opening parenthesis is taken as a
		/// method name: Foo becomes Foo() in the box and in the generated code. Each click
		/// recompiles and replaces the previous instance.
		/// </summary>
		private void DebugButtonClick(object sender, EventArgs e)
		{
			try
			{
				string debugline = debugInputTextBox.Text.Trim();
				if (!debugline.Equals(string.Empty))
				{
					if (debugline.IndexOf('(') == -1)
					{
						debugline += "()";
						debugInputTextBox.Text = debugline;
					}

					CreateScript(true, true);
					if (mainForm.Script != null)
						mainForm.Script.ScriptActiveDebug();
				}
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region StartUp
		/// <summary>
		/// Calls the script's start-up hook only when StartUp occurs anywhere in either editor, a
		/// plain substring test that also matches comments and longer names. It does not compile;
		/// with no instance nothing runs.
		/// </summary>
		public void StartUp()
		{
			if (((dutTextEditorControl.Text.IndexOf("StartUp")) != -1) || ((baseTextEditorControl.Text.IndexOf("StartUp")) != -1))
			{
				try
				{
					if (mainForm.Script != null)
						mainForm.Script.ScriptStartUp();
				}
				catch (Exception exc)
				{
					this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
					this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
				}
			}
		}
	#endregion

	#region BaseTextEditorControlTextChanged
		/// <summary>
		/// Like the project handler, but the base text is saved to its file on each edit unless
		/// loadActive is set, and the options are not touched. A failed save is logged and skips
		/// the rest, including the comparison with mainForm.BaseScript.
		/// </summary>
		private void BaseTextEditorControlTextChanged(object sender, EventArgs e)
		{
			try
			{
				TryStopScript();
				if (!loadActive)
				{
					string baseScriptFileName = string.Format(BaseScriptFileName, GetBaseDirectoryName(), AssemblyTitle);
					this.baseTextEditorControl.SaveFile(baseScriptFileName);
				}
				this.baseTextEditorControl.LineViewerStyle = LineViewerStyle.None;

				string currentText = baseTextEditorControl.Text;
				if (mainForm.BaseScript != currentText)
				{
					mainForm.BaseScript = currentText;
					mainForm.Script = null;
				}
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region ContextMenuStripOpening
		/// <summary>
		/// The menu is shared. The Tag of the editor that opened it, 0 for project and 1 for base,
		/// enables Load and Save only in the project editor, since the base editor is tied to its
		/// own file.
		/// </summary>
		private void ContextMenuStripOpening(object sender, CancelEventArgs e)
		{
			int tag = Convert.ToInt32((sender as ContextMenuStrip).SourceControl.Tag);
			saveToolStripMenuItem.Enabled = tag == 0;
			loadToolStripMenuItem.Enabled = tag == 0;
		}
	#endregion

	#region ScriptTypeTabControlSelectedIndexChanged
		/// <summary>
		/// Persists the selected tab so UpdateFromOptions restores it next time.
		/// </summary>
		private void ScriptTypeTabControlSelectedIndexChanged(object sender, EventArgs e)
		{
			this.scriptEngineOptions.SelectedTabIndex = this.scriptTypeTabControl.SelectedIndex;
		}
	#endregion
	#endregion

	#region public methods
	#region RunScriptByName
		/// <summary>
		/// Runs a public parameterless script method by name and returns true once it has been
		/// called or queued. With createScript false no compile is tried, so a null Script gives
		/// false. async aborts any run under the same name, starts a new one and returns without
		/// waiting. Each failure is logged and gives false, including the method's own exceptions
		/// when called directly. throwExceptionIfMethodNotFound only turns a silent false into a
		/// logged error, since the catch here also takes that exception.
		/// </summary>
		public bool RunScriptByName(string name, bool async, bool createScript, bool throwExceptionIfMethodNotFound)
		{
			try
			{
				if (createScript)
				{
					if (mainForm.Script == null)
					{
						CreateScript(false, true);
					}
				}

				if (mainForm.Script != null)
				{
					MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, Type.EmptyTypes);
					if (methodInfo != null)
					{
						if (async)
						{
							mainForm.Script.AbortAsync(name);
							// The delegate reads mainForm.Script when it runs, not when it is
							// queued.
							mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
								{
									methodInfo.Invoke(mainForm.Script, null);
								});
						}
						else
						{
							methodInfo.Invoke(mainForm.Script, null);
						}
						return true;
					}
					else
					{
						if (throwExceptionIfMethodNotFound)
						{
							throw new Exception("Method not found: " + name);
						}
					}
				}
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}

			return false;
		}
	#endregion

		#region RunScriptByName(string)
		#region string RunScriptByName(string name, bool async)
		/// <summary>
		/// Like the bool version, but it always compiles when no script exists and lets errors
		/// reach the caller: a failed build, a missing method and a throwing method all throw. A
		/// direct call returns the method's result as text, or empty for void or null; an async
		/// call returns empty at once.
		/// </summary>
		public string RunScriptByName(string name, bool async)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, Type.EmptyTypes);
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, null);
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, null);
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, string parameterValue)
		/// <summary>
		/// Looks up an overload taking exactly one string; a method of that name with other
		/// parameters counts as not found.
		/// </summary>
		public string RunScriptByName(string name, bool async, string parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(string) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, string[] parameterValue)
		/// <summary>
		/// The string[] goes into the argument array as one element, so the script method receives
		/// the array itself, not its items spread over several parameters.
		/// </summary>
		public string RunScriptByName(string name, bool async, string[] parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(string[]) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, double parameterValue)
		/// <summary>
		/// The double is boxed into the argument array for Invoke; the lookup asks for a single
		/// double parameter.
		/// </summary>
		public string RunScriptByName(string name, bool async, double parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(double) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, double[] parameterValue)
		/// <summary>
		/// A direct call's result goes through ToString, so a method returning an array yields its
		/// type name rather than its values.
		/// </summary>
		public string RunScriptByName(string name, bool async, double[] parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(double[]) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, double[,] parameterValue)
		/// <summary>
		/// Same pattern for a rectangular double[,] parameter; a jagged double[][] does not match
		/// this lookup.
		/// </summary>
		public string RunScriptByName(string name, bool async, double[,] parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(double[,]) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#endregion

		#region RunScriptByName(string, string)
		#region string RunScriptByName(string name, bool async, string parameterName, string parameterValue)
		/// <summary>
		/// Name and value are passed in that order as the method's first and second string
		/// arguments.
		/// </summary>
		public string RunScriptByName(string name, bool async, string parameterName, string parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(string), typeof(string) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, string parameterName, string[] parameterValue)
		/// <summary>
		/// Looks up a method taking a string followed by a string[]; the array is passed as the
		/// second argument as it stands.
		/// </summary>
		public string RunScriptByName(string name, bool async, string parameterName, string[] parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(string), typeof(string[]) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, string parameterName, double parameterValue)
		/// <summary>
		/// Looks up a method taking a string followed by a double.
		/// </summary>
		public string RunScriptByName(string name, bool async, string parameterName, double parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(string), typeof(double) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#region string RunScriptByName(string name, bool async, string parameterName, double[] parameterValue)
		/// <summary>
		/// Looks up a method taking a string followed by a double[]; the same array instance is
		/// handed to the script.
		/// </summary>
		public string RunScriptByName(string name, bool async, string parameterName, double[] parameterValue)
		{
			if (mainForm.Script == null)
			{
				CreateScript(false, true);
			}

			if (mainForm.Script != null)
			{
				MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, new[] { typeof(string), typeof(double[]) });
				if (methodInfo != null)
				{
					if (async)
					{
						mainForm.Script.AbortAsync(name);
						mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
							{
								methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
							});
						return string.Empty;
					}
					else
					{
						object returnValue = methodInfo.Invoke(mainForm.Script, new object[] { parameterName, parameterValue });
						return returnValue != null ? returnValue.ToString() : string.Empty;
					}
				}
				else
				{
					throw new Exception("Method not found: " + name);
				}
			}
			else
			{
				throw new Exception("Can't create user script");
			}
		}
		#endregion
		#endregion

		#region WaitForScriptByName
		/// <summary>
		/// Waits up to millisecondsTimeout for the run queued under name and returns what WaitAsync
		/// reports. With no script the exception is caught, logged and gives false, the same return
		/// value as a wait that ends without success.
		/// </summary>
		public bool WaitForScriptByName(string name, int millisecondsTimeout)
		{
			try
			{
				if (mainForm.Script != null)
				{
					return mainForm.Script.WaitAsync(name, millisecondsTimeout);
				}
				else
				{
					throw new Exception("Script not active: " + name);
				}
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}

			return false;
		}
		#endregion
	#endregion

	#region Card
	#region public override int SetEvent(string name, bool query, bool store)
	/// <summary>
	/// Returns 1 when the request names a usable parameterless public method and 0 otherwise; with
	/// query true only that check is made. GetAttribute from the base class returns the attribute
	/// that picks the action, and name as it leaves that call is looked up. An empty attribute
	/// calls the method directly, Async aborts and requeues it under its own name, and Abort only
	/// aborts the run. Any other attribute gives 0.
	/// </summary>
	public override int SetEvent(string name, bool query, bool store)
	{
		int result = 0;

		if (mainForm.Script == null)
		{
			// Quiet compile: errors are not reported, so a broken script makes every Card call
			// return 0.
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			string attribute = GetAttribute(ref name);
			switch (attribute)
			{
				case "":
				{
					#region default
					MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, Type.EmptyTypes);
					if (methodInfo != null)
					{
						++result;
						if (!query)
						{
							methodInfo.Invoke(mainForm.Script, null);
						}
					}
					#endregion
					break;
				}

				case "Async":
				{
					#region async
					MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, Type.EmptyTypes);
					if (methodInfo != null)
					{
						++result;
						if (!query)
						{
							mainForm.Script.AbortAsync(name);
							mainForm.Script.BeginAsync(name, (VoidDelegate)delegate()
								{
									methodInfo.Invoke(mainForm.Script, null);
								});
						}
					}
					#endregion
					break;
				}

				case "Abort":
				{
					#region abort
					MethodInfo methodInfo = mainForm.Script.GetType().GetMethod(name, Type.EmptyTypes);
					if (methodInfo != null)
					{
						++result;
						if (!query)
						{
							mainForm.Script.AbortAsync(name);
						}
					}
					#endregion
					break;
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int GetValue(string name, out double value, bool query, bool stored)
	public override int GetValue(string name, out double value, bool query, bool stored)
	{
		int result = 0;
		// Stays in place whenever nothing is read, including query calls and names that match no
		// member.
		value = -999999999.0;

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (!propertyInfo.PropertyType.IsArray)
				{
					++result;
					if (!query)
					{
						value = Convert.ToDouble(propertyInfo.GetValue(mainForm.Script, null));
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (!fieldInfo.FieldType.IsArray)
					{
						++result;
						if (!query)
						{
							value = Convert.ToDouble(fieldInfo.GetValue(mainForm.Script));
						}
					}
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int GetStream(string name, out double[] value, bool query, bool stored)
	/// <summary>
	/// Only a member of exact type double[] counts; otherwise, and on query calls, value stays an
	/// empty array. The array returned is the script's own instance, so changes by the caller are
	/// seen by the script.
	/// </summary>
	public override int GetStream(string name, out double[] value, bool query, bool stored)
	{
		int result = 0;
		value = new double[0];

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (propertyInfo.PropertyType == typeof(double[]))
				{
					++result;
					if (!query)
					{
						value = (double[])propertyInfo.GetValue(mainForm.Script, null);
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (fieldInfo.FieldType == typeof(double[]))
					{
						++result;
						if (!query)
						{
							value = (double[])fieldInfo.GetValue(mainForm.Script);
						}
					}
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int GetStream(string name, out string[] value, bool query, bool stored)
	/// <summary>
	/// Same rules as the double[] overload, for members of exact type string[].
	/// </summary>
	public override int GetStream(string name, out string[] value, bool query, bool stored)
	{
		int result = 0;
		value = new string[0];

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (propertyInfo.PropertyType == typeof(string[]))
				{
					++result;
					if (!query)
					{
						value = (string[])propertyInfo.GetValue(mainForm.Script, null);
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (fieldInfo.FieldType == typeof(string[]))
					{
						++result;
						if (!query)
						{
							value = (string[])fieldInfo.GetValue(mainForm.Script);
						}
					}
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int GetValue(string name, out string value, bool query, bool stored)
	/// <summary>
	/// Scalars come back through ToString. Arrays count as found even on query calls. When read,
	/// string[] and double[] values get "; " after every element, so {1, 2} gives "1; 2; " and an
	/// empty array gives an empty string. A property array of another element type throws to the
	/// caller; for fields, any array other than double[] is cast to string[].
	/// </summary>
	public override int GetValue(string name, out string value, bool query, bool stored)
	{
		int result = 0;
		value = string.Empty;

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (!propertyInfo.PropertyType.IsArray)
				{
					++result;
					if (!query)
					{
						value = propertyInfo.GetValue(mainForm.Script, null).ToString();
					}
				}
				else
				{
					++result;
					if (!query)
					{
						if (propertyInfo.PropertyType == typeof(string[]))
						{
							string[] strings = (string[])propertyInfo.GetValue(mainForm.Script, null);
							foreach (string text in strings)
							{
								value += text + "; ";
							}
						}
						else if (propertyInfo.PropertyType == typeof(double[]))
						{
							double[] doubles = (double[])propertyInfo.GetValue(mainForm.Script, null);
							foreach (double d in doubles)
							{
								value += d + "; ";
							}
						}
						else
						{
							throw new Exception("Invalid property type");
						}
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (!fieldInfo.FieldType.IsArray)
					{
						++result;
						if (!query)
						{
							value = fieldInfo.GetValue(mainForm.Script).ToString();
						}
					}
					else
					{
						++result;
						if (!query)
						{
							if (fieldInfo.FieldType == typeof(double[]))
							{
								double[] doubles = (double[])fieldInfo.GetValue(mainForm.Script);
								foreach (double d in doubles)
								{
									value += d + "; ";
								}
							}
							else
							{
								string[] strings = (string[])fieldInfo.GetValue(mainForm.Script);
								foreach (string text in strings)
								{
									value += text + "; ";
								}
							}
						}
					}
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int SetValue(string name, string value, bool query, bool store)
	/// <summary>
	/// Parses the text with the TypeDescriptor converter of the member's type and assigns the
	/// result. Example: "42" sets an int property to 42, "True" a bool one. Array members give 0
	/// here; SetStream handles double[] and string[]. Parse errors and setter exceptions reach the
	/// caller.
	/// </summary>
	public override int SetValue(string name, string value, bool query, bool store)
	{
		int result = 0;

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (!propertyInfo.PropertyType.IsArray)
				{
					TypeConverter typeConverter = TypeDescriptor.GetConverter(propertyInfo.PropertyType);
					if (typeConverter != null)
					{
						++result;
						if (!query)
						{
							object v = typeConverter.ConvertFromString(value);
							propertyInfo.SetValue(mainForm.Script, v, null);
						}
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (!fieldInfo.FieldType.IsArray)
					{
						TypeConverter typeConverter = TypeDescriptor.GetConverter(fieldInfo.FieldType);
						if (typeConverter != null)
						{
							++result;
							if (!query)
							{
								object v = typeConverter.ConvertFromString(value);
								fieldInfo.SetValue(mainForm.Script, v);
							}
						}
					}
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int SetStream(string name, double[] value, bool query, bool store)
	/// <summary>
	/// Assigns the caller's array itself to a member of exact type double[], so later changes on
	/// either side are visible to the other.
	/// </summary>
	public override int SetStream(string name, double[] value, bool query, bool store)
	{
		int result = 0;

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (propertyInfo.PropertyType == typeof(double[]))
				{
					++result;
					if (!query)
					{
						propertyInfo.SetValue(mainForm.Script, value, null);
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (fieldInfo.FieldType == typeof(double[]))
					{
						++result;
						if (!query)
						{
							fieldInfo.SetValue(mainForm.Script, value);
						}
					}
				}
			}
		}

		return result;
	}
	#endregion

	#region public override int SetStream(string name, string[] value, bool query, bool store)
	/// <summary>
	/// Same as the double[] overload, for members of exact type string[].
	/// </summary>
	public override int SetStream(string name, string[] value, bool query, bool store)
	{
		int result = 0;

		if (mainForm.Script == null)
		{
			CreateScript(false, false);
		}

		if (mainForm.Script != null)
		{
			PropertyInfo propertyInfo = mainForm.Script.GetType().GetProperty(name);
			if (propertyInfo != null)
			{
				if (propertyInfo.PropertyType == typeof(string[]))
				{
					++result;
					if (!query)
					{
						propertyInfo.SetValue(mainForm.Script, value, null);
					}
				}
			}
			else
			{
				FieldInfo fieldInfo = mainForm.Script.GetType().GetField(name);
				if (fieldInfo != null)
				{
					if (fieldInfo.FieldType == typeof(string[]))
					{
						++result;
						if (!query)
						{
							fieldInfo.SetValue(mainForm.Script, value);
						}
					}
				}
			}
		}

		return result;
	}
	#endregion
	#endregion

	#region public void AddCode(TraceBoxMessage traceLine)
	/// <summary>
	/// Turns a trace entry from the designer into code in the project editor. It shows the card on
	/// the dock panel, selects the project tab, and then appends a four-line method or, when the
	/// entry's text already occurs in the project text, jumps to it. The Tag picks the kind of
	/// entry; entries with no Tag or another kind do nothing.
	/// </summary>
	public void AddCode(TraceBoxMessage traceLine)
		{
			if (traceLine.Tag != null)
			{
				switch ((Designer.FunctionType) traceLine.Tag)
				{
					case Designer.FunctionType.RemoteEvent:
					{
						Show(mainForm.DockPanel);
						this.scriptTypeTabControl.SelectedIndex = 0;
						if (!this.dutTextEditorControl.Text.Contains(traceLine.Text))
						{
							// The string form of traceLine is the method header. The Debug call
							// reports the entry with "public void " replaced by "Event ", so
							// public void OnStop() is announced as Event OnStop() raised.
							AddCode(traceLine
							        + Environment.NewLine
							        + "{" + Environment.NewLine
							        + "  Debug(\"" + traceLine.Text.Replace("public void ", "Event ") + " raised\");" + Environment.NewLine
							        + "}");
						}
						else
						{
							// Searches for the same text whose presence was just tested.
							JumpToCode(traceLine.Text);
						}
						break;
					}

					case Designer.FunctionType.SetValue:
					{
						Show(mainForm.DockPanel);
						this.scriptTypeTabControl.SelectedIndex = 0;
						// The identifier is the text between the first pair of double quotes, with
						// dots and spaces turned into underscores. Example: a trace text holding "Dev.Volt"
						// gives Set_Dev_Volt(). Text without a double quote makes the index throw.
						string codeLine = "public void Set_" + traceLine.Text.Split('"')[1].Replace(".", "_").Replace(" ", "_") + "()";
						// The duplicate test looks for the trace text anywhere, while the jump
						// looks for the generated header, so when the text sits under another
						// header the caret does not move.
						if (!this.dutTextEditorControl.Text.Contains(traceLine.Text))
						{
							AddCode(codeLine
							        + Environment.NewLine
							        + "{" + Environment.NewLine
							        + "  " + traceLine.Text + ";" + Environment.NewLine
							        + "}");
						}
						else
						{
							JumpToCode(codeLine);
						}
						break;
					}

					case Designer.FunctionType.SetEvent:
					{
						Show(mainForm.DockPanel);
						this.scriptTypeTabControl.SelectedIndex = 0;
						// Raise_ prefix; the body runs the trace text as a statement.
						string codeLine = "public void Raise_" + traceLine.Text.Split('"')[1].Replace(".", "_").Replace(" ", "_") + "()";
						if (!this.dutTextEditorControl.Text.Contains(traceLine.Text))
						{
							AddCode(codeLine
							        + Environment.NewLine
							        + "{" + Environment.NewLine
							        + "  " + traceLine.Text + ";" + Environment.NewLine
							        + "}");
						}
						else
						{
							JumpToCode(codeLine);
						}
						break;
					}

					case Designer.FunctionType.GetValue:
					{
						Show(mainForm.DockPanel);
						this.scriptTypeTabControl.SelectedIndex = 0;
						// Get_ prefix; the body prints the value of the trace text with Debug.
						string codeLine = "public void Get_" + traceLine.Text.Split('"')[1].Replace(".", "_").Replace(" ", "_") + "()";
						if (!this.dutTextEditorControl.Text.Contains(traceLine.Text))
						{
							AddCode(codeLine
							        + Environment.NewLine
							        + "{" + Environment.NewLine
							        + "  Debug(" + traceLine.Text + ");" + Environment.NewLine
							        + "}");
						}
						else
						{
							JumpToCode(codeLine);
						}
						break;
					}
				}
			}

		}
	#endregion

	#region JumpToCode
		/// <summary>
		/// Scans the project document line by line and jumps to the first line containing code;
		/// with no match the caret stays put. Matching is within single lines, so text spanning
		/// lines never matches.
		/// </summary>
		private void JumpToCode(string code)
		{
			for (int i = 0; i < this.dutTextEditorControl.ActiveTextAreaControl.Document.TotalNumberOfLines; i++)
			{
				LineSegment lineSegment = this.dutTextEditorControl.ActiveTextAreaControl.Document.GetLineSegment(i);
				if (this.dutTextEditorControl.ActiveTextAreaControl.Document.GetText(lineSegment.Offset, lineSegment.Length).Contains(code))
				{
					this.dutTextEditorControl.ActiveTextAreaControl.JumpTo(i);
					return;
				}
			}
		}
	#endregion

		#region AddCode
		private void AddCode(string code)
		{
			string lastLine = dutTextEditorControl.Text;
			if (lastLine.TrimEnd() != string.Empty)
			{
				if (!lastLine.EndsWith("\n\n"))
				{
					if (lastLine.EndsWith("\n"))
					{
						dutTextEditorControl.Text += Environment.NewLine;
					}
					else
					{
						dutTextEditorControl.Text += Environment.NewLine + Environment.NewLine;
					}
				}
			}

			dutTextEditorControl.Text += code;
			dutTextEditorControl.ActiveTextAreaControl.JumpTo(dutTextEditorControl.ActiveTextAreaControl.Document.TotalNumberOfLines - 4);
		}
		#endregion

	#region SearchToolStripMenuItemClick
		/// <summary>
		/// The dialog is created once, owned by this card, and reused; later requests only show and
		/// focus it.
		/// </summary>
		private void SearchToolStripMenuItemClick(object sender, System.EventArgs e)
		{
			try
			{
				if (findDialog == null)
				{
					findDialog = new FindDialog();
					findDialog.Owner = this;
				}

				findDialog.Show();
				findDialog.SetInputFocus();
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region public void Find(string value, bool ignoreCase, bool regularExpression)
		/// <summary>
		/// Searches in the editor of the selected tab. Errors such as an invalid regular expression
		/// are logged.
		/// </summary>
		public void Find(string value, bool ignoreCase, bool regularExpression)
		{
			try
			{
				FindCode(value, scriptTypeTabControl.SelectedTab == dutTabPage ? dutTextEditorControl : baseTextEditorControl, ignoreCase, regularExpression);
			}
			catch (Exception exc)
			{
				Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region FindCode
		/// <summary>
		/// Searches forward from the caret to the end of the document without wrapping, and beeps
		/// when nothing is found. A hit is selected and the caret moves to its end, so the next
		/// call continues after it.
		/// </summary>
		private static void FindCode(string value, TextEditorControl textEditorControl, bool ignoreCase, bool regularExpression)
		{
			TextAreaControl textAreaControl = textEditorControl.ActiveTextAreaControl;
			IDocument document = textAreaControl.Document;
			Caret caret = textAreaControl.Caret;

			int offset;
			int length = value.Length;

			if (regularExpression)
			{
				Regex regEx = new Regex(value, ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
				// TextLocation takes column, then line. A match of zero length counts as no match,
				// so a pattern that only finds empty text beeps.
				Match match = regEx.Match(document.TextContent, document.PositionToOffset(new TextLocation(caret.Column, caret.Line)));
				if (match.Value != string.Empty)
				{
					offset = match.Index;
					length = match.Length;
				}
				else
				{
					offset = -1;
				}
			}
			else
			{
				// Plain search compares in the current culture, ignoring case when asked; the
				// selection length stays value.Length.
				offset = ignoreCase ? document.TextContent.IndexOf(value, document.PositionToOffset(new TextLocation(caret.Column, caret.Line)), StringComparison.CurrentCultureIgnoreCase) :
						document.TextContent.IndexOf(value, document.PositionToOffset(new TextLocation(caret.Column, caret.Line)));
			}

			if (offset >= 0)
			{
				TextLocation begin = document.OffsetToPosition(offset);
				TextLocation end = document.OffsetToPosition(offset + length);

				textAreaControl.JumpTo(end.Line, end.Column, false);
				textAreaControl.SelectionManager.SetSelection(new TextLocation(begin.Column, begin.Line), new TextLocation(end.Column, end.Line));
			}
			else
			{
				SystemSounds.Beep.Play();
			}
		}
	#endregion

	#region public override void Deinitialize()
		/// <summary>
		/// Closes the find dialog before the Card teardown so it does not remain open after the
		/// card.
		/// </summary>
		public override void Deinitialize()
		{
			if (findDialog != null)
			{
				findDialog.ForceClose();
			}

			base.Deinitialize();
		}
	#endregion

	#region CopyToolStripMenuItemClick
		/// <summary>
		/// Each edit command goes through PerformKeystroke; failures, such as a source control that
		/// is not an editor, are logged.
		/// </summary>
		private void CopyToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				PerformKeystroke("^c", copyToolStripMenuItem);
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}

		/// <summary>
		/// Does what the keystroke would do on the editor that opened the menu. Sending the keys
		/// with SendKeys does not reach the editor under Mono.
		/// </summary>
		private static void PerformKeystroke(string keys, ToolStripMenuItem toolStripMenuItem)
		{
			// The editor is the control that opened the shared menu, so the command acts on the
			// editor that was right-clicked, not necessarily the one on the selected tab.
			TextBoxBase editor = (TextBoxBase)((ContextMenuStrip)toolStripMenuItem.Owner).SourceControl;
			switch (keys)
			{
				case "^c": editor.Copy(); break;
				// Paste is called on the TextEditorControl type rather than on TextBoxBase.
				case "^v": ((TextEditorControl)editor).Paste(); break;
				case "^x": editor.Cut(); break;
				case "^a": editor.SelectAll(); break;
				// Delete with no selection first widens it to the one character after the caret,
				// then replaces the selection with nothing.
				case "{DEL}":
					if (editor.SelectionLength == 0)
						editor.SelectionLength = 1;
					editor.SelectedText = string.Empty;
					break;
			}
		}
	#endregion

	#region PasteToolStripMenuItemClick
		/// <summary>
		/// Paste through PerformKeystroke; errors are logged.
		/// </summary>
		private void PasteToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				PerformKeystroke("^v", pasteToolStripMenuItem);
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region CutToolStripMenuItemClick
		/// <summary>
		/// Cut through PerformKeystroke; errors are logged.
		/// </summary>
		private void CutToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				PerformKeystroke("^x", cutToolStripMenuItem);
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region DeleteToolStripMenuItemClick
		/// <summary>
		/// Delete through PerformKeystroke; with no selection it removes the character after the
		/// caret.
		/// </summary>
		private void DeleteToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				PerformKeystroke("{DEL}", deleteToolStripMenuItem);
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion

	#region SelectAllToolStripMenuItemClick
		/// <summary>
		/// Select all through PerformKeystroke; errors are logged.
		/// </summary>
		private void SelectAllToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				PerformKeystroke("^a", selectAllToolStripMenuItem);
			}
			catch (Exception exc)
			{
				this.Logger.Log(GetType().ToString(), LogLevel.Error, exc);
 				this.Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, exc.StackTrace);
			}
		}
	#endregion
	}
	#endregion
}
