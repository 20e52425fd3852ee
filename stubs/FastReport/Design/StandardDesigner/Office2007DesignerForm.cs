// Stands in for the FastReport .NET report library (not the real one): the report designer window.
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport.Utils;

namespace FastReport.Design.StandardDesigner
{
    /// <summary>
    /// Designer window: edits the text of Designer.Report; closing stores the edit back into it.
    /// </summary>
    public class Office2007DesignerForm : Form
    {
        public Office2007DesignerForm()
        {
            Text = "Report designer";
            Size = new Size(800, 600);
            Designer = new DesignerControl { Dock = DockStyle.Fill };
            Controls.Add(Designer);
        }

        public DesignerControl Designer { get; }

        protected override void OnClosed(EventArgs e)
        {
            Designer.Store();
            base.OnClosed(e);
        }
    }

    /// <summary>
    /// The editor of a report's text.
    /// </summary>
    public class DesignerControl : UserControl
    {
        private readonly TextBox editor = new TextBox();
        private Report report;

        public DesignerControl()
        {
            editor.Multiline = true;
            editor.AcceptsReturn = true;
            editor.AcceptsTab = true;
            editor.WordWrap = false;
            editor.ScrollBars = ScrollBars.Both;
            editor.Dock = DockStyle.Fill;
            editor.Font = new Font(FontFamily.GenericMonospace, 9);
            Controls.Add(editor);
        }

        public UIStyle UIStyle { get; set; }

        public Report Report
        {
            get { return report; }
            set
            {
                report = value;
                editor.Text = value.SaveToString();
            }
        }

        /// <summary>
        /// Puts the edited text back into the report.
        /// </summary>
        internal void Store()
        {
            if (report != null)
                report.LoadFromString(editor.Text);
        }
    }
}
