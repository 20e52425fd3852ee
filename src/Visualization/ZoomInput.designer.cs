using System;
using System.Windows.Forms;
using LORREVEX.Framework.Watchdog;
using LORREVEX.Framework.Visualization;

namespace LORREVEX.Framework.Visualization
{
  partial class ZoomInput
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ZoomInput ) );
      this.amplitudeMinimumLabel = new System.Windows.Forms.Label();
      this.amplitudeMinimumNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.amplitudeMaximumNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.amplitudeMaximumLabel = new System.Windows.Forms.Label();
      this.timeMaximumNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.timeMaximumLabel = new System.Windows.Forms.Label();
      this.timeMinimumNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.timeMinimumLabel = new System.Windows.Forms.Label();
      this.timeGridLinesNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.timeGridLinesLabel = new System.Windows.Forms.Label();
      this.amplitudeGridLinesNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.amplitudeGridLinesLabel = new System.Windows.Forms.Label();
      this.channelLabel = new System.Windows.Forms.Label();
      this.channelNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.channelHintLabel = new System.Windows.Forms.Label();
      ( (System.ComponentModel.ISupportInitialize)( this.amplitudeMinimumNumericUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.amplitudeMaximumNumericUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.timeMaximumNumericUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.timeMinimumNumericUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.timeGridLinesNumericUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.amplitudeGridLinesNumericUpDown ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.channelNumericUpDown ) ).BeginInit();
      this.SuspendLayout();
      // 
      // amplitudeMinimumLabel
      // 
      resources.ApplyResources( this.amplitudeMinimumLabel, "amplitudeMinimumLabel" );
      this.amplitudeMinimumLabel.Name = "amplitudeMinimumLabel";
      // 
      // amplitudeMinimumNumericUpDown
      // 
      this.amplitudeMinimumNumericUpDown.DecimalPlaces = 5;
      resources.ApplyResources( this.amplitudeMinimumNumericUpDown, "amplitudeMinimumNumericUpDown" );
      this.amplitudeMinimumNumericUpDown.Name = "amplitudeMinimumNumericUpDown";
      this.amplitudeMinimumNumericUpDown.ValueChanged += new System.EventHandler( this.AmplitudeMinimumNumericUpDownValueChanged );
      // 
      // amplitudeMaximumNumericUpDown
      // 
      this.amplitudeMaximumNumericUpDown.DecimalPlaces = 5;
      resources.ApplyResources( this.amplitudeMaximumNumericUpDown, "amplitudeMaximumNumericUpDown" );
      this.amplitudeMaximumNumericUpDown.Maximum = new decimal( new int[] {
            100000,
            0,
            0,
            0} );
      this.amplitudeMaximumNumericUpDown.Name = "amplitudeMaximumNumericUpDown";
      this.amplitudeMaximumNumericUpDown.ValueChanged += new System.EventHandler( this.AmplitudeMaximumNumericUpDownValueChanged );
      // 
      // amplitudeMaximumLabel
      // 
      resources.ApplyResources( this.amplitudeMaximumLabel, "amplitudeMaximumLabel" );
      this.amplitudeMaximumLabel.Name = "amplitudeMaximumLabel";
      // 
      // timeMaximumNumericUpDown
      // 
      this.timeMaximumNumericUpDown.DecimalPlaces = 5;
      resources.ApplyResources( this.timeMaximumNumericUpDown, "timeMaximumNumericUpDown" );
      this.timeMaximumNumericUpDown.Maximum = new decimal( new int[] {
            100000000,
            0,
            0,
            0} );
      this.timeMaximumNumericUpDown.Name = "timeMaximumNumericUpDown";
      this.timeMaximumNumericUpDown.ValueChanged += new System.EventHandler( this.TimeMaximumNumericUpDownValueChanged );
      // 
      // timeMaximumLabel
      // 
      resources.ApplyResources( this.timeMaximumLabel, "timeMaximumLabel" );
      this.timeMaximumLabel.Name = "timeMaximumLabel";
      // 
      // timeMinimumNumericUpDown
      // 
      this.timeMinimumNumericUpDown.DecimalPlaces = 5;
      resources.ApplyResources( this.timeMinimumNumericUpDown, "timeMinimumNumericUpDown" );
      this.timeMinimumNumericUpDown.Name = "timeMinimumNumericUpDown";
      this.timeMinimumNumericUpDown.ValueChanged += new System.EventHandler( this.TimeMinimumNumericUpDownValueChanged );
      // 
      // timeMinimumLabel
      // 
      resources.ApplyResources( this.timeMinimumLabel, "timeMinimumLabel" );
      this.timeMinimumLabel.Name = "timeMinimumLabel";
      // 
      // timeGridLinesNumericUpDown
      // 
      resources.ApplyResources( this.timeGridLinesNumericUpDown, "timeGridLinesNumericUpDown" );
      this.timeGridLinesNumericUpDown.Maximum = new decimal( new int[] {
            500,
            0,
            0,
            0} );
      this.timeGridLinesNumericUpDown.Minimum = new decimal( new int[] {
            2,
            0,
            0,
            0} );
      this.timeGridLinesNumericUpDown.Name = "timeGridLinesNumericUpDown";
      this.timeGridLinesNumericUpDown.Value = new decimal( new int[] {
            2,
            0,
            0,
            0} );
      this.timeGridLinesNumericUpDown.ValueChanged += new System.EventHandler( this.TimeGridLinesNumericUpDownValueChanged );
      // 
      // timeGridLinesLabel
      // 
      resources.ApplyResources( this.timeGridLinesLabel, "timeGridLinesLabel" );
      this.timeGridLinesLabel.Name = "timeGridLinesLabel";
      // 
      // amplitudeGridLinesNumericUpDown
      // 
      resources.ApplyResources( this.amplitudeGridLinesNumericUpDown, "amplitudeGridLinesNumericUpDown" );
      this.amplitudeGridLinesNumericUpDown.Maximum = new decimal( new int[] {
            500,
            0,
            0,
            0} );
      this.amplitudeGridLinesNumericUpDown.Minimum = new decimal( new int[] {
            2,
            0,
            0,
            0} );
      this.amplitudeGridLinesNumericUpDown.Name = "amplitudeGridLinesNumericUpDown";
      this.amplitudeGridLinesNumericUpDown.Value = new decimal( new int[] {
            2,
            0,
            0,
            0} );
      this.amplitudeGridLinesNumericUpDown.ValueChanged += new System.EventHandler( this.AmplitudeGridLinesNumericUpDownValueChanged );
      // 
      // amplitudeGridLinesLabel
      // 
      resources.ApplyResources( this.amplitudeGridLinesLabel, "amplitudeGridLinesLabel" );
      this.amplitudeGridLinesLabel.Name = "amplitudeGridLinesLabel";
      // 
      // channelLabel
      // 
      resources.ApplyResources( this.channelLabel, "channelLabel" );
      this.channelLabel.Name = "channelLabel";
      // 
      // channelNumericUpDown
      // 
      resources.ApplyResources( this.channelNumericUpDown, "channelNumericUpDown" );
      this.channelNumericUpDown.Maximum = new decimal( new int[] {
            32,
            0,
            0,
            0} );
      this.channelNumericUpDown.Name = "channelNumericUpDown";
      this.channelNumericUpDown.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
      // 
      // channelHintLabel
      // 
      resources.ApplyResources( this.channelHintLabel, "channelHintLabel" );
      this.channelHintLabel.Name = "channelHintLabel";
      // 
      // ZoomInput
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.channelHintLabel );
      this.Controls.Add( this.channelNumericUpDown );
      this.Controls.Add( this.channelLabel );
      this.Controls.Add( this.amplitudeGridLinesNumericUpDown );
      this.Controls.Add( this.amplitudeGridLinesLabel );
      this.Controls.Add( this.timeGridLinesNumericUpDown );
      this.Controls.Add( this.timeGridLinesLabel );
      this.Controls.Add( this.timeMaximumNumericUpDown );
      this.Controls.Add( this.timeMaximumLabel );
      this.Controls.Add( this.timeMinimumNumericUpDown );
      this.Controls.Add( this.timeMinimumLabel );
      this.Controls.Add( this.amplitudeMaximumNumericUpDown );
      this.Controls.Add( this.amplitudeMaximumLabel );
      this.Controls.Add( this.amplitudeMinimumNumericUpDown );
      this.Controls.Add( this.amplitudeMinimumLabel );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ZoomInput";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ZoomInputFormClosing );
      ( (System.ComponentModel.ISupportInitialize)( this.amplitudeMinimumNumericUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.amplitudeMaximumNumericUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.timeMaximumNumericUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.timeMinimumNumericUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.timeGridLinesNumericUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.amplitudeGridLinesNumericUpDown ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.channelNumericUpDown ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label amplitudeMinimumLabel;
    private System.Windows.Forms.NumericUpDown amplitudeMinimumNumericUpDown;
    private System.Windows.Forms.NumericUpDown amplitudeMaximumNumericUpDown;
    private System.Windows.Forms.Label amplitudeMaximumLabel;
    private System.Windows.Forms.NumericUpDown timeMaximumNumericUpDown;
    private System.Windows.Forms.Label timeMaximumLabel;
    private System.Windows.Forms.NumericUpDown timeMinimumNumericUpDown;
    private System.Windows.Forms.Label timeMinimumLabel;
    private System.Windows.Forms.NumericUpDown timeGridLinesNumericUpDown;
    private System.Windows.Forms.Label timeGridLinesLabel;
    private System.Windows.Forms.NumericUpDown amplitudeGridLinesNumericUpDown;
    private System.Windows.Forms.Label amplitudeGridLinesLabel;
    private System.Windows.Forms.Label channelLabel;
    private System.Windows.Forms.NumericUpDown channelNumericUpDown;
    private System.Windows.Forms.Label channelHintLabel;
  }
}
