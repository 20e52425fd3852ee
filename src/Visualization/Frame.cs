using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Base of the drawn shapes (Line, Rectangle): a transparent control with a border pen.
	/// BorderTransparency is a percentage, 0 opaque and 100 invisible.
	/// </summary>
	public class Frame : Control
	{
		private bool drawBorder = true;
		private Color borderColor = Color.Black;
		private int borderWidth = 1;
		private int borderTransparency;

		public Frame()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = Color.Transparent;
		}

		[DefaultValue(true)]
		public bool DrawBorder
		{
			get { return drawBorder; }
			set { drawBorder = value; Invalidate(); }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		[DefaultValue(1)]
		public int BorderWidth
		{
			get { return borderWidth; }
			set { borderWidth = value; Invalidate(); }
		}

		[DefaultValue(0)]
		public int BorderTransparency
		{
			get { return borderTransparency; }
			set { borderTransparency = value; Invalidate(); }
		}
	}
}
