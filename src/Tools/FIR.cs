/*
 * Builds per-channel FIR taps from a gain-per-frequency-bin spectrum and convolves multichannel
 * sample blocks with them. Setup turns a list of lowpass, highpass, bandpass and bandstop requests
 * into one gain per bin per channel. SetFrequencyResponse then mirrors that spectrum, transforms
 * it and windows the result into symmetric taps. Filter applies the taps row by row, either
 * continuing from the previous block or treating each block alone with its edge samples repeated.
 * Only Setup turns the active flag on, so until it enables a channel every block passes through
 * untouched.
 */
using System;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Visualization;
using LORREVEX.Framework.Watchdog;

namespace LORREVEX.Framework.Tools
{
  public class FIR
  {
    /// <summary>
    /// Taps are indexed [channel, tap]. The constructor gives one unit tap for each of two
    /// channels, and the channel count here must cover the rows of every block passed to Filter.
    /// </summary>
    double[,] coefficients;
    /// <summary>
    /// The previous block, held by reference. In continuous mode its tail supplies the samples
    /// before index 0. Setup clears it, and every active Filter call replaces it with that call's
    /// input.
    /// </summary>
    double[,] lastData;

    bool active = false;
    public bool FilterActiv
    {
      get
      {
        return active;
      }
      private set
      {
        active = value;
      }
    }

    public double[,] Coefficients
    {
      get
      {
        return coefficients;
      }
      set
      {
        coefficients = value;
      }
    }


    /// <summary>
    /// When inactive this returns dataIn itself; otherwise it returns a new array of the same
    /// shape.
    /// </summary>
    public double[,] Filter( double[,] dataIn, bool continuesData )
    {
      if ( FilterActiv )
      {
        int channelCount = dataIn.GetLength( 0 );
        int dataLength = dataIn.GetLength( 1 );
        int filterOrder = coefficients.GetLength( 1 );
        // History is used only when a continuous call follows a block with the same channel count
        // and length; otherwise samples before the block count as zero.
        if ( !continuesData )
        {
          lastData = null;
        }
        else
          if ( lastData != null )
          {
            if ( lastData.GetLength( 0 ) != channelCount || lastData.GetLength( 1 ) != dataLength )
            {
              lastData = null;
            }
          }

        double[,] results = new double[channelCount, dataLength];

        for ( int i = 0; i < channelCount; i++ )
        {
          if ( continuesData )
          {
            // Causal convolution, y[d] = sum of x[d-c]*h[c], where lags reaching before the block
            // read lastData[i, dataLength+d-c]. Example with 3 taps and blocks of 4: d=0 reads
            // dataIn[0], lastData[3] and lastData[2]. With symmetric taps of length 2*order-1, the
            // output lags the input by order-1 samples.
            for ( int d = 0; d < dataLength; d++ )
            {
              double y = 0;
              for ( int c = 0; c < filterOrder; c++ )
              {
                if ( d >= c )
                {
                  y += dataIn[i, d - c] * coefficients[i, c];
                }
                else
                {
                  if ( lastData != null )
                  {
                    y += lastData[i, dataLength + d - c] * coefficients[i, c];
                  }
                }
              }
              results[i, d] = y;
            }
          }
          else
          {
            // Centred form: tap c meets sample d+c-filterOrder/2, with the index clamped into the
            // block so edge samples repeat. Example with 5 taps: d=0 reads indices -2,-1,0,1,2,
            // clamped to 0,0,0,1,2. For symmetric taps this equals the continuous result shifted
            // earlier by filterOrder/2, so no delay is added.
            int filterDelay = filterOrder / 2;
            for ( int d = 0; d < dataLength; d++ )
            {
              double y = 0;
              for ( int c = 0; c < filterOrder; c++ )
              {
                int dataIndex = d + c - filterDelay;
                y += dataIn[i, Math.Min( dataLength - 1, Math.Max( 0, dataIndex ) )] * coefficients[i, c];
              }
              results[i, d] = y;
            }
          }
        }
        // Stored after both branches so the next continuous call can reach back into this block.
        lastData = dataIn;
        return results;
      }
      else
      {
        return dataIn;
      }
    }

