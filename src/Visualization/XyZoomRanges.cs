namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// One zoom preset of an XyDataDisplay; the same ranges and unit go to both axes. An all-zero
	/// data or scale range and an empty unit keep the display's current ones.
	/// </summary>
	public class XyZoomRanges
	{
		private string name = string.Empty;
		private string unit = string.Empty;
		public string Name { get { return name; } set { name = value; } }
		public double Minimum { get; set; }
		public double Maximum { get; set; }
		public double ScaleMinimum { get; set; }
		public double ScaleMaximum { get; set; }
		public double ViewMinimum { get; set; }
		public double ViewMaximum { get; set; }
		public string Unit { get { return unit; } set { unit = value; } }
	}
}
