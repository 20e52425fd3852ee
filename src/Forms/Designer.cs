/*
 * Hosts a form-design surface with a toolbox, a property grid and a trace box, and turns the
 * selected controls into ready-made script call lines. A layout is read from a UserScreen when the
 * form opens. Store writes the serialized surface back to that screen, and closing asks before
 * discarding a layout that differs from it. The menu handlers create, import, export and edit the
 * surface, and all of them act on the single hostControl field, which is the state every handler
 * shares. When the selection changes, reflection over each selected control writes SetValue,
 * GetValue and SetEvent lines and handler stubs to the trace box, each tagged with a FunctionType.
 * Double-clicking a line hands it to the script engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Designer;
using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Forms
{
    /// <summary>
    /// The hostControl field refers to one design host at a time. The constructor, New and
    /// LoadFromFile replace it, while selection, edit, export and store act on whichever host is
    /// current.
    /// </summary>
    public class Designer : Form
    {
        /// <summary>
        /// Leaves Logger, screen, toolStripMenuItem and scriptEngine unset, so the paths that check
        /// screen do nothing and no content is loaded.
        /// </summary>
        public Designer()
        {
            // Must run before InitializeDesigner, which writes to traceBox and registers toolbox
            // and propertyGrid, all created here.
            InitializeComponent();
            InitializeDesigner();
        }

        /// <summary>
        /// Stored as the Tag of trace-box lines so each line records its kind. The property lines
        /// use SetValue, GetValue and SetEvent, and the handler stubs, including the Base KeyDown
        /// stub, use RemoteEvent.
        /// </summary>
        public enum FunctionType
        {
            SetValue = 0,
            GetValue = 1,
            SetEvent = 2,
            RemoteEvent = 3
        }

        /// <summary>
        /// Every catch block logs through this. It is set only by the four-argument constructor or
        /// by a caller through the setter.
        /// </summary>
        public Logger.Logger Logger { get; set; }


        /// <summary>
        /// Source of the initial layout and target of Store. It is null under the parameterless
        /// constructor, and each use checks for that.
        /// </summary>
        private readonly UserScreen screen;
        /// <summary>
        /// External menu item whose text Store changes to the designed form's title.
        /// </summary>
        private readonly ToolStripMenuItem toolStripMenuItem;
        /// <summary>
        /// Receives the trace lines the user double-clicks.
        /// </summary>
        private readonly ScriptEngine scriptEngine;

        /// <summary>
        /// Content is loaded into a new host only when the screen's content is not empty. Otherwise
        /// dockPanel stays empty until New or Import runs.
        /// </summary>
        public Designer(Logger.Logger logger, UserScreen screen, ToolStripMenuItem toolStripMenuItem, ScriptEngine scriptEngine)
        {
            this.screen = screen;
            this.toolStripMenuItem = toolStripMenuItem;
            this.scriptEngine = scriptEngine;
            Logger = logger;

            // Same order as the other constructor: the host created below is docked into
            // dockPanel, which must already exist.
            InitializeComponent();
            InitializeDesigner();

            if (this.screen != null)
            {
                if (screen.UserScreenOptions.Content != string.Empty)
                {
                    // Passes a content string with false, whereas LoadFromFile passes a file path
                    // with true. Parenting, fill docking and activating the surface repeat the
                    // steps of the other two host-creation paths.
                    hostControl = hostSurfaceManager.GetNewHost(screen.UserScreenOptions.Content, false);
                    hostControl.Parent = dockPanel;
                    hostControl.Dock = DockStyle.Fill;
                    hostSurfaceManager.ActiveDesignSurface = hostControl.HostSurface;
                    traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Blue, Text = "Content loaded"});
                }
            }
        }

        /// <summary>
        /// Created once in InitializeDesigner. It builds every host and carries the toolbox and
        /// property-grid services and the selection event.
        /// </summary>
        private HostSurfaceManager hostSurfaceManager;
        /// <summary>
        /// Null until content is loaded, New succeeds or Import succeeds. A host being replaced is
        /// detached and disposed first.
        /// </summary>
        private HostControl hostControl;

        private void InitializeDesigner()
        {
            traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Blue, Text = "Designer started"});

            hostSurfaceManager = new HostSurfaceManager();
            // The toolbox is registered as the IToolboxService. The property grid is registered
            // with its own type as the key, so hosts can look both up through the manager.
            hostSurfaceManager.AddService(typeof(IToolboxService), toolbox);
            hostSurfaceManager.AddService(typeof(PropertyGrid), propertyGrid);

            // Subscribed only here. The handler ignores the sender and reads hostControl at the
            // time of each event.
            hostSurfaceManager.SelectionChanged += HostSurfaceManagerOnSelectionChanged;
        }

        /// <summary>
        /// Writes one block of lines per selected control. For example, a form titled "Main Form"
        /// with a selected button1 whose writable Enabled is true yields SetValue("Main
        /// Form.button1.Enabled", true), GetValue("Main Form.button1.Enabled") and public void
        /// Main_Form_button1_Click(). Any exception escaping to the outer catch ends the listing,
        /// including for the remaining selected controls, and is logged.
        /// </summary>
        private void HostSurfaceManagerOnSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Without a host there is no surface to ask, so a selection made before any layout
                // exists produces nothing.
                if (hostControl != null)
                {
                    // The selection, the root form and the title come from the current hostControl.
                    var service =
                        hostControl.HostSurface.GetService(typeof (ISelectionService)) as ISelectionService;

                    if (service != null)
                    {
                        // The root must be a Form, because its title becomes the first path
                        // segment. Any other root yields no output.
                        var form = hostControl.DesignerHost.RootComponent as Form;

                        if (form != null)
                        {
                            traceBox.AddLogLine(new TraceBoxMessage
                                                    {
                                                        Color = Color.DarkMagenta,
                                                        Text = "Selection changed"
                                                    });

                            // There may be several components. Each Control gets its own block and
                            // any other component is skipped.
                            ICollection components = service.GetSelectedComponents();

                            foreach (var c in components)
                            {
                                var ctrl = c as Control;
                                if (ctrl != null)
                                {
                                    var properties = ctrl.GetType().GetProperties();

                                    traceBox.AddLogLine(new TraceBoxMessage
                                                            {Color = Color.DarkMagenta, Text = "Properties:"});

                                    // Setters, getters and events are kept apart so each group can
                                    // be sorted and printed with its own colour and tag.
                                    List<string> lstCodeLine = new List<string>();
                                    List<string> lstCodeLineGet = new List<string>();
                                    List<string> lstCodeLineEvent = new List<string>();


                                    string codeLine;

                                    // The component's name on the design surface, used as the
                                    // second path segment.
                                    string name = ctrl.Site.Name;

                                    string formName = form.Text;

                                    // An empty title appears as the placeholder [Form.Text] in
                                    // every generated line of this block.
                                    if (formName == "")
                                    {
                                        formName = "[Form.Text]";
                                    }

                                    List<string> lstCode = new List<string>();

                                    // The root form is addressed as Base instead of its site name.
                                    // It gets key-down getters and a KeyDown stub, which joins the
                                    // remote-event list. For example, the title "Main Form" gives
                                    // GetValue("Main Form.Base.LastKeyDown") and public void
                                    // Main_Form_Base_KeyDown().
                                    if (name == form.Site.Name)
                                    {
                                        name = "Base";
                                        codeLine = "GetValue(\"" + formName + ".Base.LastKeyDown\")";
                                        lstCodeLineGet.Add(codeLine);
                                        codeLine = "GetString(\"" + formName + ".Base.LastKeyDown\")";
                                        lstCodeLineGet.Add(codeLine);
                                        // Spaces become underscores only in method stubs, since a
                                        // method name can't contain them. The quoted paths keep
                                        // the title as typed.
                                        codeLine = "public void " + formName.Replace(" ", "_") + "_" + name +
                                                   "_KeyDown() //Set key preview of base form to true!";
                                        lstCode.Add(codeLine);
                                    }

                                    // Exact type match, so classes derived from LORREVEXDataGridView
                                    // get no SetCell line.
                                    if (ctrl.GetType() == typeof (LORREVEXDataGridView))
                                    {
                                        // The indices 0.0 and the text "xyz" are fixed sample
                                        // arguments written into the line.
                                        codeLine = "SetValue(\"" + formName + "." + name + ".SetCell.0.0\", \"xyz\")";
                                        lstCodeLine.Add(codeLine);
                                    }

                                    // GetProperties returns the public properties of the runtime
                                    // type, so properties a derived control adds are listed too.
                                    foreach (var info in properties)
                                    {
                                        // Any control with a property called Items gets these item
                                        // lines, whatever its type, with index 0 and "xyz" as
                                        // sample arguments. That property still goes through the
                                        // value checks below.
                                        if (info.Name == "Items")
                                        {
                                            codeLine = "SetEvent(\"" + formName + "." + name + ".ClearItems\")";
                                            lstCodeLineEvent.Add(codeLine);
                                            codeLine = "SetValue(\"" + formName + "." + name + ".AddItem\", \"xyz\")";
                                            lstCodeLine.Add(codeLine);
                                            codeLine = "SetValue(\"" + formName + "." + name + ".ItemChecked.0\", true)";
                                            lstCodeLine.Add(codeLine);
                                            codeLine = "GetValue(\"" + formName + "." + name + ".ItemChecked.0\")";
                                            lstCodeLineGet.Add(codeLine);
                                        }

                                        // Only properties whose declared type is marked
                                        // serializable are read. The value comes from the live
                                        // control, so a getter that throws ends the whole handler.
                                        if (info.PropertyType.IsSerializable)
                                        {
                                            var value = info.GetValue(ctrl, null);

                                            // A null value gives no converter to ask, so such a
                                            // property gets no lines.
                                            if (value != null)
                                            {
                                                TypeConverter converter = TypeDescriptor.GetConverter(value);

                                                if (converter != null)
                                                {
                                                    // Values that can't become a string are skipped. The
                                                    // branches below decide how the value is written as
                                                    // a literal.
                                                    if (converter.CanConvertTo(typeof (string)))
                                                    {
                                                        // ConvertToString gives True or False, which is
                                                        // lowered to the literal true or false. The getter
                                                        // line depends only on CanRead, so read-only bools
                                                        // still get one.
                                                        if (info.PropertyType == typeof (bool))
                                                        {
                                                            if (info.CanWrite)
                                                            {
                                                                string content = converter.ConvertToString(value);

                                                                if (content != null)
                                                                {
                                                                    codeLine = "SetValue(\"" + formName + "." + name + "." +
                                                                               info.Name +
                                                                               "\", " + content.ToLower() + ")";
                                                                    lstCodeLine.Add(codeLine);
                                                                }
                                                            }


                                                            if (info.CanRead)
                                                            {
                                                                codeLine = "GetValue(\"" + formName + "." + name + "." +
                                                                           info.Name + "\")";
                                                                lstCodeLineGet.Add(codeLine);
                                                            }
                                                        }
                                                        else if ((info.PropertyType == typeof (double))
                                                                 || (info.PropertyType == typeof (float))
                                                                 || (info.PropertyType == typeof (int))
                                                                 || (info.PropertyType == typeof (short))
                                                                 || (info.PropertyType == typeof (uint))
                                                                 || (info.PropertyType == typeof (ushort)))
                                                        {
                                                            // These six types are written unquoted. Other
                                                            // numeric types such as long or decimal fall through
                                                            // to the quoted branch if their converter accepts
                                                            // strings. For example, a root form's Opacity of
                                                            // 0.75 gives SetValue("Main Form.Base.Opacity",
                                                            // 0.75).
                                                            if (info.CanWrite)
                                                            {
                                                                // The invariant culture keeps a dot as the decimal
                                                                // separator, as the unquoted script literal needs;
                                                                // unlike the bool branch, a null result is not
                                                                // checked.
                                                                string content = converter.ConvertToInvariantString(value);

                                                                codeLine = "SetValue(\"" + formName + "." + name + "." +
                                                                           info.Name + "\", " + content + ")";
                                                                lstCodeLine.Add(codeLine);
                                                            }

                                                            if (info.CanRead)
                                                            {
                                                                codeLine = "GetValue(\"" + formName + "." + name + "." +
                                                                           info.Name + "\")";
                                                                lstCodeLineGet.Add(codeLine);
                                                            }
                                                        }
                                                        else if (converter.CanConvertFrom(typeof (string)))
                                                        {
                                                            // Any other value whose converter also parses
                                                            // strings is quoted, enums included. For example,
                                                            // Dock set to Fill gives SetValue("Main
                                                            // Form.button1.Dock", "Fill"). A converter that
                                                            // can't parse strings gives the property no lines.
                                                            if (info.CanWrite)
                                                            {
                                                                // Backslashes and quotes are escaped to keep one
                                                                // string literal.
                                                                string content = converter.ConvertToString(value).Replace("\\", "\\\\").Replace("\"", "\\\"");

                                                                codeLine = "SetValue(\"" + formName + "." + name + "." +
                                                                           info.Name +
                                                                           "\", \"" + content + "\")";
                                                                lstCodeLine.Add(codeLine);
                                                            }

                                                            if (info.CanRead)
                                                            {
                                                                // Getters for quoted values use GetString instead of
                                                                // GetValue, matching the quoted setter.
                                                                codeLine = "GetString(\"" + formName + "." + name + "." +
                                                                           info.Name +
                                                                           "\")";
                                                                lstCodeLineGet.Add(codeLine);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Each list is sorted separately with the default string
                                    // comparer. Lines sharing the form.name prefix therefore order
                                    // by the text after it, and the groups keep the order setters,
                                    // getters, events.
                                    lstCodeLine.Sort();
                                    lstCodeLineGet.Sort();
                                    lstCodeLineEvent.Sort();

                                    // Each group is printed in its own colour, and the tag carries
                                    // the FunctionType of the lines.
                                    foreach (var line in lstCodeLine)
                                    {
                                        traceBox.AddLogLine(new TraceBoxMessage
                                                                {
                                                                    Color = Color.DarkGreen, Text = line,
                                                                    Tag = FunctionType.SetValue
                                                                });
                                    }

                                    foreach (var line in lstCodeLineGet)
                                    {
                                        traceBox.AddLogLine(new TraceBoxMessage
                                                                {
                                                                    Color = Color.Brown, Text = line,
                                                                    Tag = FunctionType.GetValue
                                                                });
                                    }

                                    foreach (var line in lstCodeLineEvent)
                                    {
                                        traceBox.AddLogLine(new TraceBoxMessage
                                                                {
                                                                    Color = Color.DarkRed, Text = line,
                                                                    Tag = FunctionType.SetEvent
                                                                });
                                    }


                                    // Header printed before the stubs, which include the Base
                                    // KeyDown stub added earlier.
                                    traceBox.AddLogLine(new TraceBoxMessage
                                                            {Color = Color.DarkViolet, Text = "Remote events:"});

                                    // Only the event names in the switch produce a stub; any other
                                    // event is ignored. Each event has its own try, so a failure
                                    // on one still lets the rest be checked.
                                    foreach (EventInfo info in ctrl.GetType().GetEvents())
                                    {
                                        try
                                        {
                                            switch (info.Name)
                                            {
                                                case "Click":
                                                case "CheckedChanged":
                                                case "DoubleClick":
                                                case "ItemCheck":
                                                case "SelectedIndexChanged":
                                                case "TextChanged":
                                                case "StateChanged":
                                                case "ValueChanged":
                                                case "DateChanged":
                                                case "DateSelected":
                                                case "Tick":
                                                case "SizeChanged":
                                                    codeLine = "public void " + formName.Replace(" ", "_") + "_" + name
                                                               + "_" +
                                                               info.Name + "()";
                                                    lstCode.Add(codeLine);

                                                    break;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ex.ToString();
                                        }
                                    }

                                    // Sorting places the Base KeyDown stub alphabetically among
                                    // the event stubs rather than first.
                                    lstCode.Sort();

                                    foreach (var line in lstCode)
                                    {
                                        traceBox.AddLogLine(new TraceBoxMessage
                                                                {
                                                                    Color = Color.DarkSlateBlue, Text = line,
                                                                    Tag = FunctionType.RemoteEvent
                                                                });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the menu handlers, this logs the stack trace at Debug and writes nothing
                // to the trace box.
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.Debug, ex.StackTrace);
            }
        }

        /// <summary>
        /// A failure in New is shown in the trace box in fuchsia and logged, so it doesn't escape
        /// the click.
        /// </summary>
        private void NewToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                New();
            }
            catch (Exception ex)
            {
                traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Fuchsia, Text = ex.Message});
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Asks for a form name first. Cancelling leaves the current host untouched.
        /// </summary>
        private void New()
        {
            var frmEntry = new EnterDesignerFormName();

            if (frmEntry.ShowDialog() == DialogResult.OK)
            {
                // The old host is detached from dockPanel and disposed before the new one is made,
                // so the panel holds a single host.
                if (hostControl != null)
                {
                    hostControl.Parent = null;
                    hostControl.Dispose();
                }

                // The screen's DefaultNewContent is the starting layout when present; otherwise an
                // empty host is created. Both branches set the root title to the entered name,
                // which becomes the first segment of generated lines and the text Store copies to
                // the menu item.
                if (screen != null && screen.DefaultNewContent != string.Empty)
                {
                    hostControl = hostSurfaceManager.GetNewHost(screen.DefaultNewContent, false);
                    hostControl.Parent = dockPanel;
                    hostControl.Dock = DockStyle.Fill;
                    hostSurfaceManager.ActiveDesignSurface = hostControl.HostSurface;
                    var root = hostControl.DesignerHost.RootComponent as Form;
                    if (root != null)
                    {
                        root.Text = frmEntry.FormName;
                    }
                }
                else
                {
                    hostControl = hostSurfaceManager.GetNewHost();
                    var root = hostControl.DesignerHost.RootComponent as Form;
                    if (root != null)
                    {
                        root.Text = frmEntry.FormName;
                    }
                    hostControl.Parent = dockPanel;
                    hostControl.Dock = DockStyle.Fill;
                    hostSurfaceManager.ActiveDesignSurface = hostControl.HostSurface;
                }

                traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Blue, Text = "New form created"});
            }
            // Runs whether the dialog returned OK or not.
            frmEntry.Dispose();
        }

        /// <summary>
        /// Closing raises FormClosing, so the unsaved-changes question can still appear.
        /// </summary>
        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Fuchsia, Text = ex.Message});
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Needs both a screen and a host, otherwise does nothing. Writes the serialized surface
        /// into the screen, then copies a non-empty root title to the external menu item.
        /// </summary>
        private void Store()
        {
            if (screen != null)
            {
                if (hostControl != null)
                {
                    // The same SaveToString result that DesignerFormClosing compares with
                    // screen.GetContent().
                    screen.SetContent(((BasicHostLoader)hostControl.HostSurface.BasicDesignerLoader).SaveToString());

                    Form root = hostControl.DesignerHost.RootComponent as Form;
                    if (root != null)
                    {
                        if (toolStripMenuItem != null)
                        {
                            if (root.Text != string.Empty)
                            {
                                toolStripMenuItem.Text = root.Text;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks only when the current serialization differs from the screen's stored content.
        /// Answering No closes without storing, since e.Cancel is never set.
        /// </summary>
        private void DesignerFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Without a screen there is nothing to store the layout in, and nothing to ask.
                if (hostControl != null && screen != null)
                {
                    string content = ((BasicHostLoader)hostControl.HostSurface.BasicDesignerLoader).SaveToString();

                    if (screen.GetContent() != content)
                    {
                        if (
                            MessageBox.Show("Save changes in current setup?", "Save changes", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Store();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Export menu item. A failure is shown in the trace box and logged.
        /// </summary>
        private void SaveToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Fuchsia, Text = ex.Message});
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Export asks the host's loader to save with true and doesn't touch the screen, yet it
        /// still runs only when a screen exists.
        /// </summary>
        private void Save()
        {
            if (screen != null)
            {
                if (hostControl != null)
                {
                    ((BasicHostLoader)hostControl.HostSurface.BasicDesignerLoader).Save(true);
                    traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Blue, Text = "Content saved"});
                }
            }
        }

        /// <summary>
        /// Import menu item. A failure is shown in the trace box and logged.
        /// </summary>
        private void LoadToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                LoadFromFile();
            }
            catch (Exception ex)
            {
                traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Fuchsia, Text = ex.Message});
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds a fresh host from a chosen XML file. Cancelling the dialog keeps the current
        /// host.
        /// </summary>
        private void LoadFromFile()
        {
            var openFile = new OpenFileDialog {DefaultExt = "xml", Filter = "Xml Files|*.xml"};

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // The old host is detached and disposed first, as in New.
                if (hostControl != null)
                {
                    hostControl.Parent = null;
                    hostControl.Dispose();
                }
                // A file path with true, unlike the calls with false in the constructor and New.
                hostControl = hostSurfaceManager.GetNewHost(openFile.FileName, true);
                hostControl.Parent = dockPanel;
                hostControl.Dock = DockStyle.Fill;
                hostSurfaceManager.ActiveDesignSurface = hostControl.HostSurface;

                traceBox.AddLogLine(new TraceBoxMessage {Color = Color.Blue, Text = "Content loaded"});
            }
            // Runs whether a file was chosen or not.
            openFile.Dispose();
        }

        /// <summary>
        /// Shared by every Edit menu item. The clicked item's Text selects the action.
        /// </summary>
        private void EditToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                PerformAction(((ToolStripMenuItem)sender).Text);
            }
            catch (Exception ex)
            {
                traceBox.AddLogLine(new TraceBoxMessage { Color = Color.Fuchsia, Text = ex.Message });
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Matches on the menu text including the &amp; mnemonic, so changing an item's Text in
        /// InitializeComponent without changing the case here makes that item do nothing. Unknown
        /// text does nothing. The menu command service must be present even for Undo, Redo and Tab
        /// order, which don't use it.
        /// </summary>
        private void PerformAction(string text)
        {
            if (hostControl != null)
            {
                var service = hostControl.HostSurface.GetService(typeof (IMenuCommandService)) as IMenuCommandService;
                if (service != null)
                {
                    switch (text)
                    {
                        case @"&Cut":
                            service.GlobalInvoke(StandardCommands.Cut);
                            break;
                        case @"C&opy":
                            service.GlobalInvoke(StandardCommands.Copy);
                            break;
                        case @"&Paste":
                            service.GlobalInvoke(StandardCommands.Paste);
                            break;
                        case @"&Undo":
                            // Undo and Redo go through the surface's undo engine rather than
                            // GlobalInvoke.
                            hostControl.HostSurface.GetUndoEngineExt().Undo();
                            break;
                        case @"&Redo":
                            hostControl.HostSurface.GetUndoEngineExt().Redo();
                            break;
                        case @"&Delete":
                            service.GlobalInvoke(StandardCommands.Delete);
                            break;
                        case @"&Tab order":
                            // Tab order is toggled on the surface itself.
                            hostControl.HostSurface.SwitchTabOrder();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Save &amp; Exit: Store, then Close. Close raises FormClosing, which serializes again. If
        /// screen.GetContent returns what Store set, the contents match and no question is asked.
        /// </summary>
        private void SaveToolStripMenuItem1Click(object sender, EventArgs e)
        {
            try
            {
                Store();
                Close();
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.Debug, ex.StackTrace);
            }
        }

        /// <summary>
        /// Passes the line given by the trace box event to the script engine, and logs any failure.
        /// </summary>
        private void TraceBoxTraceDoubleClick(object sender, TraceBoxDoubleClickEventArgs e)
        {
            try
            {
                scriptEngine.AddCode(e.TraceLine);
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.Debug, ex.StackTrace);
            }
        }

        /// <summary>
        /// Controls built by InitializeComponent. dockPanel receives each host, and toolbox and
        /// propertyGrid are the services registered in InitializeDesigner.
        /// </summary>
        private Panel bottomPanel;
        private Panel dockPanel;
        /// <summary>
        /// Receives every status and generated line and keeps up to MaxLogLines, set to 2000.
        /// </summary>
        private TraceBox traceBox;
        private Toolbox toolbox;
        private PropertyGrid propertyGrid;
        private MenuStrip menuStrip;
        private ToolStripMenuItem formToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tabOrderToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;

        /// <summary>
        /// Container that Dispose releases when it has been assigned.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Releases the components container, if present, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// splitContainer1 splits horizontally, with the trace box below and splitContainer2 above.
        /// splitContainer2 puts the toolbox left of splitContainer3, which holds dockPanel and the
        /// property grid. All Edit items share EditToolStripMenuItemClick, and traceBox
        /// double-clicks and FormClosing are wired here too. menuStrip is added after
        /// splitContainer1, so docking lays it out first and the filled container takes the space
        /// below it. "Save &amp;&amp; Exit" displays a single ampersand.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Designer));
            bottomPanel = new Panel();
            traceBox = new TraceBox();
            propertyGrid = new PropertyGrid();
            dockPanel = new Panel();
            menuStrip = new MenuStrip();
            formToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            saveToolStripMenuItem = new ToolStripMenuItem();
            loadToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            saveToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            undoToolStripMenuItem = new ToolStripMenuItem();
            redoToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripSeparator();
            cutToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripSeparator();
            tabOrderToolStripMenuItem = new ToolStripMenuItem();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            toolbox = new Toolbox();
            splitContainer3 = new SplitContainer();
            bottomPanel.SuspendLayout();
            menuStrip.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            SuspendLayout();
            // bottomPanel
            bottomPanel.Controls.Add(traceBox);
            bottomPanel.Dock = DockStyle.Fill;
            bottomPanel.Location = new Point(0, 0);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new Size(784, 156);
            bottomPanel.TabIndex = 0;
            // traceBox
            traceBox.Dock = DockStyle.Fill;
            traceBox.TraceBackColor = SystemColors.Info;
            traceBox.Location = new Point(0, 0);
            traceBox.MaxLogLines = 2000;
            traceBox.Name = "traceBox";
            traceBox.Padding = new Padding(4);
            traceBox.Size = new Size(784, 156);
            traceBox.TabIndex = 0;
            traceBox.TraceDoubleClick += TraceBoxTraceDoubleClick;
            // propertyGrid
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Location = new Point(0, 0);
            propertyGrid.Name = "propertyGrid";
            propertyGrid.Size = new Size(146, 378);
            propertyGrid.TabIndex = 3;
            // dockPanel
            dockPanel.BorderStyle = BorderStyle.FixedSingle;
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.Location = new Point(0, 0);
            dockPanel.Name = "dockPanel";
            dockPanel.Size = new Size(480, 378);
            dockPanel.TabIndex = 6;
            // menuStrip
            menuStrip.Items.AddRange(new ToolStripItem[]
                                         {
                                             formToolStripMenuItem,
                                             editToolStripMenuItem
                                         });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Size = new Size(784, 24);
            menuStrip.TabIndex = 7;
            menuStrip.Text = "menuStrip1";
            // formToolStripMenuItem
            formToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                                                             {
                                                                 newToolStripMenuItem,
                                                                 toolStripMenuItem2,
                                                                 saveToolStripMenuItem,
                                                                 loadToolStripMenuItem,
                                                                 toolStripMenuItem1,
                                                                 saveToolStripMenuItem1,
                                                                 toolStripMenuItem3,
                                                                 exitToolStripMenuItem
                                                             });
            formToolStripMenuItem.Name = "formToolStripMenuItem";
            formToolStripMenuItem.Size = new Size(47, 20);
            formToolStripMenuItem.Text = "&Form";
            // newToolStripMenuItem
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.Size = new Size(132, 22);
            newToolStripMenuItem.Text = "New";
            newToolStripMenuItem.Click += NewToolStripMenuItemClick;
            // toolStripMenuItem2
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(129, 6);
            // saveToolStripMenuItem
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Size = new Size(132, 22);
            saveToolStripMenuItem.Text = "Export";
            saveToolStripMenuItem.Click += SaveToolStripMenuItemClick;
            // loadToolStripMenuItem
            loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            loadToolStripMenuItem.Size = new Size(132, 22);
            loadToolStripMenuItem.Text = "Import";
            loadToolStripMenuItem.Click += LoadToolStripMenuItemClick;
            // toolStripMenuItem1
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(129, 6);
            // saveToolStripMenuItem1
            saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            saveToolStripMenuItem1.Size = new Size(132, 22);
            saveToolStripMenuItem1.Text = "Save && Exit";
            saveToolStripMenuItem1.Click += SaveToolStripMenuItem1Click;
            // toolStripMenuItem3
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(129, 6);
            // exitToolStripMenuItem
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(132, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += ExitToolStripMenuItemClick;
            // editToolStripMenuItem
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                                                             {
                                                                 undoToolStripMenuItem,
                                                                 redoToolStripMenuItem,
                                                                 toolStripMenuItem4,
                                                                 deleteToolStripMenuItem,
                                                                 toolStripMenuItem5,
                                                                 cutToolStripMenuItem,
                                                                 copyToolStripMenuItem,
                                                                 pasteToolStripMenuItem,
                                                                 toolStripMenuItem6,
                                                                 tabOrderToolStripMenuItem
                                                             });
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Size = new Size(39, 20);
            editToolStripMenuItem.Text = "&Edit";
            // undoToolStripMenuItem
            undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            undoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            undoToolStripMenuItem.Size = new Size(164, 22);
            undoToolStripMenuItem.Text = "&Undo";
            undoToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // redoToolStripMenuItem
            redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            redoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            redoToolStripMenuItem.Size = new Size(164, 22);
            redoToolStripMenuItem.Text = "&Redo";
            redoToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // toolStripMenuItem4
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(161, 6);
            // deleteToolStripMenuItem
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Delete;
            deleteToolStripMenuItem.Size = new Size(164, 22);
            deleteToolStripMenuItem.Text = "&Delete";
            deleteToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // toolStripMenuItem5
            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new Size(161, 6);
            // cutToolStripMenuItem
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            cutToolStripMenuItem.Size = new Size(164, 22);
            cutToolStripMenuItem.Text = "&Cut";
            cutToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // copyToolStripMenuItem
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            copyToolStripMenuItem.Size = new Size(164, 22);
            copyToolStripMenuItem.Text = "C&opy";
            copyToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // pasteToolStripMenuItem
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            pasteToolStripMenuItem.Size = new Size(164, 22);
            pasteToolStripMenuItem.Text = "&Paste";
            pasteToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // toolStripMenuItem6
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new Size(161, 6);
            // tabOrderToolStripMenuItem
            tabOrderToolStripMenuItem.Name = "tabOrderToolStripMenuItem";
            tabOrderToolStripMenuItem.Size = new Size(164, 22);
            tabOrderToolStripMenuItem.Text = "&Tab order";
            tabOrderToolStripMenuItem.Click += EditToolStripMenuItemClick;
            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 24);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(bottomPanel);
            splitContainer1.Size = new Size(784, 538);
            splitContainer1.SplitterDistance = 378;
            splitContainer1.TabIndex = 8;
            // splitContainer2
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(toolbox);
            splitContainer2.Panel2.Controls.Add(splitContainer3);
            splitContainer2.Size = new Size(784, 378);
            splitContainer2.SplitterDistance = 150;
            splitContainer2.TabIndex = 0;
            // toolbox
            toolbox.DesignerHost = null;
            toolbox.Dock = DockStyle.Fill;
            toolbox.FilePath = null;
            toolbox.Location = new Point(0, 0);
            toolbox.Name = "toolbox";
            toolbox.SelectedCategory = null;
            toolbox.Size = new Size(150, 378);
            toolbox.TabIndex = 0;
            // splitContainer3
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.Location = new Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Panel1.Controls.Add(dockPanel);
            splitContainer3.Panel2.Controls.Add(propertyGrid);
            splitContainer3.Size = new Size(630, 378);
            splitContainer3.SplitterDistance = 480;
            splitContainer3.TabIndex = 0;
            // Designer
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 562);
            Controls.Add(splitContainer1);
            Controls.Add(menuStrip);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "Designer";
            Text = "Designer";
            FormClosing += DesignerFormClosing;
            bottomPanel.ResumeLayout(false);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
