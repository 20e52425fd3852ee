using System;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.Visualization
{
  /// <summary>
  /// The cursor input form is a view to the Data Display. It enables setting the cursor and channel position
  /// visually.
  /// </summary>
  public partial class CursorInput : LORREVEXForm
  {
    #region Variables

    /// <summary>
    /// The data display this form belongs to.
    /// </summary>
    private readonly DataDisplay dataDisplay;

    /// <summary>
    /// A value indicating whether the controls are currently being updated.
    /// </summary>
    private bool updateActive;
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CursorInput"/> class.
    /// </summary>
    /// <param name="dataDisplay">The data display.</param>
    public CursorInput(DataDisplay dataDisplay)
    {
      updateActive     = false;
      this.dataDisplay = dataDisplay;
      InitializeComponent();
      // The form shows the current cursors right from construction.
      UpdateCursor();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Invoked when the form closes. It is not closed but hidden instead.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">Additionanl form closing event data (not needed).</param>
    private void Cursor_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The form is hidden instead of closed, so the instance keeps its values for the next Show.
      // Only ForceClose, an exit or a shutdown really closes it.
      if (e.CloseReason != CloseReason.UserClosing) return;
      e.Cancel = true;
      Hide();
    }

    /// <summary>
    /// Force the form to close.
    /// </summary>
    /// <remarks>
    /// We need a force closed method, because hosting applications
    /// need a chance to really close the form.
    /// </remarks>
    public void ForceClose()
    {
      // Without this handler the close is no longer cancelled.
      FormClosing -= Cursor_FormClosing;
      Close();
    }

    /// <summary>
    /// Invoked whenever the cursor 1 numeric UpDown value changes.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void Index1NumericUpDownValueChanged(object sender, EventArgs e)
    {
      if (!updateActive)
      {
        // updateActive keeps values written by UpdateCursor from being sent back to the data
        // display.
        dataDisplay.Cursor1 = (int) index1NumericUpDown.Value;
      }
    }

    /// <summary>
    /// Invoked whenever the cursor 2 numeric UpDown value changes.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void Index2NumericUpDownValueChanged(object sender, EventArgs e)
    {
      if (!updateActive)
      {
        dataDisplay.Cursor2 = (int) index2NumericUpDown.Value;
      }
    }

    /// <summary>
    /// Updates the position of the virtual cursor (called when the cursor instance
    /// is shown.
    /// </summary>
    public void UpdateCursor()
    {
      // The flag blocks the ValueChanged handlers while the controls are set here, and it also
      // makes a nested UpdateCursor call return at once.
      if (!updateActive)
      {
        updateActive = true;
        // Data is laid out as [channel, sample].
        int channels = dataDisplay.Data.GetLength(0);
        int samples  = dataDisplay.Data.GetLength(1);
        // With no samples, nothing is updated and every field keeps its previous text.
        if (samples > 0)
        {

          // Maximum is set before Value because NumericUpDown throws when Value lies outside
          // Minimum..Maximum.
          index1NumericUpDown.Maximum = samples-1;
          index2NumericUpDown.Maximum = samples-1;
          channelCursor1NumericUpDown.Maximum = channels;
                     
          index1NumericUpDown.Value = dataDisplay.Cursor1;
          index2NumericUpDown.Value = dataDisplay.Cursor2;
          // The channel up-downs are 1-based, while the cursor channels are 0-based.
          channelCursor1NumericUpDown.Value = dataDisplay.Cursor1Channel + 1;
          channelCursor2NumericUpDown.Value = dataDisplay.Cursor2Channel + 1;

          // The time is the scale span times cursor over sample count. For example, a span of 10,
          // cursor 250 and 1000 samples give 2.5.
          double time1 = 
            (dataDisplay.TimeScaleMaximum - dataDisplay.TimeScaleMinimum) * dataDisplay.Cursor1 /
            samples;
          time1TextBox.Text = time1.ToString("0.00000");

          double time2 = 
            (dataDisplay.TimeScaleMaximum - dataDisplay.TimeScaleMinimum) * dataDisplay.Cursor2 /
            samples;
          time2TextBox.Text = time2.ToString("0.00000");

          double scaling, shifting;
          PreCalculateAmplitude(dataDisplay.Cursor1Channel, out scaling, out shifting);

          double value1;
          // On a log axis the sample's log10 is scaled, not the raw value.
          if (dataDisplay.LogAmplitude)
          {
            value1            = Math.Log10(dataDisplay.Data[dataDisplay.Cursor1Channel, dataDisplay.Cursor1]) * scaling + shifting;
            value1TextBox.Text = value1.ToString("0.000000");
          }
          else
          {
            value1             = dataDisplay.Data[dataDisplay.Cursor1Channel, dataDisplay.Cursor1] * scaling + shifting;
            value1TextBox.Text = value1.ToString("0.000000");
          }

          PreCalculateAmplitude(dataDisplay.Cursor2Channel, out scaling, out shifting);
          double value2;
          if (dataDisplay.LogAmplitude)
          {
            value2             = Math.Log10(dataDisplay.Data[dataDisplay.Cursor2Channel, dataDisplay.Cursor2]) * scaling + shifting;
            value2TextBox.Text = value2.ToString("0.000000");
          }
          else
          {
            value2             = dataDisplay.Data[dataDisplay.Cursor2Channel, dataDisplay.Cursor2] * scaling + shifting;
            value2TextBox.Text = value2.ToString("0.000000");
          }

          timeUnitLabel.Text  = dataDisplay.TimeUnit;
          valueUnitLabel.Text = dataDisplay.AmplitudeUnit;
          // Both differences are cursor 2 minus cursor 1.
          timeDeltaTextBox.Text = (time2 - time1).ToString("0.00000");
          valueDeltaTextBox.Text = (value2 - value1).ToString("0.000000");
        }
        updateActive = false;
      }
    }

    /// <summary>
    /// Calculates the scalings for a channel out of the set minimum and maximum values.
    /// </summary>
    /// <param name="channelIndex">Index of the channel.</param>
    /// <param name="scaling">The scaling.</param>
    /// <param name="shifting">The shifting.</param>
    private void PreCalculateAmplitude(int channelIndex,
      out double scaling, out double shifting)
    {
      double range =
        dataDisplay.AmplitudeMaximum -
        dataDisplay.AmplitudeMinimum;
      double scaleRange =
        dataDisplay.AmplitudeScaleMaximum -
        dataDisplay.AmplitudeScaleMinimum;

      // Amplitude 0..10 shown on a 0..100 scale gives scaleTotal 10. If both spans are zero, the
      // result is NaN rather than an exception.
      double scaleTotal = scaleRange / range;

      if (dataDisplay.LogAmplitude)
      {
        scaling  = scaleTotal;
        // On a log axis the channel factor is added as its log10 instead of being multiplied in.
        shifting = Math.Log10(dataDisplay.ScaleFactor[channelIndex]) +
          (dataDisplay.AmplitudeScaleMinimum -
          dataDisplay.AmplitudeMinimum * scaleTotal);
      }
      else
      {
        // With scaleTotal 10, factor 2 and both minimums 0, scaling is 20 and shifting is 0.
        scaling  = dataDisplay.ScaleFactor[channelIndex] * scaleTotal;
        shifting = dataDisplay.AmplitudeScaleMinimum -
          dataDisplay.AmplitudeMinimum * scaleTotal;
      }
    }

    /// <summary>
    /// Invoked when the maximum/minimum button is clicked.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void MinMax1ButtonClick(object sender, EventArgs e)
    {
      SetMinMax();
    }

    /// <summary>
    /// Sets the minimum and maximum for channel 1.
    /// </summary>
    private void SetMinMax()
    {
      int channels = dataDisplay.Data.GetLength(0);
      int samples  = dataDisplay.Data.GetLength(1);

      // updateActive is false here, so this also sets Cursor2Channel through its ValueChanged
      // handler.
      channelCursor2NumericUpDown.Value = channelCursor1NumericUpDown.Value;

      // The channel check keeps the scan inside Data.
      if (samples > 0 && dataDisplay.Cursor1Channel < channels)
      {
        double maxValue = double.MinValue;
        double minValue = double.MaxValue;
        int minPos      = 0;
        int maxPos      = 0;
        for (int i = 0; i < samples; i++)
        {
          double value = dataDisplay.Data[dataDisplay.Cursor1Channel, i];
          // Strict comparisons keep the first position on ties. If every sample is NaN, both
          // positions stay 0.
          if (value < minValue)
          {
            minValue = value;
            minPos   = i;
          }
          if (value > maxValue)
          {
            maxValue = value;
            maxPos   = i;
          }
        }
        // Cursor 1 goes to the minimum and cursor 2 to the maximum of channel 1.
        dataDisplay.Cursor1 = minPos;
        dataDisplay.Cursor2 = maxPos;
      }
    }

    /// <summary>
    /// Invoked whenever the cursor 1 numeric UpDown value changes.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ChannelNumericUpDownValueChanged(object sender, EventArgs e)
    {
      if (!updateActive)
      {
        // The up-down is 1-based, so 1 is subtracted to get the 0-based channel.
        dataDisplay.Cursor1Channel = (int) channelCursor1NumericUpDown.Value - 1;
      }
    }

    /// <summary>
    /// Invoked whenever the cursor 2 numeric UpDown value changes.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void ChannelCursor2NumericUpDownValueChanged(object sender, EventArgs e)
    {
      if (!updateActive)
      {
        dataDisplay.Cursor2Channel = (int)channelCursor2NumericUpDown.Value -1;
      }
    }
    #endregion
  }
}
