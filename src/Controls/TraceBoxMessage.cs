using System.Drawing;

namespace LORREVEX.Framework.Controls
{
	/// <summary>
	/// One line of a TraceBox: its text, colour and an optional Tag that comes back with
	/// TraceBox.TraceDoubleClick.
	/// </summary>
	public class TraceBoxMessage
	{
		public TraceBoxMessage()
		{
			Text = string.Empty;
			Color = SystemColors.WindowText;
		}

		public TraceBoxMessage(string text, Color color)
		{
			Text = text;
			Color = color;
		}

		public string Text { get; set; }

		public Color Color { get; set; }

		public object Tag { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
