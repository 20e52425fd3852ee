/*
 * A small dialog that reads and edits the view settings of one DataDisplay: the time range, the
 * per-channel amplitude range and the grid line counts. UpdateZoom copies the display's state into
 * the spin boxes under the updateActive guard. Each ValueChanged handler then writes a user edit
 * back into the display and raises its zoom event. The channel box is 1-based, and 0 means all
 * channels, as does a display that puts all channels in one graph. A user close only hides the
 * form, so one instance lives until ForceClose.
 */
using System;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.Visualization
{
  public partial class ZoomInput : LORREVEXForm
  {
    /// <summary>
    /// The display this dialog reads from and writes to; it is fixed at construction.
    /// </summary>
    readonly DataDisplay dataDisplay;
    /// <summary>
    /// temporary 
    /// </summary>
    bool updateActive;

    public ZoomInput( DataDisplay dataDisplay )
    {
      this.dataDisplay = dataDisplay;
      InitializeComponent();
      // The controls are filled at once so the dialog opens showing the display's current state.
      UpdateZoom();
    }
    /// <summary>
    /// Sets the decimal places and increments for the controls
    /// </summary>
    /// <param name="time"></param>
    /// <param name="amplitude"></param>
    /// <param name="timeInterval"></param>
    /// <param name="amplitudeInterval"></param>
    public void SetDecimalPlaces( int time, int amplitude, int timeInterval, int amplitudeInterval )
    {
      // Both boxes of each pair get the same precision and step. Steps are whole numbers because
      // they arrive as int.
      amplitudeMaximumNumericUpDown.DecimalPlaces = amplitude;
      amplitudeMinimumNumericUpDown.DecimalPlaces = amplitude;
      timeMinimumNumericUpDown.DecimalPlaces = time;
      timeMaximumNumericUpDown.DecimalPlaces = time;
      amplitudeMaximumNumericUpDown.Increment = amplitudeInterval;
      amplitudeMinimumNumericUpDown.Increment = amplitudeInterval;
      timeMinimumNumericUpDown.Increment = timeInterval;
      timeMaximumNumericUpDown.Increment = timeInterval;
    }
    public void UpdateZoom()
    {
      // Set while controls are filled from the display. Every handler checks it, so programmatic
      // assignments, including Value changes forced when Minimum or Maximum move, are neither
      // written back nor raised as zoom events.
      this.updateActive = true;
      try
      {
        // Prepare channel NumericUpDowns

        channelNumericUpDown.Maximum = dataDisplay.Data.GetLength( 0 );
        // The display's 0-based mouse channel is shifted up by one for the 1-based box, after
        // Maximum is set from the row count of Data so that value fits.
        channelNumericUpDown.Value = dataDisplay.MouseDownChannel + 1;

        // set limits to the start and stop numerics
        timeMinimumNumericUpDown.Maximum = (decimal)dataDisplay.TimeScaleMaximum;
        timeMinimumNumericUpDown.Minimum = (decimal)dataDisplay.TimeScaleMinimum;
        timeMaximumNumericUpDown.Maximum = (decimal)dataDisplay.TimeScaleMaximum;
        timeMaximumNumericUpDown.Minimum = (decimal)dataDisplay.TimeScaleMinimum;
        amplitudeMinimumNumericUpDown.Maximum = (decimal)dataDisplay.AmplitudeScaleMaximum;
        amplitudeMinimumNumericUpDown.Minimum = (decimal)dataDisplay.AmplitudeScaleMinimum;
        amplitudeMaximumNumericUpDown.Maximum = (decimal)dataDisplay.AmplitudeScaleMaximum;
        amplitudeMaximumNumericUpDown.Minimum = (decimal)dataDisplay.AmplitudeScaleMinimum;

        // set the current values
        timeMinimumNumericUpDown.Value = (decimal)dataDisplay.TimeViewMinimum;
        // Values are set after the limits because a Value outside Minimum..Maximum throws, which
        // would land in the catch below.
        timeMaximumNumericUpDown.Value = (decimal)dataDisplay.TimeViewMaximum;
        amplitudeMinimumNumericUpDown.Value = (decimal)dataDisplay.AmplitudeViewMinimum[(int)channelNumericUpDown.Value - 1];
        amplitudeMaximumNumericUpDown.Value = (decimal)dataDisplay.AmplitudeViewMaximum[(int)channelNumericUpDown.Value - 1];
        // Grid boxes show the stored count plus one, and the grid handlers subtract one again, so
        // the box minimum of 2 means a stored count of at least 1.
        timeGridLinesNumericUpDown.Value = dataDisplay.VerticalGridLines[(int)channelNumericUpDown.Value - 1] + 1;
        amplitudeGridLinesNumericUpDown.Value = dataDisplay.HoricontalGridLines[(int)channelNumericUpDown.Value - 1] + 1;
        // A logarithmic time axis disables the time grid control and its label.
        timeGridLinesLabel.Enabled = !dataDisplay.LogTime;
        timeGridLinesNumericUpDown.Enabled = !dataDisplay.LogTime;
      }
      catch
      {
        // set a default values (data display has no data)
        channelNumericUpDown.Maximum = 2;
        // Any exception above, such as a display without data, lands here with fixed ranges;
        // channel 0 selects all channels. Assignments made before the failure are kept.
        channelNumericUpDown.Value = 0;
        
        timeMinimumNumericUpDown.Maximum = 100;
        timeMinimumNumericUpDown.Minimum = 0;
        timeMaximumNumericUpDown.Maximum = 100;
        timeMaximumNumericUpDown.Minimum = 0;
        amplitudeMinimumNumericUpDown.Maximum = 10;
        amplitudeMinimumNumericUpDown.Minimum = -10;
        amplitudeMaximumNumericUpDown.Maximum = 10;
        amplitudeMaximumNumericUpDown.Minimum = -10;
        timeMinimumNumericUpDown.Value = 0;
        timeMaximumNumericUpDown.Value = 100;
        amplitudeMinimumNumericUpDown.Value = -10;
        amplitudeMaximumNumericUpDown.Value = 10;
      }
      this.updateActive = false;
    }

    /// <summary>
    /// Closing only hides the window, so the same instance and its state can be shown again.
    /// ForceClose detaches this handler to really close; an exit or shutdown closes it too.
    /// </summary>
    void ZoomInputFormClosing( object sender, FormClosingEventArgs e )
    {
      if ( e.CloseReason != CloseReason.UserClosing ) return;
      e.Cancel = true;
      this.Hide();
    }

    void AmplitudeMinimumNumericUpDownValueChanged( object sender, EventArgs e )
    {
      if ( !updateActive )
      {
        // The value goes to every channel when the channels share one graph or channel 0 is
        // selected, otherwise only to the selected channel's 0-based slot. The display is then
        // repainted and the zoom event raised.
        if ( dataDisplay.AllChannelsInOneGraph || channelNumericUpDown.Value == 0 )
        {
          for ( int i = 0; i < dataDisplay.AmplitudeViewMinimum.GetLength( 0 ); i++ )
          {
            dataDisplay.AmplitudeViewMinimum[i] = (double)amplitudeMinimumNumericUpDown.Value;
          }
        }
        else
        {
          dataDisplay.AmplitudeViewMinimum[(int)channelNumericUpDown.Value - 1] =
              (double)amplitudeMinimumNumericUpDown.Value;
        }
        dataDisplay.Invalidate();
        dataDisplay.RaiseOnZoom( new EventArgs() );
      }
    }
    void AmplitudeMaximumNumericUpDownValueChanged( object sender, EventArgs e )
    {
      if ( !updateActive )
      {
        if ( dataDisplay.AllChannelsInOneGraph || channelNumericUpDown.Value == 0 )
        {
          for ( int i = 0; i < dataDisplay.AmplitudeViewMaximum.GetLength( 0 ); i++ )
          {
            dataDisplay.AmplitudeViewMaximum[i] = (double)amplitudeMaximumNumericUpDown.Value;
          }
        }
        else
        {
          dataDisplay.AmplitudeViewMaximum[(int)channelNumericUpDown.Value - 1] =
              (double)amplitudeMaximumNumericUpDown.Value;
        }
        dataDisplay.Invalidate();
        dataDisplay.RaiseOnZoom( new EventArgs() );
      }
    }
    void TimeMinimumNumericUpDownValueChanged( object sender, EventArgs e )
    {
      if ( !updateActive )
      {
        // The time range is one value for all channels, so no channel rule applies, and this
        // handler calls no Invalidate.
        dataDisplay.TimeViewMinimum = (double)timeMinimumNumericUpDown.Value;
        dataDisplay.RaiseOnZoom( new EventArgs() );
      }
    }

    void TimeMaximumNumericUpDownValueChanged( object sender, EventArgs e )
    {
      if ( !updateActive )
      {
        dataDisplay.TimeViewMaximum = (double)timeMaximumNumericUpDown.Value;
        dataDisplay.RaiseOnZoom( new EventArgs() );
      }
    }
    void TimeGridLinesNumericUpDownValueChanged( object sender, EventArgs e )
    {
      if ( !updateActive )
      {
        if ( dataDisplay.AllChannelsInOneGraph || channelNumericUpDown.Value == 0 )
        {
          // The loop bound is the length of AmplitudeViewMaximum, used here as the channel count
          // for the grid array as well.
          for ( int i = 0; i < dataDisplay.AmplitudeViewMaximum.GetLength( 0 ); i++ )
          {
            // The stored value is the shown count minus one, matching UpdateZoom.
            dataDisplay.VerticalGridLines[i] = (int)timeGridLinesNumericUpDown.Value - 1;
          }
        }
        else
        {
          dataDisplay.VerticalGridLines[(int)channelNumericUpDown.Value - 1] =
              (int)timeGridLinesNumericUpDown.Value - 1;
        }
        dataDisplay.Invalidate();
        dataDisplay.RaiseOnZoom( new EventArgs() );
      }
    }
    void AmplitudeGridLinesNumericUpDownValueChanged( object sender, EventArgs e )
    {
      if ( !updateActive )
      {
        if ( dataDisplay.AllChannelsInOneGraph || channelNumericUpDown.Value == 0 )
        {
          for ( int i = 0; i < dataDisplay.AmplitudeViewMaximum.GetLength( 0 ); i++ )
          {
            dataDisplay.HoricontalGridLines[i] = (int)amplitudeGridLinesNumericUpDown.Value - 1;
          }
        }
        else
        {
          dataDisplay.HoricontalGridLines[(int)channelNumericUpDown.Value - 1] =
              (int)amplitudeGridLinesNumericUpDown.Value - 1;
        }
        dataDisplay.Invalidate();
        dataDisplay.RaiseOnZoom( new EventArgs() );
      }
    }

    public void ForceClose()
    {
      // The handler must be detached first, because a Close called from code is reported as
      // UserClosing, which the handler would cancel and turn into a hide.
      FormClosing -= ZoomInputFormClosing;
      Close();
    }
  }
}
