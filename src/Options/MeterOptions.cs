/*
 * Holds two integer settings, Mode and Channel, both left at 0 by default.
 */
namespace LORREVEX.Framework.Options {
	public class MeterOptions {
		public int Mode { get; set; }
		public int Channel { get; set; }
	}
}
