/*
 * Computes windowed FFT spectra of multichannel real signals and derives level, harmonic,
 * frequency and square-wave timing values from them. RealFFT windows each channel and packs it as
 * interleaved complex pairs (RealToComplex). It then transforms the data in place, first
 * reordering into bit-reversed order and then running butterfly passes (ComplexFFT), and turns the
 * result into per-bin RMS magnitudes and, optionally, phases referenced to channel 0.
 * GetBaseFrequency finds each channel's fundamental as an energy centroid in such a spectrum,
 * GetRMS sorts spectrum energy by harmonic order around a given fundamental, and FFTAverage
 * power-averages successive spectra in a caller-owned list. The class holds no state; arrays are
 * indexed [channel, sample or bin], and channels are processed independently except for the shared
 * phase reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORREVEX.Framework.Visualization;

namespace LORREVEX.Framework.Tools
{
    public static class FFT
    {
        /// <summary>
        /// 通过傅里叶变换，取得数据的频域
        /// </summary>
        public static double[,] RealFFT(double[,] realData, FFTWindow.FFTWindowType windowType, out bool[] sign)
        {
            // Only the largest power-of-two count of leading samples is transformed; for example,
            // 1000 samples use the first 512.
            double[,] complexData = RealToComplex(realData, windowType);/**通过该函数实现时域变频率的效果**/
            // The transform runs in place with no 1/N scaling; ComplexToAbs divides by the FFT
            // size afterwards.
            ComplexFFT(complexData, 1);
            // Returns used/2 bins per channel, where bin l lies at l * sampleRate / used Hz; sign
            // reports whether each channel's bin-0 real part is non-negative.
            return ComplexToReal(complexData, windowType, out sign);
        }

        /// <summary>
        /// Same pipeline as the overload above, but also returns per-bin phase in degrees; refFreq
        /// is the highest bin of channel 0 used to build the common phase reference.
        /// </summary>
        public static double[,] RealFFT(double[,] realData, out double[,] phaseData, int refFreq, FFTWindow.FFTWindowType windowType, out bool[] sign)
        {
            double[,] complexData = RealToComplex(realData, windowType);
            ComplexFFT(complexData, 1);
            return ComplexToReal(complexData, out phaseData, refFreq, windowType, out sign);
        }

        /// <summary>
        /// Each row must hold interleaved real/imaginary pairs whose count is a power of two, as
        /// RealToComplex produces. The row is overwritten with its transform, and sign sets the
        /// rotation direction of the twiddle factors.
        /// </summary>
        public static void ComplexFFT(double[,] data, int sign)
        {
            SwapDataElements(data);
            Calculate(data, sign);
        }

        /// <summary>
        /// RMS計算
        /// </summary>
        /// <param name="data">fft計算後の配列</param>
        /// <param name="frequency">トリガ時の基本波周波数配列</param>
        /// <param name="sampleRate">サンプリング周波数</param>
        /// <param name="window">基本波とみなすまでの周波数幅</param>
        /// <param name="rmsBase">基本波RMS</param>
        /// <param name="thdAll">全高調波ひずみ</param>
        /// <param name="thdEven">偶数高調波ひずみ</param>
        /// <param name="thdOdd">奇数高調波ひずみ</param>
        /// <param name="noise">ノイズ(目的信号以外)</param>
        /// <param name="noiseTHD">雑音合成高調波ひずみ</param>
        /// <param name="dc">直流</param>
        /// <returns>総合RMS</returns>
        public static double[] GetRMS(double[,] data, double[] frequency, double sampleRate,
            double window, out double[] rmsBase, out double[] thdAll, out double[] thdEven,
            out double[] thdOdd, out double[] noise, out double[] noiseTHD, out double[] dc, out double[] ac)
        {
            double[] rms;
            // ch must not exceed frequency.Length, since frequency[c] is read for every channel.
            int ch = data.GetLength(0);
            int len = data.GetLength(1);

            rms = new double[ch];
            thdAll = new double[ch];
            thdEven = new double[ch];
            thdOdd = new double[ch];
            rmsBase = new double[ch];
            noise = new double[ch];
            noiseTHD = new double[ch];
            dc = new double[ch];
            ac = new double[ch];

            for (int c = 0; c < ch; c++)
            {
                double RMS_SHiConE = 0.0;
                double RMS_SHiConO = 0.0;
                double RMS_Base = 0.0;
                double RMS_Noise = 0.0;
                double RMS_DC = 0.0;

                // Harmonic sorting runs only when the fundamental exceeds the window width;
                // otherwise, for instance a fundamental of 0 with a non-negative window, the else
                // branch counts every bin as DC.
                if (frequency[c] > window)
                {
                    // len is the bin count, half the FFT size, so sampleRate / (2.0 * len) is the
                    // width of one bin.
                    for (int l = 0; l < len; l++)
                    {
                        //取得当前条址所代表的频率
                        double f = l * (sampleRate / (2.0 * len));
                        //基準周波数で割って、倍率と誤差を見る（５ｋｈｚであれば0kHz,5kHz,10kHz,15kHz）
                        double mag = f / frequency[c];
                        // Example: sampleRate 48000 with 2048 bins gives 11.71875 Hz per bin. With
                        // a 1000 Hz fundamental and window 50, bin 85 (996.09 Hz) rounds to order
                        // 1 with a 3.9 Hz error and counts as fundamental, while bin 90 (1054.69
                        // Hz) is 54.7 Hz off and counts as noise.
                        double magRnd = Math.Round(mag);
                        // The error is measured in multiples of the fundamental; multiplying by
                        // frequency[c] below converts it back to Hz so it can be compared with
                        // window.
                        double def = Math.Abs(mag - magRnd);
                        //如果偏差在window范围以内则认为是似的倍率成立，（与1kHz的10%偏移应该不会出现大的计算误差）
                        if (def * frequency[c] <= window)
                        {
                            //高调
                            switch (Convert.ToInt32(magRnd))
                            {
                                case 0: //DC
                                    RMS_DC += Math.Pow(data[c, l], 2);
                                    break;
                                case 1: //Base
                                    RMS_Base += Math.Pow(data[c, l], 2);
                                    break;
                                // Orders above 1 are split by parity, so bin 171 (2003.9 Hz) in
                                // the example above adds to the even sum.
                                default: //Hi
                                    if (magRnd % 2 == 0)
                                    {//2次，4次...
                                        RMS_SHiConE += Math.Pow(data[c, l], 2);
                                    }
                                    else
                                    {//3次，5次...
                                        RMS_SHiConO += Math.Pow(data[c, l], 2);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Every bin that is not close enough to a whole multiple of the
                            // fundamental is noise, including bins that lie between harmonics.
                            RMS_Noise += Math.Pow(data[c, l], 2);
                        }
                    }
                }
                else
                {
                    for (int l = 0; l < len; l++)
                    {//基本波周波数が判別できない場合、直流とみなす
                        RMS_DC += Math.Pow(data[c, l], 2);
                    }
                }

                // Each output is the root of a sum of squared per-bin RMS values, so the results
                // are RMS levels in the spectrum's units, not ratios to the fundamental.
                thdAll[c] = Math.Sqrt(RMS_SHiConE + RMS_SHiConO);
                thdOdd[c] = Math.Sqrt(RMS_SHiConO);
                thdEven[c] = Math.Sqrt(RMS_SHiConE);
                rmsBase[c] = Math.Sqrt(RMS_Base);
                noise[c] = Math.Sqrt(RMS_Noise);
                noiseTHD[c] = Math.Sqrt(RMS_Noise + RMS_SHiConE + RMS_SHiConO);
                dc[c] = Math.Sqrt(RMS_DC);
                // ac covers everything except DC, and rms below adds DC to give the total.
                ac[c] = Math.Sqrt(RMS_SHiConE + RMS_SHiConO + RMS_Noise + RMS_Base);
                rms[c] = Math.Sqrt(RMS_SHiConE + RMS_SHiConO + RMS_Noise + RMS_DC + RMS_Base);
            }
            return rms;
        }

        /// <summary>
        /// 矩形波の立上・立下時間計算
        /// </summary>
        /// <param name="sampleRate">サンプリング周波数</param>
        /// <param name="data">対象データ（矩形波時間領域）</param>
        /// <param name="min">データ最小値</param>
        /// <param name="max">データ最大値</param>
        /// <param name="ptop">データピークtoピーク値</param>
        /// <param name="riseTime">立上りエッジ時間（10%～90%）</param>
        /// <param name="fallTime">立下りエッジ時間（90%～10%）</param>
        /// <param name="highTime">Highレベル継続時間（50%～50%）</param>
        /// <param name="lowTime">Lowレベル継続時間（50%～50%）</param>
        public static void CalculateSquareSignalParameters(double sampleRate, double[,] data, double[] min, double[] max, double[] ptop,
            out double[] riseTime, out double[] fallTime, out double[] highTime, out double[] lowTime)
        {
            int ch = data.GetLength(0);
            int len = data.GetLength(1);

            riseTime = new double[ch];
            fallTime = new double[ch];
            highTime = new double[ch];
            lowTime = new double[ch];

            // A non-positive sampleRate leaves every output at its initial 0.
            if (sampleRate > 0.0)
            {
                for (int c = 0; c < ch; c++)
                {
                    FFT.States state = FFT.States.Unknown;
                    // With min 0, max 10 and ptop 10, d50 is 5, d10 is 9 (the upper threshold) and
                    // d90 is 1 (the lower one); ptop is used as given and is not recomputed from
                    // min and max.
                    double d50 = (max[c] + min[c]) / 2.0;
                    double d90 = d50 - ptop[c] * 0.4;
                    double d10 = d50 + ptop[c] * 0.4;

                    // Indices stay 0 when the matching crossing is never seen, and the strict
                    // comparisons after the scan then leave that output at 0.
                    int ph1Fall50 = 0, ph2Fall50 = 0;
                    int ph1Rise50 = 0, ph2Rise50 = 0;
                    int fall10 = 0, fall90 = 0;
                    int rise10 = 0, rise90 = 0;

                    // Example with min 0, max 10, ptop 10 and sampleRate 1000, samples 0-9 at 10,
                    // 10-19 at 0, 20-29 at 10, 30-39 at 0. Sample 0 sets StartWithHigh, and sample
                    // 10 crosses all thresholds at once, giving fall10 = ph1Fall50 = fall90 = 10.
                    // Sample 20 gives rise90 = ph1Rise50 = ph2Rise50 = rise10 = 20, and sample 30
                    // sets ph2Fall50 = 30 and then Ready. The high and low times are each 10
                    // samples (10 ms), and the one-sample edges leave the rise and fall times at
                    // 0.
                    for (int l = 0; l < len; l++)
                    {
                        double dVal = data[c, l];
                        switch (state)
                        {

                            case FFT.States.Unknown:
                                // Samples between the two thresholds keep the state Unknown, so
                                // the starting level is fixed only once the signal leaves that
                                // band.
                                if (dVal > d10)
                                {
                                    state = FFT.States.StartWithHigh;
                                }
                                else if (dVal < d90)
                                {
                                    state = FFT.States.StartWithLow;
                                }
                                break;

                            // The three ifs run one after another on the same sample, so a sample
                            // that jumps past several thresholds records every crossed index and
                            // ends in the furthest state.
                            case FFT.States.StartWithHigh:
                                if (dVal < d10)
                                {
                                    fall10 = l;
                                    state = FFT.States.FirstEdgeFallingBegin;
                                }
                                if (dVal < d50)
                                {
                                    ph1Fall50 = l;
                                    state = FFT.States.FirstEdgeFallingEnd;
                                }
                                if (dVal < d90)
                                {
                                    fall90 = l;
                                    state = FFT.States.FirstPhaseLow;
                                }
                                break;
                            case FFT.States.StartWithLow:
                                if (dVal > d90)
                                {
                                    rise90 = l;
                                    state = FFT.States.FirstEdgeRisingBegin;
                                }
                                if (dVal > d50)
                                {
                                    ph1Rise50 = l;
                                    state = FFT.States.FirstEdgeRisingEnd;
                                }
                                if (dVal > d10)
                                {
                                    rise10 = l;
                                    state = FFT.States.FirstPhaseHigh;
                                }
                                break;
                            // Going back above the upper threshold returns to StartWithHigh, so a
                            // partial drop is not taken as an edge; indices already recorded stay
                            // until a later crossing overwrites them.
                            case FFT.States.FirstEdgeFallingBegin:
                                if (dVal > d10)
                                {
                                    state = FFT.States.StartWithHigh;
                                }
                                if (dVal < d50)
                                {
                                    ph1Fall50 = l;
                                    state = FFT.States.FirstEdgeFallingEnd;
                                }
                                if (dVal < d90)
                                {
                                    fall90 = l;
                                    state = FFT.States.FirstPhaseLow;
                                }
                                break;
                            case FFT.States.FirstEdgeFallingEnd:
                                if (dVal > d10)
                                {
                                    state = FFT.States.StartWithHigh;
                                }
                                if (dVal < d90)
                                {
                                    fall90 = l;
                                    state = FFT.States.FirstPhaseLow;
                                }
                                break;
                            case FFT.States.FirstEdgeRisingBegin:
                                if (dVal < d90)
                                {
                                    state = FFT.States.StartWithLow;
                                }
                                if (dVal > d50)
                                {
                                    ph1Rise50 = l;
                                    state = FFT.States.FirstEdgeRisingEnd;
                                }
                                if (dVal > d10)
                                {
                                    rise10 = l;
                                    state = FFT.States.FirstPhaseHigh;
                                }
                                break;
                            case FFT.States.FirstEdgeRisingEnd:
                                if (dVal < d90)
                                {
                                    state = FFT.States.StartWithLow;
                                }
                                if (dVal > d10)
                                {
                                    rise10 = l;
                                    state = FFT.States.FirstPhaseHigh;
                                }
                                break;
                            // Started low and has risen once: a drop below d50 ends the high
                            // period that began at ph1Rise50 (ph2Fall50) and starts the low period
                            // (ph1Fall50).
                            case FFT.States.FirstPhaseHigh:
                                if (dVal < d10)
                                {
                                    fall10 = l;
                                    state = FFT.States.SecondEdgeFallingBegin;
                                }
                                if (dVal < d50)
                                {
                                    ph2Fall50 = l;
                                    ph1Fall50 = l;
                                    state = FFT.States.FirstEdgeFallingEnd;
                                }
                                if (dVal < d90)
                                {
                                    fall90 = l;
                                    state = FFT.States.SecondPhaseLow;
                                }
                                break;
                            // Started high and has fallen once: a rise above d50 ends the low
                            // period that began at ph1Fall50 (ph2Rise50) and starts the high
                            // period (ph1Rise50).
                            case FFT.States.FirstPhaseLow:
                                if (dVal > d90)
                                {
                                    rise90 = l;
                                    state = FFT.States.SecondEdgeRisingBegin;
                                }
                                if (dVal > d50)
                                {
                                    ph2Rise50 = l;
                                    ph1Rise50 = l;
                                    state = FFT.States.FirstEdgeRisingEnd;
                                }
                                if (dVal > d10)
                                {
                                    rise10 = l;
                                    state = FFT.States.SecondPhaseHigh;
                                }

                                break;
                            case FFT.States.SecondEdgeFallingBegin:
                                if (dVal > d10)
                                {
                                    state = FFT.States.FirstPhaseHigh;
                                }
                                if (dVal < d50)
                                {
                                    ph2Fall50 = l;
                                    ph1Fall50 = l;
                                    state = FFT.States.SecondEdgeFallingEnd;
                                }
                                if (dVal < d90)
                                {
                                    fall90 = l;
                                    state = FFT.States.SecondPhaseLow;
                                }
                                break;
                            case FFT.States.SecondEdgeFallingEnd:
                                if (dVal > d10)
                                {
                                    state = FFT.States.FirstPhaseHigh;
                                }
                                if (dVal < d90)
                                {
                                    fall90 = l;
                                    state = FFT.States.SecondPhaseLow;
                                }
                                break;
                            case FFT.States.SecondEdgeRisingBegin:
                                if (dVal < d90)
                                {
                                    state = FFT.States.FirstPhaseLow;
                                }
                                if (dVal > d50)
                                {
                                    ph2Rise50 = l;
                                    ph1Rise50 = l;
                                    state = FFT.States.SecondEdgeRisingEnd;
                                }
                                if (dVal > d10)
                                {
                                    rise10 = l;
                                    state = FFT.States.SecondPhaseHigh;
                                }
                                break;
                            case FFT.States.SecondEdgeRisingEnd:
                                if (dVal < d90)
                                {
                                    state = FFT.States.FirstPhaseLow;
                                }
                                if (dVal > d10)
                                {
                                    rise10 = l;
                                    state = FFT.States.SecondPhaseHigh;
                                }
                                break;
                            // A further fall past the lower threshold ends the scan, and the 50%
                            // crossing on the way closes the high period.
                            case FFT.States.SecondPhaseHigh:
                                if (dVal < d10)
                                {
                                    state = FFT.States.ThirdEdgeFallingBegin;
                                }
                                if (dVal < d50)
                                {
                                    ph2Fall50 = l;
                                    state = FFT.States.FirstEdgeFallingEnd;
                                }
                                if (dVal < d90)
                                {
                                    state = FFT.States.Ready;
                                }
                                break;
                            case FFT.States.SecondPhaseLow:
                                if (dVal > d90)
                                {
                                    state = FFT.States.ThirdEdgeRisingBegin;
                                }
                                if (dVal > d50)
                                {
                                    ph2Rise50 = l;
                                    state = FFT.States.FirstEdgeRisingEnd;
                                }
                                if (dVal > d10)
                                {
                                    state = FFT.States.Ready;
                                }
                                break;
                            case FFT.States.ThirdEdgeFallingBegin:
                                if (dVal > d10)
                                {
                                    state = FFT.States.SecondPhaseHigh;
                                }
                                if (dVal < d50)
                                {
                                    ph2Fall50 = l;
                                    state = FFT.States.ThirdEdgeFallingEnd;
                                }
                                if (dVal < d90)
                                {
                                    state = FFT.States.Ready;
                                }
                                break;
                            case FFT.States.ThirdEdgeFallingEnd:
                                if (dVal > d10)
                                {
                                    state = FFT.States.SecondPhaseHigh;
                                }
                                if (dVal < d90)
                                {
                                    state = FFT.States.Ready;
                                }
                                break;
                            case FFT.States.ThirdEdgeRisingBegin:
                                if (dVal < d90)
                                {
                                    state = FFT.States.SecondPhaseLow;
                                }
                                if (dVal > d50)
                                {
                                    ph2Rise50 = l;
                                    state = FFT.States.ThirdEdgeRisingEnd;
                                }
                                if (dVal > d10)
                                {
                                    state = FFT.States.Ready;
                                }
                                break;
                            case FFT.States.ThirdEdgeRisingEnd:
                                if (dVal < d90)
                                {
                                    state = FFT.States.SecondPhaseLow;
                                }
                                if (dVal > d10)
                                {
                                    state = FFT.States.Ready;
                                }
                                break;
                            case FFT.States.Ready:
                                break;
                        }
                        // Stops the sample loop so later edges cannot overwrite the recorded
                        // indices.
                        if (state == FFT.States.Ready)
                        {
                            break;
                        }
                    }
                    // Strict comparisons skip any period whose end index was never recorded or
                    // does not come after its start.
                    if (ph2Fall50 > ph1Rise50)
                    {
                        // Sample counts are converted to milliseconds, so 10 samples at 1000 Hz
                        // give 10 ms.
                        highTime[c] = (ph2Fall50 - ph1Rise50) / sampleRate * 1000.0;//[ms]
                    }
                    if (ph2Rise50 > ph1Fall50)
                    {
                        lowTime[c] = (ph2Rise50 - ph1Fall50) / sampleRate * 1000.0;//[ms]
                    }
                    // fall10 marks the drop below the upper threshold and fall90 the drop below
                    // the lower one, so the fall time runs from the upper to the lower threshold.
                    if (fall90 > fall10)
                    {
                        fallTime[c] = (fall90 - fall10) / sampleRate * 1000.0;//[ms]
                    }
                    // rise90 marks the crossing above the lower threshold and rise10 the crossing
                    // above the upper one, so the rise time runs from the lower to the upper
                    // threshold.
                    if (rise10 > rise90)
                    {
                        riseTime[c] = (rise10 - rise90) / sampleRate * 1000.0;//[ms]
                    }
                }
            }
        }

        /// <summary>
        /// ピーク値の計算
        /// </summary>
        /// <param name="data">対象データ</param>
        /// <param name="peak">ピーク値</param>
        /// <param name="rms">実効値</param>
        /// <param name="dc">直流</param>
        public static void CalculatePeakValues(double[,] data, out double[] peak, out double[] rms, out double[] dc, out double[] ac)
        {
            double[] min, max;
            // The per-channel min and max are computed but dropped; callers that need them use the
            // overload below.
            CalculatePeakValues(data, out peak, out rms, out dc, out ac, out min, out max);
        }

        /// <summary>
        /// ピーク値の計算(最大値、最小値も返す)
        /// </summary>
        /// <param name="data">対象データ</param>
        /// <param name="peak">ピーク値</param>
        /// <param name="rms">実効値</param>
        /// <param name="dc">直流</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        public static void CalculatePeakValues(double[,] data, out double[] peak, out double[] rms, out double[] dc, out double[] ac,
            out double[] min, out double[] max)
        {
            int ch = data.GetLength(0);
            int len = data.GetLength(1);

            min = new double[ch];
            max = new double[ch];
            rms = new double[ch];
            dc = new double[ch];
            ac = new double[ch];
            peak = new double[ch];

            for (int c = 0; c < ch; c++)
            {
                // Starting at the opposite extremes lets the first sample replace both values.
                min[c] = double.MaxValue;
                max[c] = double.MinValue;

                for (int l = 0; l < len; l++)
                {
                    if (data[c, l] < min[c])
                    {
                        min[c] = data[c, l];
                    }
                    if (data[c, l] > max[c])
                    {
                        max[c] = data[c, l];
                    }
                    rms[c] += Math.Pow(data[c, l], 2);
                    dc[c] += data[c, l];
                }

                // peak is the peak-to-peak span; min -2 and max 3 give 5.
                peak[c] = max[c] - min[c];
                // With len 0 the sums stay 0 and 0 / 0 yields NaN for rms and dc.
                rms[c] = Math.Sqrt(rms[c] / len);
                dc[c] = (dc[c] / len);
                // ac is the population standard deviation; rms 5 and dc 3 give sqrt(25 - 9) = 4.
                ac[c] = Math.Sqrt(Math.Pow(rms[c], 2) - Math.Pow(dc[c], 2));
            }
        }


        /// <summary>
        /// 基本波周波数の計算（FFT後の値のまま）
        /// </summary>
        /// <param name="data">FFT計算されたデータ</param>
        /// <param name="sampleRate">サンプリング周波数</param>
        /// <param name="window">おおよそ周波数（Hz）：窓と考えてもよい（この窓段の周波数中心を基本波周波数とする）</param>
        /// <returns>基本波周波数</returns>
        public static double[] GetBaseFrequency(double[,] data, double sampleRate, double window, FFTWindow.FFTWindowType fftWindowType)
        {
            double[] baseFrequency;
            int ch = data.GetLength(0);
            int len = data.GetLength(1);

            baseFrequency = new double[ch];

            // n sets how many of the lowest bins are ignored (bins 0..n), so DC and its nearest
            // bins never count as the fundamental; the wider windows skip more bins.
            int n;
            switch (fftWindowType)
            {
                case FFTWindow.FFTWindowType.Rectangular:
                    n = 1;
                    break;
                case FFTWindow.FFTWindowType.Hanning:
                    n = 2;
                    break;
                case FFTWindow.FFTWindowType.Hamming:
                    n = 2;
                    break;
                case FFTWindow.FFTWindowType.Blackman:
                    n = 3;
                    break;
                case FFTWindow.FFTWindowType.Nuttall:
                    n = 3;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Converts window from Hz to bins using a bin width of sampleRate / (2 * len). For
            // example, 40 Hz at 48000 Hz with 2048 bins gives round(3.41) = 3, and the result is
            // never below 2.
            int window0 = Math.Max(2, Convert.ToInt32(Math.Round(window * 2.0 * len / sampleRate)));
            //5%の窓（3960Hz～4040Hz）を計算用の窓として、少しでもスレッショルドを超えているものを探し、
            //その値の場所から変化が少ない場所を判定する。
            for (int c = 0; c < ch; c++)
            {
                int peak = 0;
                double val = 0.0;

                //窓からの標本列により、波形のピークを算出
                for (int l = window0 + 1; l < len - window0; l++)
                {
                    double ampl = 0.0;
                    for (int i = -2; i <= 2; i++)
                    {
                        int p = l + i;
                        if (p > n)
                        {
                            ampl += Math.Pow(data[c, p], 2);
                        }
                    }
                    // The strict comparison keeps the first of several equal sums, and an all-zero
                    // spectrum leaves peak at 0.
                    if (ampl > val)
                    {
                        val = ampl;
                        peak = l;
                    }
                }

                // Peaks at or below 2 * window0 give 0 Hz; this also keeps peak - window0 above
                // window0, inside the array.
                if (peak > window0 * 2)
                {
                    //ピークを中心として、上下の標本列で面積値を算出
                    val = 0.0;
                    // val is the total energy in peak ± window0; it is positive here because it
                    // includes the nonzero five-bin sum that selected the peak.
                    for (int l = -window0; l <= window0; l++)
                    {
                        int p = peak + l;
                        if (p > n)
                        {
                            val += Math.Pow(data[c, p], 2);
                        }
                    }

                    //窓からの標本列により、重心の標本値を算出
                    double w = 0.0;
                    // Each bin's energy is weighted by its index, so w / val is the energy
                    // centroid in bins.
                    for (int l = -window0; l <= window0; l++)
                    {
                        int p = peak + l;
                        if (p > n)
                        {
                            w += Math.Pow(data[c, p], 2) * p;
                        }
                    }

                    // The centroid times the bin width gives the frequency; for example, equal
                    // energy in bins 85 and 86 gives 85.5 × 11.71875 = 1001.95 Hz at 48000 Hz with
                    // 2048 bins.
                    baseFrequency[c] = (w * sampleRate / (2.0 * val * len));
                }
                else
                {
                    baseFrequency[c] = 0.0;
                }
            }


            return baseFrequency;
        }


        /// <summary>
        /// 平均化処理
        /// </summary>
        /// <param name="realFFT">平均データ更新する実効値</param>
        /// <param name="averageCount">平均化数</param>
        /// <param name="reset">Trueで新規平均に置き換える</param>
        /// <param name="buffer">計算済み配列データファーファ</param>
        /// <returns>平均後の実効値</returns>
        public static double[,] FFTAverage(double[,] realFFT, int averageCount, bool reset, System.Collections.Generic.List<double[,]> buffer)
        {
            int ch = realFFT.GetLength(0);
            int len = realFFT.GetLength(1);

            // reset drops all history, so the result equals the current spectrum.
            if (reset)
            {
                buffer.Clear();
            }
            else if (buffer.Count > 0)
            {
                double[,] el = buffer[0];
                // A spectrum with a different channel or bin count makes the stored history
                // unusable, so the history is cleared instead of being mixed in.
                if (el.GetLength(0) != ch || el.GetLength(1) != len)
                {
                    buffer.Clear();
                }
            }

            // The list keeps a reference to the caller's array, so changing that array later
            // changes the stored history.
            buffer.Add(realFFT);

            // At most one entry is removed per call, so lowering averageCount shrinks the history
            // by one per call. An averageCount of 0 or less empties the list, and the division by
            // cnt then yields NaN.
            if (buffer.Count > averageCount)
            {
                buffer.RemoveAt(0);
            }

            // A fresh array is returned, so the stored input is never overwritten by the average.
            realFFT = new double[ch, len];
            foreach (double[,] el in buffer)
            {
                for (int c = 0; c < ch; c++)
                {
                    for (int l = 0; l < len; l++)
                    {
                        // Power averaging: values are squared, averaged over the stored frames,
                        // and then rooted.
                        realFFT[c, l] += Math.Pow(el[c, l], 2);
                    }
                }
            }

            double cnt = buffer.Count;
            for (int c = 0; c < ch; c++)
            {
                for (int l = 0; l < len; l++)
                {
                    // Example: two frames with 3 and 4 in the same bin give sqrt((9 + 16) / 2) ≈
                    // 3.54.
                    realFFT[c, l] = Math.Sqrt(realFFT[c, l] / cnt);
                }
            }

            return realFFT;
        }

        private static void Swap(ref double a, ref double b)
        {
            double d = a;
            a = b;
            b = d;
        }

        /// <summary>
        /// Magnitudes only; see ComplexToAbs for the scaling.
        /// </summary>
        private static double[,] ComplexToReal(double[,] complexData, FFTWindow.FFTWindowType windowType, out bool[] sign)
        {
            return ComplexToAbs(complexData, windowType, out sign);
        }

        private static double[,] ComplexToReal(double[,] complexData, out double[,] phaseData, int refFreq, FFTWindow.FFTWindowType windowType, out bool[] sign)
        {
            // Phases use these magnitudes as a threshold, so they must be computed first.
            double[,] realData = ComplexToAbs(complexData, windowType, out sign);
            phaseData = ComplexToPhase(complexData, realData, refFreq);
            return realData;
        }

        private static double[,] ComplexToPhase(double[,] complexData, double[,] realData, int refFreq)
        {
            int dataLen = complexData.GetLength(1);
            int ch = complexData.GetLength(0);
            // Same bin count as ComplexToAbs, so phase and magnitude arrays line up bin for bin.
            double[,] result = new double[ch, dataLen / 4];

            double offset = 0;
            if (ch > 0)
            {//ch==0の場合はrealDataも存在しない
                // Clamps to the last valid bin; for example, refFreq 1000 with 256 bins becomes
                // 255.
                refFreq = Math.Min(refFreq, dataLen / 4 - 1);
                // Builds offset, a phase step per bin in degrees, from channel 0. Each bin above
                // the magnitude threshold first has n * offset removed, and its wrapped remainder
                // divided by n is added, so later bins refine the slope found from earlier ones.
                for (int n = 1; n <= refFreq; n++)
                {
                    double mag = realData[0, n];
                    if (mag > 0.0001)
                    {
                        // The angle is taken as Atan2 of the real part over the imaginary part,
                        // converted to degrees.
                        double arc = (Math.Atan2(complexData[0, 2 * n], complexData[0, 2 * n + 1]) / Math.PI) * 180.0;
                        arc -= n * offset;
                        // Removing whole turns and then folding brings the angle into [-180, 180];
                        // 500 becomes 140, and -200 stays -200 here before becoming 160 below.
                        arc -= (int)(arc / 360.0) * 360.0;
                        if (arc < -180)
                        {
                            arc += 360;
                        }
                        else if (arc > 180)
                        {
                            arc -= 360;
                        }
                        offset += arc / n;
                    }
                }
            }

            // Subtracting i * offset from every channel, channel 0 included, removes a phase that
            // grows linearly with frequency, as a time shift would cause. Bin 0 is never written
            // and stays 0.
            for (int c = 0; c < ch; c++)
            {
                int halfLen = dataLen / 4;
                for (int i = 1; i < halfLen; i++)
                {
                    double mag = realData[c, i];
                    if (mag > 0.0001)
                    {
                        double arc = (Math.Atan2(complexData[c, 2 * i], complexData[c, 2 * i + 1]) / Math.PI) * 180.0;
                        arc -= i * offset;
                        arc -= (int)(arc / 360.0) * 360.0;
                        if (arc < -180)
                        {
                            arc += 360;
                        }
                        else if (arc > 180)
                        {
                            arc -= 360;
                        }
                        result[c, i] = arc;
                    }
                    else
                    {
                        // Bins below the threshold are reported as 0 degrees, since their angle
                        // would come from near-zero values.
                        result[c, i] = 0;
                    }
                }
            }

            return result;
        }

        private static double[,] ComplexToAbs(double[,] complexData, FFTWindow.FFTWindowType windowType, out bool[] sign)
        {
            //半分を実効値にする
            int dataLen = complexData.GetLength(1);
            int ch = complexData.GetLength(0);
            double[,] result = new double[ch, dataLen / 4];
            sign = new bool[ch];

            // Each channel's bin 0 holds the DC level, the other bins hold per-frequency RMS
            // values, and sign[j] records whether the bin-0 real part is non-negative.
            for (int j = 0; j < ch; j++)
            {
                // halfLen is the bin count; a 512-point FFT stored in 1024 doubles yields 256
                // bins.
                int halfLen = dataLen / 4;

                //窗类型
                double windowCoe = 0.0;
                // A window type not listed here leaves windowCoe at 0, which makes every magnitude
                // 0.
                switch (windowType)
                {
                    case FFTWindow.FFTWindowType.Hanning:
                        windowCoe = 0.816496580927726;
                        break;
                    case FFTWindow.FFTWindowType.Hamming:
                        windowCoe = 0.8566034682170328;
                        break;
                    case FFTWindow.FFTWindowType.Blackman:
                        windowCoe = 0.7609994465068397;
                        break;
                    case FFTWindow.FFTWindowType.Rectangular:
                        windowCoe = 1.000000000000000;
                        break;
                    case FFTWindow.FFTWindowType.Nuttall:
                        windowCoe = 1.977083323356548;
                        break;
                }

                //引数係数
                int fftArgCoe = dataLen / 2;

                //0赫兹
                result[j, 0] = Math.Sqrt((Math.Pow(complexData[j, 0], 2) + Math.Pow(complexData[j, 1], 2))) / fftArgCoe * windowCoe;
                //0赫兹以上
                for (int l = 1; l < halfLen; l++)
                {
                    // pos addresses bin l and dataLen - pos addresses bin used - l, its
                    // negative-frequency mirror. For a rectangular-windowed sine of amplitude A on
                    // bin l, both have size A·N/2, so the root-sum-square over N gives A/√2, its
                    // RMS. A constant D gives D at bin 0.
                    int pos = 2 * l;
                    double mag = Math.Sqrt(
                            Math.Pow(complexData[j, pos], 2)
                            + Math.Pow(complexData[j, pos + 1], 2)
                            + Math.Pow(complexData[j, dataLen - pos], 2)
                            + Math.Pow(complexData[j, dataLen - pos + 1], 2)
                        ) / fftArgCoe;
                    result[j, l] = mag * windowCoe;
                }

                //符号
                sign[j] = complexData[j, 0] >= 0;
            }

            return result;
        }

        /// <summary>
        /// Runs radix-2 butterfly passes on data already in bit-reversed order. The span i (in
        /// doubles) doubles 2, 4, 8 … until it reaches len, and each pass merges pairs of half-size
        /// transforms, with no 1/N scaling.
        /// </summary>
        private static void Calculate(double[,] data, int sign)
        {
            int len = data.GetLength(1);
            int ch = data.GetLength(0);

            for (int c = 0; c < ch; c++)
            {
                for (int i = 2; len > i; )
                {
                    int num = i << 1;
                    
                    // The angle step for this pass; with i = 2 (one complex value per half) it is
                    // ±π, the two-point butterfly.
                    double alpha = sign * (2.0 * Math.PI / i);
                    double delta = Math.Sin(0.5 * alpha);
                    // wpr equals cos(alpha) - 1 and wpi equals sin(alpha), so the updates at the
                    // end of the j loop rotate (wr, wi) by alpha without calling Sin or Cos for
                    // every step.
                    double wpr = (-2.0) * delta * delta;
                    double wpi = Math.Sin(alpha);

                    double wr = 1.0;
                    double wi = 0.0;

                    for (int j = 1; j < i; j += 2)
                    {
                        // k is a 1-based real index, so k - 1 and k hold the real and imaginary
                        // parts of the upper value, and m = k + i addresses its partner in the
                        // other half.
                        for (int k = j; k <= len; k += num)
                        {
                            int m = k + i;

                            double tempr = wr * data[c, m - 1] - wi * data[c, m];
                            double tempi = wr * data[c, m] + wi * data[c, m - 1];
                            // The partner is written from the upper value before that value is
                            // changed; swapping the order would feed an updated value into the
                            // partner.
                            data[c, m - 1] = data[c, k - 1] - tempr;
                            data[c, m] = data[c, k] - tempi;
                            data[c, k - 1] += tempr;
                            data[c, k] += tempi;
                        }
                        // delta is reused to hold the old wr, because the wi update on the next
                        // line needs wr from before this line.
                        wr = (delta = wr) * wpr - wi * wpi + wr;
                        wi = wi * wpr + delta * wpi + wi;
                    }
                    i = num;
                }
            }
        }

        /// <summary>
        /// Reorders each row's complex values into bit-reversed index order in place. j walks the
        /// even offsets of the first half while i tracks j's bit-reversed counterpart, and each
        /// pair is swapped once, real and imaginary parts together.
        /// </summary>
        private static void SwapDataElements(double[,] data)
        {
            int len = data.GetLength(1);
            int ch = data.GetLength(0);

            for (int c = 0; c < ch; c++)
            {
                int i = 0;
                int halfLen = len >> 1;

                for (int j = 0; j < halfLen; j += 2)
                {
                    // The i > j test ensures each pair is swapped only once rather than being
                    // swapped back later.
                    if (i > j)
                    {
                        Swap(ref data[c, i], ref data[c, j]);
                        Swap(ref data[c, i + 1], ref data[c, j + 1]);

                        // Reversing N-1-x gives N-1 minus the reversal of x, so the mirrored pair
                        // from the upper half is swapped at the same time. For N = 16, swapping
                        // points 2 and 4 also swaps 13 and 11.
                        if ((i >> 1) < (len >> 2))
                        {
                            Swap(ref data[c, len - (j + 2)], ref data[c, len - (i + 2)]);
                            Swap(ref data[c, len - (j + 2) + 1], ref data[c, len - (i + 2) + 1]);
                        }
                    }

                    // Adds one to i in reversed bit order by carrying from the top bit down; for N
                    // = 8, i steps through 0, 8, 4, 12, the doubled reversals of points 0 to 3.
                    int num = halfLen;
                    while (num >= 2 && (i >= num))
                    {
                        i -= num;
                        num >>= 1;
                    }

                    i += num;
                }
            }

        }

        /// <summary>
        /// 时域输入数据转换为频域复数数据
        /// </summary>
        private static double[,] RealToComplex(double[,] realData, FFTWindow.FFTWindowType windowType)
        {
            int ch = realData.GetLength(0);
            int dataLen = realData.GetLength(1);
            //FFTに使用するデータ数（2の累乗であること）
            int used = 1 << (int)Math.Log(dataLen, 2);

            // Each row holds used complex values as (real, imaginary) pairs; 1000 samples give
            // used 512 and 1024 doubles, and samples 512-999 are ignored.
            double[,] retData = new double[ch, 2 * used];

            //时域数据（x+jy形式）转换为频域复数数据（要在原数据基础上加窗）

            for (int c = 0; c < ch; c++)
            {
                for (int i = 0; i < used; i++)
                {
                    double fftData = realData[c, i];

                    // Each case multiplies the sample by a weight that depends only on i / used; a
                    // window type not listed leaves the real part at its initial 0.
                    switch (windowType)
                    {
                        case FFTWindow.FFTWindowType.Hanning:
                            retData[c, 2 * i] = fftData * (1 - Math.Cos(2.0 * Math.PI * i / used));
                            break;
                        case FFTWindow.FFTWindowType.Hamming:
                            retData[c, 2 * i] = fftData * (1 - 0.8518518518518519 * Math.Cos(2.0 * Math.PI * i / used));
                            break;
                        case FFTWindow.FFTWindowType.Blackman:
                            retData[c, 2 * i] = fftData * (1 - 1.1904761904761905 * Math.Cos(2.0 * Math.PI * i / used) + 0.19047619047619047 * Math.Cos(4.0 * Math.PI * i / used));
                            break;
                        case FFTWindow.FFTWindowType.Rectangular:
                            retData[c, 2 * i] = fftData;
                            break;
                        case FFTWindow.FFTWindowType.Nuttall:
                            retData[c, 2 * i] = fftData * (0.355768 - 0.487396 * Math.Cos(2.0 * Math.PI * i / used) + 0.144232 * Math.Cos(4.0 * Math.PI * i / used) - 0.012604 * Math.Cos(6.0 * Math.PI * i / used));
                            break;
                    }
                    // The input is real, so every imaginary part starts at 0.
                    retData[c, 2 * i + 1] = 0;
                }
            }

            return retData;
        }

        /// <summary>
        /// 相位、振幅，方向枚举
        /// </summary>
        private enum States
        {
            Unknown,//未知
            StartWithLow,//以相位最低值开始
            FirstEdgeRisingBegin,//第一次上升沿的起始点位置
            FirstEdgeRisingEnd,//第一次上升沿的终点位置
            FirstPhaseHigh,//过渡相位确定为电压高电平
            SecondEdgeFallingBegin,//第二次下降沿的起始点位置
            SecondEdgeFallingEnd,//第二次下降沿的终点位置
            SecondPhaseLow,//过渡相位确定为电压低电平
            ThirdEdgeRisingBegin,//第三次上升沿的起始点位置
            ThirdEdgeRisingEnd,//第三次上升沿的终点位置
            /// <summary>
            /// StartWithHigh and the states after it follow the low-start sequence above with
            /// rising and falling swapped.
            /// </summary>
            StartWithHigh,
            FirstEdgeFallingBegin,
            FirstEdgeFallingEnd,
            FirstPhaseLow,
            SecondEdgeRisingBegin,
            SecondEdgeRisingEnd,
            SecondPhaseHigh,
            ThirdEdgeFallingBegin,
            ThirdEdgeFallingEnd,
            /// <summary>
            /// Final state: the scan loop exits as soon as it is entered.
            /// </summary>
            Ready
        }
    }
}