    public FIR()
    {
      coefficients = new double[,] { { 1.0 }, { 1.0 } };
    }

    /// <summary>
    /// Setups the FIR
    /// </summary>
    /// <param name="samplesPerSecond"></param>
    /// <param name="filterType"></param>
    /// <param name="channelActive">always for all channels at one filter</param>
    /// <param name="frequencyStart"></param>
    /// <param name="frequencyStop"></param>
    /// <param name="filterOrder"></param>
    /// <param name="level"></param>
    /// <param name="bufferSize"></param>
    public void Setup( double samplesPerSecond, FilterType[] filterType, bool[,] channelActive, double[] frequencyStart, double[] frequencyStop, int[] filterOrder,
                      double[] level, uint bufferSize, FFTWindow.FFTWindowType windowType )
    {
      // channelActive is indexed [filter, channel]. Filtering is switched on if any filter enables
      // any channel; otherwise it stays off and the old taps are left in place.
      int nrFilter = filterType.GetLength( 0 );
      int channelCount = channelActive.GetLength( 1 );
      FilterActiv = false;
      for ( int i = 0; i < nrFilter; i++ )
      {
        for ( int c = 0; c < channelCount; c++ )
        {
          if ( channelActive[i, c] )
            FilterActiv = true;
        }
      }
      if ( FilterActiv )
      {
        // The tap budget is the largest order among filters that enable a channel, at least 3,
        // capped at half the buffer. Example: orders 5 and 40 with bufferSize 64 give 32.
        int maxOrder = 3;
        for ( int i = 0; i < nrFilter; i++ )
        {
          for ( int c = 0; c < channelCount; c++ )
          {
            if ( channelActive[i, c] )
              maxOrder = Math.Max( maxOrder, filterOrder[i] );
          }
        }
        maxOrder = Math.Min( ( (int)bufferSize ) / 2, maxOrder );
        // The largest power of two not above bufferSize, found by truncating the base-2 logarithm;
        // 1000 gives 2^9 = 512 bins.
        int fftOrder = 1 << ( (int)Math.Log( bufferSize, 2 ) );
        // Every bin starts at gain 1, so channels that no filter touches keep a flat response.
        double[,] realFrequencyResponse = new double[channelCount, fftOrder];
        for ( int i = 0; i < fftOrder; i++ )
        {
          for ( int c = 0; c < channelCount; c++ )
          {
            // no filter
            realFrequencyResponse[c, i] = 1.0;
          }
        }
        for ( int filter = 0; filter < nrFilter; filter++ )
        {
          bool filterActive = false;
          for ( int c = 0; c < channelCount; c++ )
          {
            if ( channelActive[filter, c] )
              filterActive = true;
          }
          if ( filterActive )
          {
            // Bins span 0 to half of samplesPerSecond, so bin = f*2*fftOrder/samplesPerSecond,
            // truncated. Example: 512 bins at 1000 samples/s put 100 Hz at bin 102.
            int indexStart = (int)( fftOrder / samplesPerSecond * 2.0 * frequencyStart[filter] );
            int indexStop = (int)( fftOrder / samplesPerSecond * 2.0 * frequencyStop[filter] );
            // Stop regions are multiplied by level/100, so level is a percentage gain: 0 blocks a
            // bin and 100 leaves it as is. Overlapping filters multiply their gains. Lowpass and
            // highpass use only frequencyStart.
            switch ( filterType[filter] )
            {
              case FilterType.Lowpass:
                for ( int i = indexStart; i < fftOrder; i++ )
                {
                  for ( int c = 0; c < channelCount; c++ )
                  {
                    if ( channelActive[filter, c] )
                      realFrequencyResponse[c, i] *= level[filter] / 100;
                  }
                }
                break;
              case FilterType.Highpass:
                for ( int i = 0; i < indexStart; i++ )
                {
                  for ( int c = 0; c < channelCount; c++ )
                  {
                    if ( channelActive[filter, c] )
                      realFrequencyResponse[c, i] *= level[filter] / 100;
                  }
                }
                break;
              case FilterType.Bandpass:
                for ( int i = 0; i < indexStart; i++ )
                {
                  for ( int c = 0; c < channelCount; c++ )
                  {
                    if ( channelActive[filter, c] )
                      realFrequencyResponse[c, i] *= level[filter] / 100;
                  }
                }
                for ( int i = indexStop; i < fftOrder; i++ )
                {
                  for ( int c = 0; c < channelCount; c++ )
                  {
                    if ( channelActive[filter, c] )
                      realFrequencyResponse[c, i] *= level[filter] / 100;
                  }
                }
                break;
              case FilterType.Bandstop:
                for ( int i = indexStart; i < indexStop; i++ )
                {
                  for ( int c = 0; c < channelCount; c++ )
                  {
                    if ( channelActive[filter, c] )
                      realFrequencyResponse[c, i] *= level[filter] / 100;
                  }
                }
                break;
            }
          }
        }
        SetFrequencyResponse( realFrequencyResponse, maxOrder, windowType );
      }
      // History is dropped so the first block after a new setup does not mix old samples into the
      // new taps.
      lastData = null;
    }

