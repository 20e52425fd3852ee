using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// A light emitting diode: draws the Leds bitmap of its colour and state, the largest one that
	/// fits the control.
	/// </summary>
	[ToolboxBitmap(typeof(Led), "Led.bmp")]
	public class Led : Control
	{
		/// <summary>
		/// The colours the Leds bitmaps come in.
		/// </summary>
		public enum LedColor { Amber, Blue, Green, Red, Uv, White, Yellow }

		private static readonly int[] Sizes = { 256, 128, 64, 48, 32, 24, 16 };
		private LedColor ledColor = LedColor.Green;
		private bool on;

		public Led()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Size = new Size(16, 16);
		}

		[DefaultValue(LedColor.Green)]
		public LedColor Color
		{
			get { return ledColor; }
			set { ledColor = value; Invalidate(); }
		}

		[DefaultValue(false)]
		public bool On
		{
			get { return on; }
			set { on = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int side = System.Math.Min(Width, Height);
			foreach (int size in Sizes)
			{
				// Not every colour has every size (red has 24 but no 48), so the next smaller one
				// is taken.
				Bitmap bitmap = size <= side || size == 16
					? (Bitmap)Leds.ResourceManager.GetObject(ledColor.ToString().ToLowerInvariant() + (on ? "_on_" : "_off_") + size)
					: null;
				if (bitmap != null)
				{
					e.Graphics.DrawImage(bitmap, (Width - side) / 2, (Height - side) / 2, side, side);
					return;
				}
			}
		}
	}
}
