/*
 * Card that previews, prints and exports FastReport reports built from data gathered from the main
 * form and from every other card, plus user data pushed in through SetValue, SetStream and
 * SetEvent. The report layout is kept as a string in the options, so it is reloaded on
 * construction and rewritten whenever a file is loaded or the designer closes. Each refresh first
 * collects fresh datasets and card parameters. It then builds a new Report object, registers all
 * data, loads the layout, applies parameters, and finally shows or prints it. While the designer
 * window is open, every command that would rebuild the report throws instead.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Text;
using System.Xml.XPath;
using System.Xml.Xsl;
using FastReport;
using FastReport.Utils;
using FastReport.Design.StandardDesigner;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Forms
{
    public class ReportView : Card
    {
        /// <summary>
        /// First segment of the names accepted by SetValue and SetStream: Value, Parameter, Report
        /// and Export go through SetValue, while Values and Strings go through the array overloads
        /// of SetStream.
        /// </summary>
        public enum ReportParameter
        {
            Parameter,
            Value,
            Values,
            Strings,
            Report,
            Export,
        }

        /// <summary>
        /// Second segment after "Export"; matching is case-sensitive, so "Export.pdf" is not
        /// handled and returns 0.
        /// </summary>
        public enum ExportFormat
        {
            PDF,
            HTML
        }

        /// <summary>
        /// Names accepted by SetEvent; for Print the second segment is the printer name, as in
        /// "Print.&lt;printer&gt;".
        /// </summary>
        public enum ReportEvents
        {
            Refresh,
            Print,
            ClearUserData
        }
        
        /// <summary>
        /// Values set by "Parameter.&lt;name&gt;" commands, one entry per name with later sets
        /// overwriting earlier ones; they survive every refresh.
        /// </summary>
        private readonly List<NameValueParameter> userParameter = new List<NameValueParameter>();
        private readonly ReportViewOptions reportViewOptions;
        private readonly List<LORREVEXForm> lorrevexForms;
        private readonly MainForm mainForm;
        private Office2007DesignerForm designerForm;
        /// <summary>
        /// Rebuilt from the main form and the cards on each refresh, so it always reflects their
        /// state at that moment.
        /// </summary>
        private List<DataSet> data;
        /// <summary>
        /// Filled by RegisterUserData and not reset by refreshes, so everything registered is added
        /// to every report built later.
        /// </summary>
        private List<DataSet> userData;
        private List<IEnumerable> userDataEx;
        /// <summary>
        /// Parameters collected from the cards on each refresh; they are applied after
        /// userParameter, so a card's value wins over a user value with the same name.
        /// </summary>
        private List<NameValueParameter> reportParameters;
        /// <summary>
        /// Single "UserData" table of (Name, Index, Value) rows filled by Value, Values and Strings
        /// commands; rows accumulate until a ClearUserData event.
        /// </summary>
        private readonly DataSet reportUserData;
        /// <summary>
        /// Ensures the first opening of the designer triggers one refresh, so the designer starts
        /// with data registered.
        /// </summary>
        private bool refreshed;

        public ReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instance is zero-based in the names derived here: instance 0 gives card name "Report
        /// view 1" and default name "Report1", overwriting whatever the options held.
        /// </summary>
        public ReportView(Logger.Logger logger, ReportViewOptions reportViewOptions, List<LORREVEXForm> lorrevexForms, int instance, MainForm mainForm)
            : base(logger, null, "Report view", instance, reportViewOptions)
        {
            userData = new List<DataSet>();
            userDataEx = new List<IEnumerable>();

            // Name and Value get no type and so are string columns; only Index is an int, so
            // numbers from SetStream are stored in Value as text.
            reportUserData = new DataSet();
            DataTable tbl = reportUserData.Tables.Add("UserData");
            tbl.Columns.Add("Name");
            tbl.Columns.Add("Index", typeof(int));
            tbl.Columns.Add("Value");

            reportViewOptions.CardName = "Report view " + (instance + 1);
            reportViewOptions.DefaultName = "Report" + (instance + 1);
            
            this.reportViewOptions = reportViewOptions;
            this.lorrevexForms = lorrevexForms;
            this.mainForm = mainForm;

            // The controls and the initial report object exist only after this call, so the
            // preview binding and layout loading must follow it.
            InitializeComponent();

            try
            {
                report.Preview = previewControl;

                // A stored zoom of -1 means no zoom was saved, leaving the preview control's own
                // default.
                if (reportViewOptions.Zoom != -1)
                    previewControl.Zoom = reportViewOptions.Zoom;
            }
            catch (Exception e)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, e);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, e.StackTrace);
            }

            // Setting the text raises TextChanged, which writes the same name back into the
            // options.
            exportNameTextBox.Text = reportViewOptions.Name;

            // Loads the saved layout into the designer-created report; on failure the error is
            // logged and the built-in resource layout stays.
            if (reportViewOptions.Report != string.Empty)
            {
                try
                {
                    report.LoadFromString(reportViewOptions.Report);
                }
                catch (Exception e)
                {
                    Logger.Log(GetType().ToString(), LogLevel.Error, e);
                    Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Removes the hide-on-close handler so that later close requests are no longer cancelled.
        /// </summary>
        public override void Deinitialize()
        {
            FormClosing -= CustomReportViewFormClosing;

            base.Deinitialize();
        }

        /// <summary>
        /// Every close request is cancelled whatever its reason, so until Deinitialize the window
        /// is only hidden and keeps its state.
        /// </summary>
        private void CustomReportViewFormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// Builds a fresh Report and shows it in the preview. The order is: collected datasets,
        /// registered user datasets, registered enumerables, stored layout, user parameters, the
        /// UserData table, and card parameters last. Errors are logged, not rethrown.
        /// </summary>
        private void ShowReport()
        {
            try
            {
                Config.ReportSettings.ShowProgress = true;

                // The new report replaces the field, so later exports and the designer work on
                // this instance.
                report = new Report();
                report.Preview = previewControl;

                if (data != null)
                {
                    foreach (DataSet dataSet in data)
                    {
                        report.RegisterData(dataSet);
                    }
                }

                if (userData != null)
                {
                    foreach (DataSet dataSet in userData)
                    {
                        report.RegisterData(dataSet);
                    }
                }

                if (userDataEx != null)
                {
                    foreach (IEnumerable enumerator in userDataEx)
                    {
                        // The registered name is the type name of the first element; an empty
                        // enumerable leaves the name empty and is not registered.
                        string collectionName = string.Empty;

                        foreach (Object o in enumerator)
                        {
                            collectionName = o.GetType().Name;
                            break;
                        }

                        if (collectionName != string.Empty)
                        {
                            report.RegisterData(enumerator, collectionName);
                        }
                    }
                }

                if (reportViewOptions.Report != string.Empty)
                {
                    report.LoadFromString(reportViewOptions.Report);
                }

                if (userParameter != null)
                {
                    foreach (NameValueParameter userParams in userParameter)
                    {
                        // User parameters are applied only when the loaded layout defines that
                        // name, so stale names are skipped.
                        if (report.GetParameter(userParams.Name) != null)
                        {
                            report.SetParameterValue(userParams.Name, userParams.Value);
                        }
                    }
                }

                report.RegisterData(reportUserData);

                if (reportParameters != null)
                {
                    foreach (NameValueParameter reportParameter in reportParameters)
                    {
                        // Card parameters are set without an existence check and after the user
                        // parameters, overwriting any user value of the same name.
                        report.SetParameterValue(reportParameter.Name, reportParameter.Value);
                    }
                }

                // Renders into previewControl because Preview was bound to it above.
                report.Show(this);
            }
            catch (Exception e)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, e);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, e.StackTrace);
            }
        }

        /// <summary>
        /// Same build sequence as ShowReport but without a preview binding; the result goes
        /// straight to the named printer.
        /// </summary>
        private void PrintReport(string printer)
        {
            try
            {
                Config.ReportSettings.ShowProgress = true;

                report = new Report();

                if (data != null)
                {
                    foreach (DataSet dataSet in data)
                    {
                        report.RegisterData(dataSet);
                    }
                }

                if (userData != null)
                {
                    foreach (DataSet dataSet in userData)
                    {
                        report.RegisterData(dataSet);
                    }
                }

                if (userDataEx != null)
                {
                    foreach (IEnumerable enumerator in userDataEx)
                    {
                        string collectionName = string.Empty;

                        foreach (Object o in enumerator)
                        {
                            collectionName = o.GetType().Name;
                            break;
                        }

                        if (collectionName != string.Empty)
                        {
                            report.RegisterData(enumerator, collectionName);
                        }
                    }
                }

                if (reportViewOptions.Report != string.Empty)
                {
                    report.LoadFromString(reportViewOptions.Report);
                }

                if (userParameter != null)
                {
                    foreach (NameValueParameter userParams in userParameter)
                    {
                        if (report.GetParameter(userParams.Name) != null)
                        {
                            report.SetParameterValue(userParams.Name, userParams.Value);
                        }
                    }
                }

                report.RegisterData(reportUserData);

                if (reportParameters != null)
                {
                    foreach (NameValueParameter reportParameter in reportParameters)
                    {
                        report.SetParameterValue(reportParameter.Name, reportParameter.Value);
                    }
                }

                // The print dialog is suppressed so a Print event completes without user
                // interaction.
                report.PrintSettings.ShowDialog = false;

                report.PrintSettings.Printer = printer;

                report.Print();
            }
            catch (Exception e)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, e);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, e.StackTrace);
            } 
        }

        /// <summary>
        /// Exports the report as last built to the file named in the text box; an empty name does
        /// nothing. Exceptions reach the caller, which logs them for the button and passes them on
        /// for SetValue.
        /// </summary>
        private void HTMLExport()
        {
            string file = exportNameTextBox.Text;

            if (file != string.Empty)
            {
                Config.ReportSettings.ShowProgress = true;

                FastReport.Export.Html.HTMLExport html = new FastReport.Export.Html.HTMLExport();
                html.ShowProgress = true;

                report.Export(html, file);

                // Only a single-page result has its generator tag rewritten into an auto-refresh
                // tag.
                if (report.Engine.TotalPages == 1)
                {
                    AdjustReport(file);
                }
            }
        }

        /// <summary>
        /// The file name comes from the caller rather than the text box, and the text box is left
        /// unchanged.
        /// </summary>
        private void PDFExport(string fileName)
        {
            if (fileName != string.Empty)
            {
                Config.ReportSettings.ShowProgress = true;

                FastReport.Export.Pdf.PDFExport pdfexp = new FastReport.Export.Pdf.PDFExport();

                report.Export(pdfexp, fileName);
            }
        }

        /// <summary>
        /// Reads the whole exported HTML file and swaps the exact generator meta tag for a meta
        /// refresh of 10, so a browser reloads the page every 10 seconds. If the exact tag is
        /// absent, the file is rewritten unchanged.
        /// </summary>
        private static void AdjustReport(string file)
        {
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            StreamReader sr = new StreamReader(fs);
            string content = sr.ReadToEnd();
            sr.Close();
            fs.Close();

            content = content.Replace(@"<meta name=Generator content=""FastReport http://www.fast-report.com"">", @"<meta http-equiv=""refresh"" content=""10"">");

            // FileMode.Create truncates the file before the modified content is written.
            fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(content);
            sw.Close();
            fs.Close();
        }

        /// <summary>
        /// Refused while the designer is open, because the designer holds the current report. The
        /// loaded layout is saved into the options so it persists, then the report is rebuilt with
        /// current data.
        /// </summary>
        private void LoadButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (designerForm != null)
                    throw new Exception("Designer is running, pleas close the designer window.");

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    report.Load(openFileDialog.FileName);
                    reportViewOptions.Report = report.SaveToString();

                    RefreshReport();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Method
        /// </summary>
        public override void UpdateOptions(bool wihtLayout)
        {
            // Saved so the constructor can restore the same zoom next time.
            reportViewOptions.Zoom = previewControl.Zoom;

            base.UpdateOptions(wihtLayout);
        }

        /// <summary>
        /// Only one designer window exists per view: the first click creates it, and later clicks
        /// restore it from minimized and bring it to the front.
        /// </summary>
        private void DesignerButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (!refreshed)
                {
                    refreshed = true;
                    RefreshReport();
                }

                if (designerForm == null)
                {
                    designerForm = new Office2007DesignerForm();
                    designerForm.Designer.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
                    designerForm.Designer.Report = report;
                    // Closing the designer writes the edited layout back through DesignerClosed.
                    designerForm.Closed += DesignerClosed;
                    designerForm.Show();
                }
                else
                {
                    if (designerForm.WindowState == FormWindowState.Minimized)
                        designerForm.WindowState = FormWindowState.Normal;

                    designerForm.Show();
                    designerForm.Activate();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Persists the layout edited in the designer, clears the field so blocked commands work
        /// again, then rebuilds the report with the new layout.
        /// </summary>
        private void DesignerClosed(object sender, EventArgs e)
        {
            try
            {
                reportViewOptions.Report = report.SaveToString();
                designerForm = null;

                RefreshReport();
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Keeps the stored export name in step with every edit of the text box.
        /// </summary>
        private void ExportNameTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                reportViewOptions.Name = exportNameTextBox.Text;
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void ExportButtonClick(object sender, EventArgs e)
        {
            try
            {
                HTMLExport();
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns 1 when the name is handled and 0 otherwise; with query true it only reports
        /// this. Examples: "Value.Temp.3" adds a row (Temp, 3, value); "Parameter.Title" sets a
        /// user parameter; "Report" loads the layout file named by value; "Export.PDF" or
        /// "Export.HTML" refreshes and then writes to the file named by value. Designer-open errors
        /// are thrown to the caller.
        /// </summary>
        public override int SetValue(string name, string value, bool query, bool store)
        {
            int taskDone = 0;
            string group = GetAttribute(ref name);

            if (ContainsEnum(name, typeof(ReportParameter)))
            {
                switch ((ReportParameter)Enum.Parse(typeof(ReportParameter), name))
                {
                    case ReportParameter.Value:
                        taskDone++;
                        if (!query)
                        {
                            string valIdx = GetAttribute(ref group);

                            int idx = 0;

                            // A missing index means 0; a non-numeric index makes Convert.ToInt32
                            // throw.
                            if (valIdx != string.Empty)
                                idx = Convert.ToInt32(valIdx);

                            // Rows are appended, so setting the same name and index twice gives
                            // two rows.
                            reportUserData.Tables[0].Rows.Add(new object[] { group, idx, value });
                        }
                        break;
                    case ReportParameter.Parameter:
                        // Counted only when the current report defines the parameter, so even a
                        // query depends on the layout loaded.
                        if (report.GetParameter(group) != null)
                        {
                            taskDone++;
                            if (!query)
                            {
                                bool match = false;

                                foreach (NameValueParameter nvp in userParameter)
                                {
                                    if (nvp.Name == group)
                                    {
                                        nvp.Value = value;
                                        match = true;
                                        break;
                                    }
                                }

                                if (!match)
                                {
                                    userParameter.Add(
                                         new NameValueParameter
                                         {
                                             Name = group,
                                             Value = value
                                         });
                                }
                            }
                        }
                        break;
                    case ReportParameter.Report:
                        taskDone++;
                        if (!query)
                        {
                            if (designerForm != null)
                                throw new Exception("Designer is running, pleas close the designer window.");

                            report.Load(value);
                            reportViewOptions.Report = report.SaveToString();
                            RefreshReport();
                        }
                        break;
                    case ReportParameter.Export:
                        if (ContainsEnum(group, typeof(ExportFormat)))
                        {
                            switch ((ExportFormat)Enum.Parse(typeof(ExportFormat), group))
                            {
                                case ExportFormat.HTML:
                                    taskDone++;
                                    if (!query)
                                    {
                                        if (designerForm != null)
                                            throw new Exception("Designer is running, pleas close the designer window.");

                                        // Refreshing first makes the export reflect current data,
                                        // and setting the text box also stores the file name in
                                        // the options.
                                        RefreshReport();
                                        exportNameTextBox.Text = value;
                                        HTMLExport();
                                    }
                                    break;
                                case ExportFormat.PDF:
                                    taskDone++;
                                    if (!query)
                                    {
                                        if (designerForm != null)
                                            throw new Exception("Designer is running, pleas close the designer window.");

                                        RefreshReport();
                                        PDFExport(value);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }

            return taskDone;
        }

        /// <summary>
        /// "Values.Curve" with [1.5, 2.0] adds rows (Curve, 0, 1.5) and (Curve, 1, 2.0); indexes
        /// restart at 0 on each call whatever rows already exist.
        /// </summary>
        public override int SetStream(string name, double[] value, bool query, bool store)
        {
            int taskDone = 0;
            string group = GetAttribute(ref name);

            if (ContainsEnum(name, typeof(ReportParameter)))
            {
                switch ((ReportParameter)Enum.Parse(typeof(ReportParameter), name))
                {
                    case ReportParameter.Values:
                        taskDone++;
                        if (!query)
                        {
                            for (int i = 0; i < value.Length; i++)
                            {
                                reportUserData.Tables[0].Rows.Add(new object[] { group, i, value[i] });
                            }
                        }
                        break;
                }
            }

            return taskDone;
        }

        /// <summary>
        /// Same row layout as the double overload, for "Strings.&lt;group&gt;" names.
        /// </summary>
        public override int SetStream(string name, string[] value, bool query, bool store)
        {
            int taskDone = 0;
            string group = GetAttribute(ref name);

            if (ContainsEnum(name, typeof(ReportParameter)))
            {
                switch ((ReportParameter)Enum.Parse(typeof(ReportParameter), name))
                {
                    case ReportParameter.Strings:
                        taskDone++;
                        if (!query)
                        {
                            for (int i = 0; i < value.Length; i++)
                            {
                                reportUserData.Tables[0].Rows.Add(new object[] { group, i, value[i] });
                            }
                        }
                        break;
                }
            }

            return taskDone;
        }

        /// <summary>
        /// Handles Refresh, Print and ClearUserData, each counted as one task; with query true
        /// nothing runs, but the designer check is also skipped.
        /// </summary>
        public override int SetEvent(string name, bool query, bool store)
        {
            int taskDone = 0;
            string group = GetAttribute(ref name);

            if (ContainsEnum(name, typeof(ReportEvents)))
            {
                switch ((ReportEvents)Enum.Parse(typeof(ReportEvents), name))
                {
                    case ReportEvents.ClearUserData:
                        taskDone++;
                        if (!query)
                        {
                            if (designerForm != null)
                                throw new Exception("Designer is running, pleas close the designer window.");

                            // Clears only the UserData table; user parameters and registered user
                            // data stay.
                            reportUserData.Tables[0].Rows.Clear();
                        }
                        break;
                    case ReportEvents.Refresh:
                        taskDone++;
                        if (!query)
                        {
                            if (designerForm != null)
                                throw new Exception("Designer is running, pleas close the designer window.");

                            RefreshReport();
                        }
                        break;
                    case ReportEvents.Print:
                        taskDone++;
                        if (!query)
                        {
                            if (designerForm != null)
                                throw new Exception("Designer is running, pleas close the designer window.");

                            // The group after "Print" is the printer name, empty when the event
                            // name has no dot.
                            RefreshPrintReport(group);
                        }
                        break;
                }
            }

            return taskDone;
        }

        private void RefreshButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                if (designerForm != null)
                    throw new Exception("Designer is running, pleas close the designer window.");

                RefreshReport();
            }
            catch (Exception ex)
            {
                Logger.Log(GetType().ToString(), LogLevel.Error, ex);
                Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        /// <summary>
        /// Collects fresh data: the main form's dataset first, then each Card in lorrevexForms in
        /// list order. Non-card forms and null results are skipped. It finishes by rebuilding and
        /// showing the report.
        /// </summary>
        private void RefreshReport()
        {
            data = new List<DataSet>();
            reportParameters = new List<NameValueParameter>();
            DataSet ds = mainForm.GetReportData();     

            if (ds != null)
            {
                data.Add(ds);
            }
            
            foreach (LORREVEXForm lorrevexForm in lorrevexForms)
            {
                // IsAssignableFrom also accepts Card subclasses, including report views.
                if (typeof (Card).IsAssignableFrom(lorrevexForm.GetType()))
                {
                    ds = ((Card) lorrevexForm).GetReportData();
                    if (ds != null)
                    {
                        data.Add(ds);
                    }

                    List<NameValueParameter> nvp = ((Card) lorrevexForm).GetReportParameter();
                    if (nvp != null)
                    {
                        reportParameters.AddRange(nvp);                        
                    }
                }
            }

            ShowReport();
        }

        /// <summary>
        /// Same collection as RefreshReport, finishing with a silent print instead of the preview.
        /// </summary>
        private void RefreshPrintReport(string printer)
        {
            data = new List<DataSet>();
            reportParameters = new List<NameValueParameter>();
            DataSet ds = mainForm.GetReportData();

            if (ds != null)
            {
                data.Add(ds);
            }

            foreach (LORREVEXForm lorrevexForm in lorrevexForms)
            {
                if (typeof(Card).IsAssignableFrom(lorrevexForm.GetType()))
                {
                    ds = ((Card)lorrevexForm).GetReportData();
                    if (ds != null)
                    {
                        data.Add(ds);
                    }

                    List<NameValueParameter> nvp = ((Card)lorrevexForm).GetReportParameter();
                    if (nvp != null)
                    {
                        reportParameters.AddRange(nvp);
                    }
                }
            }

            PrintReport(printer);
        }

        /// <summary>
        /// Registered data is kept for all later refreshes; this class offers no way to remove it.
        /// </summary>
        public void RegisterUserData(DataSet dataSet)
        {
            userData.Add(dataSet);
        }

        /// <summary>
        /// The collection's report name is taken from its first element's type at each refresh, not
        /// at registration.
        /// </summary>
        public void RegisterUserData(IEnumerable enumerable)
        {
            userDataEx.Add(enumerable);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Replaced on every refresh; export, load and the designer all use the instance currently
        /// held here.
        /// </summary>
        private Report report;
        private Panel actionPanel;
        private LORREVEXButton loadButton;
        private OpenFileDialog openFileDialog;
        private LORREVEXButton designerButton;
        private LORREVEXTextBox exportNameTextBox;
        private FastReport.Preview.PreviewControl previewControl;
        private LORREVEXButton exportButton;
        private LORREVEXButton refreshButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the initial report with AutoFillDataSet off and the layout stored in the form's
        /// resources. It also wires the buttons and attaches the hide-on-close handler that
        /// Deinitialize later removes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportView));
            report = new Report();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.exportButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.exportNameTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
            this.designerButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.loadButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.previewControl = new FastReport.Preview.PreviewControl();
            this.refreshButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            ((System.ComponentModel.ISupportInitialize)(this.report)).BeginInit();
            this.actionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // report
            // 
            this.report.AutoFillDataSet = false;
            this.report.ReportResourceString = resources.GetString("report.ReportResourceString");
            // 
            // actionPanel
            // 
            this.actionPanel.Controls.Add(this.refreshButton);
            this.actionPanel.Controls.Add(this.exportButton);
            this.actionPanel.Controls.Add(this.exportNameTextBox);
            this.actionPanel.Controls.Add(this.designerButton);
            this.actionPanel.Controls.Add(this.loadButton);
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.actionPanel.Location = new System.Drawing.Point(0, 0);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(1087, 32);
            this.actionPanel.TabIndex = 1;
            // 
            // exportButton
            // 
            this.exportButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.exportButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.exportButton.Location = new System.Drawing.Point(255, 3);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 9;
            this.exportButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.exportButton.Text = "Export";
            this.exportButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.ExportButtonClick);
            // 
            // exportNameTextBox
            // 
            this.exportNameTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.exportNameTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.exportNameTextBox.Location = new System.Drawing.Point(336, 5);
            this.exportNameTextBox.Name = "exportNameTextBox";
            this.exportNameTextBox.Size = new System.Drawing.Size(144, 20);
            this.exportNameTextBox.TabIndex = 6;
            this.exportNameTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.exportNameTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.exportNameTextBox.TextChanged += new System.EventHandler(this.ExportNameTextBoxTextChanged);
            // 
            // designerButton
            // 
            this.designerButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.designerButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.designerButton.Location = new System.Drawing.Point(174, 3);
            this.designerButton.Name = "designerButton";
            this.designerButton.Size = new System.Drawing.Size(75, 23);
            this.designerButton.TabIndex = 4;
            this.designerButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.designerButton.Text = "Designer";
            this.designerButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.designerButton.UseVisualStyleBackColor = true;
            this.designerButton.Click += new System.EventHandler(this.DesignerButtonClick);
            // 
            // loadButton
            // 
            this.loadButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.loadButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.loadButton.Location = new System.Drawing.Point(93, 3);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(75, 23);
            this.loadButton.TabIndex = 0;
            this.loadButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.loadButton.Text = "Load report";
            this.loadButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new System.EventHandler(this.LoadButtonClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "FRX-Files|*.frx|All-Files|*.*";
            this.openFileDialog.Title = "Load report";
            // 
            // previewControl
            // 
            this.previewControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl.Font = new System.Drawing.Font("Tahoma", 8F);
            this.previewControl.Location = new System.Drawing.Point(0, 32);
            this.previewControl.Name = "previewControl";
            this.previewControl.PageOffset = new System.Drawing.Point(10, 10);
            this.previewControl.Size = new System.Drawing.Size(1087, 426);
            this.previewControl.TabIndex = 2;
            this.previewControl.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
            // 
            // refreshButton
            // 
            this.refreshButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.refreshButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.refreshButton.Location = new System.Drawing.Point(12, 3);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 10;
            this.refreshButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.RefreshButtonClick);
            // 
            // ReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1087, 458);
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.actionPanel);
            this.Name = "ReportView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomReportViewFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.report)).EndInit();
            this.actionPanel.ResumeLayout(false);
            this.actionPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
