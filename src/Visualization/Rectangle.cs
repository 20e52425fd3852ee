/*
 * Paints a rectangle control whose fill and border colors, transparencies and width come from
 * FilledFrame. Each transparency percentage becomes an alpha value. The border is inset by half
 * its width so the whole stroke stays inside the client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
    public class Rectangle : FilledFrame
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Converts a transparency percentage to alpha with integer math, clamped to 0..255.
            // For example, 40 gives 255 - 102 = 153, 0 gives an opaque 255, and 100 or more gives
            // 0.
            var fillBrush = new SolidBrush(Color.FromArgb(
                System.Math.Min(255, System.Math.Max(0, 255 - (FillTransparency * 255 / 100))),
                FillColor.R,
                FillColor.G,
                FillColor.B));

            // For a 100x50 client and BorderWidth 4, the rectangle is (2, 2, 95, 45). The 4-pixel
            // pen centered on its edges then covers pixels 0..99 across and 0..49 down.
            DrawRect(
                e.Graphics,
                DrawBorder ? new Pen(Color.FromArgb(
                    System.Math.Min(255, System.Math.Max(0, 255 - (BorderTransparency * 255 / 100))),
                    BorderColor.R,
                    BorderColor.G,
                    BorderColor.B),BorderWidth)  : null,
                BorderWidth / 2f,
                BorderWidth / 2f,
                ClientRectangle.Width - BorderWidth - 1,
                ClientRectangle.Height - BorderWidth -1,
                Fill ? fillBrush : null);
            fillBrush.Dispose();
        }

        /// <summary>
        /// Fills before stroking so the border stays on top. It disposes the pen it is given, while
        /// the caller disposes the brush.
        /// </summary>
        private static void DrawRect(Graphics graphics, Pen pen, float x, float y, float width, float height, SolidBrush brush)
        {
            if (brush != null || pen != null)
            {
                if (brush != null)
                    graphics.FillRectangle(brush, x, y, width, height);
                if (pen != null)
                {
                    graphics.DrawRectangle(pen, x, y, width, height);
                    pen.Dispose();
                }
            }
        }
    }
}
