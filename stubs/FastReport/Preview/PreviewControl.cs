// Stands in for the FastReport .NET report library (not the real one): the preview control.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FastReport.Utils;

namespace FastReport.Preview
{
    /// <summary>
    /// Shows a rendered report as read-only text; Zoom scales the font, PageOffset is the margin.
    /// </summary>
    public class PreviewControl : UserControl
    {
        private readonly TextBox page = new TextBox();
        private float zoom = 1;

        public PreviewControl()
        {
            page.Multiline = true;
            page.ReadOnly = true;
            page.WordWrap = false;
            page.ScrollBars = ScrollBars.Both;
            page.Dock = DockStyle.Fill;
            page.BackColor = Color.White;
            page.Font = new Font(FontFamily.GenericMonospace, 9 * zoom);
            Controls.Add(page);
        }

        public float Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
                page.Font = new Font(FontFamily.GenericMonospace, 9 * zoom);
            }
        }

        public Point PageOffset
        {
            get { return new Point(Padding.Left, Padding.Top); }
            set { Padding = new Padding(value.X, value.Y, value.X, value.Y); }
        }

        public UIStyle UIStyle { get; set; }

        internal void ShowLines(IEnumerable<string> lines)
        {
            page.Lines = lines.ToArray();
            page.Select(0, 0);
        }
    }
}
