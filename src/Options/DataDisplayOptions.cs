namespace LORREVEX.Framework.Options {
	/// <summary>
	/// What a SampleDataDisplay's chart shows; the chart writes the operator's menu choices back.
	/// </summary>
	public class DataDisplayOptions {
		public bool ShowBoxes { get; set; }
		public bool ShowGrid { get; set; }
		public bool ShowLegend { get; set; }
		public bool ShowScale { get; set; }
		public bool AllChannelsInOneGraph { get; set; }

		public DataDisplayOptions() {
			// The same choices the chart of a SampleDataDisplay starts with.
			ShowBoxes = true;
			ShowGrid = true;
			ShowLegend = true;
			ShowScale = true;
			AllChannelsInOneGraph = true;
		}
	}
}
