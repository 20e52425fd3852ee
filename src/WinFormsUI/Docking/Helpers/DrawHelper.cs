/*
 * Static drawing helpers for the docking UI: mirroring points and rectangles for right-to-left
 * layouts, building a tab outline with two rounded corners, and building a path covering a
 * bitmap's non-transparent pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LORREVEX.Framework.WinFormsUI.Docking.Helpers
{
    internal static class DrawHelper
    {
        #region RTL Format Helpers

        /// <summary>
        /// Mirrors X against the control's Right edge, which lies in the parent's coordinates, and
        /// leaves Y unchanged.
        /// </summary>
        public static Point RtlTransform(Control control, Point point)
        {
            if (control.RightToLeft == RightToLeft.Yes)
                return new Point(control.Right - point.X, point.Y);
            else
                return point;
        }

        /// <summary>
        /// Mirrors against the client width, e.g. width 100 and a rectangle spanning X 10 to 30
        /// gives X 70 with the same size.
        /// </summary>
        public static Rectangle RtlTransform(Control control, Rectangle rectangle)
        {
            if (control.RightToLeft == RightToLeft.Yes)
                return new Rectangle(control.ClientRectangle.Right - rectangle.Right, rectangle.Y, rectangle.Width, rectangle.Height);
            else
                return rectangle;
        }

        #endregion
        /// <summary>
        /// Reuses the given path after clearing it, or creates a new one when null is passed.
        /// </summary>
        public static GraphicsPath GetRoundedCornerTab(GraphicsPath graphicsPath, Rectangle rect, bool upCorner)
        {
            if (graphicsPath == null)
                graphicsPath = new GraphicsPath();
            else
                graphicsPath.Reset();

            // This is the side of each arc's bounding square, so the curve spans 3 pixels and the
            // straight edges stop at arcRadius / 2.
            int arcRadius = 6;

            // For rect (0,0,20,10) with upCorner true: up the left side to (0,3), arc to (3,0),
            // across to (17,0), arc to (20,3), down to (20,10).
            if (upCorner)
            {
                graphicsPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top + arcRadius / 2);
                graphicsPath.AddArc(new Rectangle(rect.Left, rect.Top, arcRadius, arcRadius), 180, 90);
                graphicsPath.AddLine(rect.Left + arcRadius / 2, rect.Top, rect.Right - arcRadius / 2, rect.Top);
                graphicsPath.AddArc(new Rectangle(rect.Right - arcRadius, rect.Top, arcRadius, arcRadius), -90, 90);
                graphicsPath.AddLine(rect.Right, rect.Top + arcRadius / 2, rect.Right, rect.Bottom);
            }
            else
            {
                // Mirrors the shape vertically, with the rounded corners on the bottom edge,
                // running from the top-right around to the top-left.
                graphicsPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom - arcRadius / 2);
                graphicsPath.AddArc(new Rectangle(rect.Right - arcRadius, rect.Bottom - arcRadius, arcRadius, arcRadius), 0, 90);
                graphicsPath.AddLine(rect.Right - arcRadius / 2, rect.Bottom, rect.Left + arcRadius / 2, rect.Bottom);
                graphicsPath.AddArc(new Rectangle(rect.Left, rect.Bottom - arcRadius, arcRadius, arcRadius), 90, 90);
                graphicsPath.AddLine(rect.Left, rect.Bottom - arcRadius / 2, rect.Left, rect.Top);
            }

            return graphicsPath;

        }

        public static GraphicsPath CalculateGraphicsPathFromBitmap(Bitmap Bitmap)
        {
            return CalculateGraphicsPathFromBitmap(Bitmap, Color.Empty);
        }

        public static GraphicsPath CalculateGraphicsPathFromBitmap(Bitmap Bitmap, Color colorTransparent)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // When no color is given, the top-left pixel is taken as the transparent color.
            if (colorTransparent == Color.Empty)
                colorTransparent = Bitmap.GetPixel(0, 0);

            // Each row becomes 1-pixel-high rectangles, one per run of opaque pixels.
            for (int row = 0; row < Bitmap.Height; row++)
            {
                int colOpaquePixel = 0;

                for (int col = 0; col < Bitmap.Width; col++)
                {
                    if (Bitmap.GetPixel(col, row) != colorTransparent)
                    {
                        colOpaquePixel = col;
                        int colNext = col;
                        for (; colNext < Bitmap.Width; colNext++)
                            if (Bitmap.GetPixel(colNext, row) == colorTransparent)
                                break;

                        // For a row of transparent, opaque, opaque, transparent pixels: col 1,
                        // colNext 3, giving a rectangle at X 1 with width 2.
                        graphicsPath.AddRectangle(new Rectangle(colOpaquePixel, row, colNext - colOpaquePixel, 1));
                        // colNext is either transparent or past the end, so the loop's increment
                        // can safely step over it.
                        col = colNext;
                    }
                }
            }
            return graphicsPath;
        }
    }
}
