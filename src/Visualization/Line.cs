using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
	public class Line : Frame
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			// Alpha is derived from BorderTransparency as a percentage and clamped to 0..255. For
			// example, 0 gives 255, 100 gives 0, and 25 gives 255 - 63.75 = 191.25, which is cast
			// to 191. Both ends are inset by half the pen width so the stroke stays inside the
			// client rectangle.
			DrawLine(e.Graphics, DrawBorder ? new Pen(Color.FromArgb((int)Math.Min(255d, Math.Max(0d, 255d - BorderTransparency * 255d / 100d)), BorderColor.R, BorderColor.G, BorderColor.B), BorderWidth): null, BorderWidth/2f, BorderWidth/2f, ClientRectangle.Width - BorderWidth/2f - 1, ClientRectangle.Height - BorderWidth/2f - 1);
		}
		
		/// <summary>
		/// endX and endY are the end point's coordinates. A null pen,
		/// meaning the border is off, draws nothing; a pen is disposed once drawn.
		/// </summary>
		private static void DrawLine(Graphics graphics, Pen pen, float x, float y, float endX, float endY)
		{
			if (pen != null)
			{
				graphics.DrawLine(pen, x, y, endX, endY);
				pen.Dispose();
			}
		}
	}
}
