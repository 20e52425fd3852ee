/*
 * Filter kinds with fixed values, from low-pass at 0 to band-stop at 3.
 */
namespace LORREVEX.Framework.Tools
{
    public enum FilterType { Lowpass = 0, Highpass = 1, Bandpass = 2, Bandstop = 3 }
}
