/*
 * Holds generator settings as plain settable properties, including a 32-entry Phase array. The
 * constructor only sets defaults, for example a sweep from 100 to 500 in steps of 100, amplitude 1
 * and duty cycle 50, with everything else zero or false.
 */
namespace LORREVEX.Framework.Options {
	public class GeneratorOptions {
		public decimal[] Phase { get; set; }
		public decimal Frequency { get; set; }
		public decimal FrequencyStart { get; set; }
		public decimal FrequencyStop { get; set; }
		public decimal FrequencyStep { get; set; }
		public int Modulation { get; set; }
		public decimal ModulationIndex { get; set; }
		public int WaveFormIndex { get; set; }
		public decimal Amplitude { get; set; }
		public bool AmplitudeIsRMS { get; set; }
		public int ChannelMask { get; set; }
		public decimal DutyCycle { get; set; }

		public GeneratorOptions() {
			Phase = new decimal[32];
			AmplitudeIsRMS = false;
			Amplitude = 1;
			WaveFormIndex = 0;
			ModulationIndex = 10;
			Modulation = 0;
			FrequencyStep = 100;
			FrequencyStop = 500;
			FrequencyStart = 100;
			Frequency = 100;
			ChannelMask = 0;
			DutyCycle = 50;
		}
	}
}
