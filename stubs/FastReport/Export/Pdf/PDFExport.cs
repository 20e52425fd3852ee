// Stands in for the FastReport .NET report library (not the real one): the PDF export.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FastReport.Export.Pdf
{
    /// <summary>
    /// Writes the rendered report lines as a plain PDF (A4, Courier 9 pt, Report.LinesPerPage lines a page).
    /// </summary>
    public class PDFExport : ExportBase
    {
        /// <summary>
        /// Each rendered text line becomes one Courier line, LinesPerPage to a page, with no layout
        /// or graphics; FastReport's own PDFExport draws the prepared report pages as designed.
        /// </summary>
        internal override void Export(Report report, string fileName)
        {
            List<string> lines = report.Render();
            int pages = report.Engine.TotalPages;
            Encoding ansi = Encoding.GetEncoding(1252);
            MemoryStream pdf = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> write = s =>
            {
                byte[] bytes = ansi.GetBytes(s);
                pdf.Write(bytes, 0, bytes.Length);
            };
            Action<string> obj = body =>
            {
                offsets.Add(pdf.Position);
                write(offsets.Count + " 0 obj\n" + body + "\nendobj\n");
            };

            write("%PDF-1.4\n");
            StringBuilder kids = new StringBuilder();
            for (int page = 0; page < pages; page++)
                kids.Append(4 + 2 * page).Append(" 0 R ");
            obj("<< /Type /Catalog /Pages 2 0 R >>");
            obj("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            obj("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            for (int page = 0; page < pages; page++)
            {
                StringBuilder content = new StringBuilder("BT /F1 9 Tf 12 TL 36 818 Td\n");
                for (int i = page * Report.LinesPerPage; i < Math.Min(lines.Count, (page + 1) * Report.LinesPerPage); i++)
                    content.Append('(').Append(lines[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                content.Append("ET");
                obj("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (offsets.Count + 2) + " 0 R >>");
                obj("<< /Length " + ansi.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }

            long xref = pdf.Position;
            StringBuilder tail = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                tail.Append(offset.ToString("D10")).Append(" 00000 n \n");
            tail.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            write(tail.ToString());
            File.WriteAllBytes(fileName, pdf.ToArray());
        }
    }
}
