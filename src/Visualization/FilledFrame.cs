using System.ComponentModel;
using System.Drawing;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// A Frame with an inner fill; FillTransparency is a percentage like BorderTransparency.
	/// </summary>
	public class FilledFrame : Frame
	{
		private bool fill = true;
		private Color fillColor = Color.White;
		private int fillTransparency;

		[DefaultValue(true)]
		public bool Fill
		{
			get { return fill; }
			set { fill = value; Invalidate(); }
		}

		public Color FillColor
		{
			get { return fillColor; }
			set { fillColor = value; Invalidate(); }
		}

		[DefaultValue(0)]
		public int FillTransparency
		{
			get { return fillTransparency; }
			set { fillTransparency = value; Invalidate(); }
		}
	}
}
