namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Names the window functions; FFT and FIR apply the chosen window themselves.
	/// </summary>
	public class FFTWindow
	{
		public enum FFTWindowType { Rectangular, Hanning, Hamming, Blackman, Nuttall }
	}
}