    /// <summary>
    /// Sets the FIR
    /// </summary>
    /// <param name="realFrequencyResponse"></param>
    /// <param name="filterOrder"></param>
    public void SetFrequencyResponse( double[,] realFrequencyResponse, int filterOrder, FFTWindow.FFTWindowType windowType )
    {
      int numberOfChannels = realFrequencyResponse.GetLength( 0 ); ;
      int fftOrder = realFrequencyResponse.GetLength( 1 );
      // This is the half-length including the centre tap, so the tap count 2*order-1 is always
      // odd. Example: filterOrder 64 gives order 32 and 63 taps; filterOrder 3 gives 3 taps.
      int order = Math.Min( fftOrder, ( filterOrder + 1 ) / 2 );
      coefficients = new double[numberOfChannels, 2 * order - 1];
      for ( int chan = 0; chan < numberOfChannels; chan++ )
      {
        double[,] data = new double[1, 2 * fftOrder * 2]; // Cpx data + filter overlap
        // set filter coefficients
        for ( int i = 0; i < fftOrder; i++ )
        {
          // Bin i's gain goes into the real part of complex index i and, for i>0, of index
          // 2*fftOrder-i. This gives an even, real spectrum; imaginary parts and index fftOrder
          // stay 0.
          data[0, i * 2] = realFrequencyResponse[chan, i];
          if ( i > 0 )
          {
            data[0, fftOrder * 4 - i * 2] = realFrequencyResponse[chan, i];
          }
        }
        FFT.ComplexFFT( data, -1 );
        int index = 0;
        // Real parts at lags 0..order-1 are laid out mirrored around the centre tap, each divided
        // by 2*fftOrder. Example with order 3: taps h2,h1,h0,h1,h2.
        for ( int i = order - 1; i >= 0; i-- )
        {
          coefficients[chan, index++] = data[0, i * 2] / ( fftOrder * 2 );
        }
        for ( int i = 1; i < order; i++ )
        {
          coefficients[chan, index++] = data[0, i * 2] / ( fftOrder * 2 );
        }
        // The Hanning weight is 0.5*(1-cos(2*pi*c/L)), with L equal to the tap count minus one: 0
        // at both ends and 1 at the centre. Example with order 3 (L=4): 0, 0.5, 1, 0.5, 0. Any
        // other window type leaves the taps unweighted.
        int coefficientLength = ( 2 * order - 2 );
        switch ( windowType )
        {
          case FFTWindow.FFTWindowType.Hanning:
            for ( int c = 0; c <= coefficientLength; c++ )
            {
              coefficients[chan, c] *= 0.5 * ( 1 - Math.Cos( 2 * Math.PI * c / coefficientLength ) );
            }
            break;
        }
      }
    }
  }
}
