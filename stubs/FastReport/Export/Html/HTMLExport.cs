// Stands in for the FastReport .NET report library (not the real one): the HTML export.
using System.IO;
using System.Net;
using System.Text;

namespace FastReport.Export.Html
{
    /// <summary>
    /// Writes the report as one HTML page: the title, the parameters and each table as a table.
    /// </summary>
    public class HTMLExport : ExportBase
    {
        internal override void Export(Report report, string fileName)
        {
            report.Render();
            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html><head>");
            html.AppendLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
            // Callers replace this line (e.g. by a refresh) in a one-page export.
            html.AppendLine("<meta name=Generator content=\"FastReport http://www.fast-report.com\">");
            html.AppendLine("</head><body>");
            string[] title = report.TitleLines();
            if (title.Length > 0)
                html.AppendLine("<h1>" + string.Join("<br>", System.Array.ConvertAll(title, WebUtility.HtmlEncode)) + "</h1>");
            if (report.Parameters.Count > 0)
            {
                html.AppendLine("<h2>Parameters</h2>");
                html.AppendLine("<table border=\"1\">");
                html.AppendLine("<tr><th>Name</th><th>Value</th></tr>");
                foreach (Parameter parameter in report.Parameters)
                    Row(html, "td", parameter.Name, System.Convert.ToString(parameter.Value));
                html.AppendLine("</table>");
            }
            foreach (ReportTable table in report.Tables())
            {
                html.AppendLine("<h2>" + WebUtility.HtmlEncode(table.Name) + "</h2>");
                html.AppendLine("<table border=\"1\">");
                Row(html, "th", table.Columns);
                foreach (string[] row in table.Rows)
                    Row(html, "td", row);
                html.AppendLine("</table>");
            }
            html.AppendLine("</body></html>");
            File.WriteAllText(fileName, html.ToString());
        }

        private static void Row(StringBuilder html, string cell, params string[] values)
        {
            html.Append("<tr>");
            foreach (string value in values)
                html.Append("<" + cell + ">" + WebUtility.HtmlEncode(value) + "</" + cell + ">");
            html.AppendLine("</tr>");
        }
    }
}
