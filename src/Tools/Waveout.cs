/*
 * Signal generator choices: waveform shapes, modulation kinds with None as 0, and an All, Odd or
 * Even harmonic selection for THD.
 */
namespace LORREVEX.Framework.Tools
{
    public enum WaveOutCurveType
    {
        Sine,
        Square,
        Triangle,
        SawPos,
        SawNeg,
        Noise,
        Multisine,
        Impuls1,
        Impuls2,
        DcPos,
        DcNeg,
        PWMPos,
        PWMNeg
    }

    public enum ModulationForms { None = 0, Am = 1, Fm = 2, Pm = 3 }

    public enum THDMode { All, Odd, Even }
}
