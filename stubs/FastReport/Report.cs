// Stands in for the FastReport .NET report library (not the real one): the report, its parameters,
// print settings and page count, written from what the callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReport.Export;
using FastReport.Preview;

namespace FastReport
{
    /// <summary>
    /// A report: its text (kept as given), the registered data and the parameters. Rendering lists the
    /// text as title ("[Name]" filled with the parameter Name), the parameters and every table.
    /// </summary>
    public class Report : ISupportInitialize
    {
        internal const int LinesPerPage = 64;

        private readonly List<DataSet> dataSets = new List<DataSet>();
        private readonly List<KeyValuePair<string, IEnumerable>> enumerables = new List<KeyValuePair<string, IEnumerable>>();
        internal readonly List<Parameter> Parameters = new List<Parameter>();
        private string text = string.Empty;

        public PreviewControl Preview { get; set; }

        public bool AutoFillDataSet { get; set; }

        public string ReportResourceString
        {
            get { return text; }
            set { text = value; }
        }

        public ReportEngine Engine { get; } = new ReportEngine();

        public PrintSettings PrintSettings { get; } = new PrintSettings();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Keeps the file's content as plain text, unlike FastReport, where Load parses the file as
        /// a report definition; here that text is printed as the title.
        /// </summary>
        public void Load(string fileName)
        {
            text = File.ReadAllText(fileName);
        }

        public void LoadFromString(string report)
        {
            text = report;
        }

        public string SaveToString()
        {
            return text;
        }

        public void RegisterData(DataSet data)
        {
            dataSets.Add(data);
        }

        public void RegisterData(IEnumerable data, string name)
        {
            enumerables.Add(new KeyValuePair<string, IEnumerable>(name, data));
        }

        /// <summary>
        /// The parameter set before, or declared by "[name]" in the report text; else null.
        /// </summary>
        public Parameter GetParameter(string name)
        {
            Parameter parameter = Parameters.Find(p => p.Name == name);
            if (parameter == null && text != null && text.Contains("[" + name + "]"))
            {
                parameter = new Parameter(name);
                Parameters.Add(parameter);
            }
            return parameter;
        }

        public void SetParameterValue(string name, object value)
        {
            Parameter parameter = Parameters.Find(p => p.Name == name);
            if (parameter == null)
            {
                parameter = new Parameter(name);
                Parameters.Add(parameter);
            }
            parameter.Value = value;
        }

        /// <summary>
        /// Renders the report into Preview.
        /// </summary>
        public void Show(IWin32Window owner)
        {
            // owner is not used and the lines go only to Preview; FastReport's Show opens its own
            // preview window when no Preview control is set.
            Preview.ShowLines(Render());
        }

        public void Print()
        {
            List<string> lines = Render();
            using (PrintDocument document = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(PrintSettings.Printer))
                    document.PrinterSettings.PrinterName = PrintSettings.Printer;
                int next = 0;
                document.PrintPage += (sender, e) =>
                {
                    using (Font font = new Font(FontFamily.GenericMonospace, 9))
                    {
                        float step = e.MarginBounds.Height / (float)LinesPerPage;
                        for (int i = 0; i < LinesPerPage && next < lines.Count; i++, next++)
                            e.Graphics.DrawString(lines[next], font, Brushes.Black, e.MarginBounds.Left, e.MarginBounds.Top + i * step);
                    }
                    e.HasMorePages = next < lines.Count;
                };
                document.Print();
            }
        }

        public void Export(ExportBase export, string fileName)
        {
            export.Export(this, fileName);
        }

        #region Rendering
        internal string[] TitleLines()
        {
            if (string.IsNullOrEmpty(text))
                return new string[0];
            string title = text;
            foreach (Parameter parameter in Parameters)
                title = title.Replace("[" + parameter.Name + "]", Format(parameter.Value));
            return title.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
        }

        /// <summary>
        /// The registered tables, enumerables as one-column tables of their items.
        /// </summary>
        internal List<ReportTable> Tables()
        {
            List<ReportTable> tables = new List<ReportTable>();
            foreach (DataSet dataSet in dataSets)
            {
                foreach (DataTable dataTable in dataSet.Tables)
                {
                    ReportTable table = new ReportTable(dataTable.TableName, dataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                            table.Rows.Add(row.ItemArray.Select(Format).ToArray());
                    }
                    tables.Add(table);
                }
            }
            foreach (KeyValuePair<string, IEnumerable> pair in enumerables)
            {
                ReportTable table = new ReportTable(pair.Key, new[] { "Value" });
                foreach (object item in pair.Value)
                    table.Rows.Add(new[] { Format(item) });
                tables.Add(table);
            }
            return tables;
        }

        /// <summary>
        /// The report as text lines (columns padded); sets Engine.TotalPages.
        /// </summary>
        internal List<string> Render()
        {
            List<string> lines = new List<string>(TitleLines());
            if (Parameters.Count > 0)
            {
                lines.Add(string.Empty);
                lines.Add("Parameters");
                foreach (Parameter parameter in Parameters)
                    lines.Add(parameter.Name + " = " + Format(parameter.Value));
            }
            foreach (ReportTable table in Tables())
            {
                int[] widths = table.Columns.Select(c => c.Length).ToArray();
                foreach (string[] row in table.Rows)
                {
                    for (int i = 0; i < widths.Length; i++)
                        widths[i] = Math.Max(widths[i], row[i].Length);
                }
                lines.Add(string.Empty);
                lines.Add(table.Name);
                lines.Add(Line(table.Columns, widths));
                lines.Add(new string('-', Math.Max(1, widths.Sum() + 3 * (widths.Length - 1))));
                foreach (string[] row in table.Rows)
                    lines.Add(Line(row, widths));
            }
            Engine.TotalPages = Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage);
            return lines;
        }

        private static string Line(string[] cells, int[] widths)
        {
            return string.Join(" | ", cells.Select((c, i) => c.PadRight(widths[i]))).TrimEnd();
        }

        private static string Format(object value)
        {
            return Convert.ToString(value).Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        }
        #endregion
    }

    /// <summary>
    /// A report parameter.
    /// </summary>
    public class Parameter
    {
        internal Parameter(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public object Value { get; set; }
    }

    /// <summary>
    /// The result of the last rendering.
    /// </summary>
    public class ReportEngine
    {
        public int TotalPages { get; internal set; }
    }

    /// <summary>
    /// On which printer Print() prints ("" = the default one); ShowDialog is kept, no dialog is shown.
    /// </summary>
    public class PrintSettings
    {
        public bool ShowDialog { get; set; }

        public string Printer { get; set; } = string.Empty;
    }

    /// <summary>
    /// A rendered table: name, column headers, rows of texts.
    /// </summary>
    internal class ReportTable
    {
        public ReportTable(string name, IEnumerable<string> columns)
        {
            Name = name;
            Columns = columns.ToArray();
        }

        public string Name { get; }

        public string[] Columns { get; }

        public List<string[]> Rows { get; } = new List<string[]>();
    }
}
