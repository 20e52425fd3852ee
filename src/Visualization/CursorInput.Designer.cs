namespace LORREVEX.Framework.Visualization
{
  partial class CursorInput
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CursorInput));
      this.index1NumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.indexLabel = new System.Windows.Forms.Label();
      this.timeLabel = new System.Windows.Forms.Label();
      this.index2NumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.valueLabel = new System.Windows.Forms.Label();
      this.time1TextBox = new System.Windows.Forms.TextBox();
      this.time2TextBox = new System.Windows.Forms.TextBox();
      this.timeUnitLabel = new System.Windows.Forms.Label();
      this.valueUnitLabel = new System.Windows.Forms.Label();
      this.value2TextBox = new System.Windows.Forms.TextBox();
      this.value1TextBox = new System.Windows.Forms.TextBox();
      this.valueDeltaTextBox = new System.Windows.Forms.TextBox();
      this.timeDeltaTextBox = new System.Windows.Forms.TextBox();
      this.differenceLabel = new System.Windows.Forms.Label();
      this.hintLabel = new System.Windows.Forms.Label();
      this.minMax1Button = new System.Windows.Forms.Button();
      this.channelCursor1NumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.channelLabel = new System.Windows.Forms.Label();
      this.channelCursor2NumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.index1NumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.index2NumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.channelCursor1NumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.channelCursor2NumericUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // index1NumericUpDown
      // 
      resources.ApplyResources(this.index1NumericUpDown, "index1NumericUpDown");
      this.index1NumericUpDown.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
      this.index1NumericUpDown.Name = "index1NumericUpDown";
      this.index1NumericUpDown.ValueChanged += new System.EventHandler(this.Index1NumericUpDownValueChanged);
      // 
      // indexLabel
      // 
      resources.ApplyResources(this.indexLabel, "indexLabel");
      this.indexLabel.Name = "indexLabel";
      // 
      // timeLabel
      // 
      resources.ApplyResources(this.timeLabel, "timeLabel");
      this.timeLabel.Name = "timeLabel";
      // 
      // index2NumericUpDown
      // 
      resources.ApplyResources(this.index2NumericUpDown, "index2NumericUpDown");
      this.index2NumericUpDown.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
      this.index2NumericUpDown.Name = "index2NumericUpDown";
      this.index2NumericUpDown.ValueChanged += new System.EventHandler(this.Index2NumericUpDownValueChanged);
      // 
      // valueLabel
      // 
      resources.ApplyResources(this.valueLabel, "valueLabel");
      this.valueLabel.Name = "valueLabel";
      // 
      // time1TextBox
      // 
      this.time1TextBox.BackColor = System.Drawing.SystemColors.Info;
      resources.ApplyResources(this.time1TextBox, "time1TextBox");
      this.time1TextBox.Name = "time1TextBox";
      this.time1TextBox.ReadOnly = true;
      // 
      // time2TextBox
      // 
      this.time2TextBox.BackColor = System.Drawing.SystemColors.Info;
      resources.ApplyResources(this.time2TextBox, "time2TextBox");
      this.time2TextBox.Name = "time2TextBox";
      this.time2TextBox.ReadOnly = true;
      // 
      // timeUnitLabel
      // 
      resources.ApplyResources(this.timeUnitLabel, "timeUnitLabel");
      this.timeUnitLabel.Name = "timeUnitLabel";
      // 
      // valueUnitLabel
      // 
      resources.ApplyResources(this.valueUnitLabel, "valueUnitLabel");
      this.valueUnitLabel.Name = "valueUnitLabel";
      // 
      // value2TextBox
      // 
      this.value2TextBox.BackColor = System.Drawing.SystemColors.Info;
      resources.ApplyResources(this.value2TextBox, "value2TextBox");
      this.value2TextBox.Name = "value2TextBox";
      this.value2TextBox.ReadOnly = true;
      // 
      // value1TextBox
      // 
      this.value1TextBox.BackColor = System.Drawing.SystemColors.Info;
      resources.ApplyResources(this.value1TextBox, "value1TextBox");
      this.value1TextBox.Name = "value1TextBox";
      this.value1TextBox.ReadOnly = true;
      // 
      // valueDeltaTextBox
      // 
      this.valueDeltaTextBox.BackColor = System.Drawing.SystemColors.Info;
      resources.ApplyResources(this.valueDeltaTextBox, "valueDeltaTextBox");
      this.valueDeltaTextBox.Name = "valueDeltaTextBox";
      this.valueDeltaTextBox.ReadOnly = true;
      // 
      // timeDeltaTextBox
      // 
      this.timeDeltaTextBox.BackColor = System.Drawing.SystemColors.Info;
      resources.ApplyResources(this.timeDeltaTextBox, "timeDeltaTextBox");
      this.timeDeltaTextBox.Name = "timeDeltaTextBox";
      this.timeDeltaTextBox.ReadOnly = true;
      // 
      // differenceLabel
      // 
      resources.ApplyResources(this.differenceLabel, "differenceLabel");
      this.differenceLabel.Name = "differenceLabel";
      // 
      // hintLabel
      // 
      resources.ApplyResources(this.hintLabel, "hintLabel");
      this.hintLabel.Name = "hintLabel";
      // 
      // minMax1Button
      // 
      resources.ApplyResources(this.minMax1Button, "minMax1Button");
      this.minMax1Button.Name = "minMax1Button";
      this.minMax1Button.UseVisualStyleBackColor = true;
      this.minMax1Button.Click += new System.EventHandler(this.MinMax1ButtonClick);
      // 
      // channelCursor1NumericUpDown
      // 
      resources.ApplyResources(this.channelCursor1NumericUpDown, "channelCursor1NumericUpDown");
      this.channelCursor1NumericUpDown.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
      this.channelCursor1NumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.channelCursor1NumericUpDown.Name = "channelCursor1NumericUpDown";
      this.channelCursor1NumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.channelCursor1NumericUpDown.ValueChanged += new System.EventHandler(this.ChannelNumericUpDownValueChanged);
      // 
      // channelLabel
      // 
      resources.ApplyResources(this.channelLabel, "channelLabel");
      this.channelLabel.Name = "channelLabel";
      // 
      // channelCursor2NumericUpDown
      // 
      resources.ApplyResources(this.channelCursor2NumericUpDown, "channelCursor2NumericUpDown");
      this.channelCursor2NumericUpDown.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
      this.channelCursor2NumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.channelCursor2NumericUpDown.Name = "channelCursor2NumericUpDown";
      this.channelCursor2NumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.channelCursor2NumericUpDown.ValueChanged += new System.EventHandler(this.ChannelCursor2NumericUpDownValueChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // CursorInput
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.channelCursor2NumericUpDown);
      this.Controls.Add(this.channelCursor1NumericUpDown);
      this.Controls.Add(this.channelLabel);
      this.Controls.Add(this.minMax1Button);
      this.Controls.Add(this.hintLabel);
      this.Controls.Add(this.differenceLabel);
      this.Controls.Add(this.valueDeltaTextBox);
      this.Controls.Add(this.timeDeltaTextBox);
      this.Controls.Add(this.valueUnitLabel);
      this.Controls.Add(this.value2TextBox);
      this.Controls.Add(this.value1TextBox);
      this.Controls.Add(this.timeUnitLabel);
      this.Controls.Add(this.time2TextBox);
      this.Controls.Add(this.time1TextBox);
      this.Controls.Add(this.valueLabel);
      this.Controls.Add(this.index2NumericUpDown);
      this.Controls.Add(this.timeLabel);
      this.Controls.Add(this.index1NumericUpDown);
      this.Controls.Add(this.indexLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "CursorInput";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Cursor_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.index1NumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.index2NumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.channelCursor1NumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.channelCursor2NumericUpDown)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.NumericUpDown index1NumericUpDown;
    private System.Windows.Forms.Label indexLabel;
    private System.Windows.Forms.Label timeLabel;
    private System.Windows.Forms.NumericUpDown index2NumericUpDown;
    private System.Windows.Forms.Label valueLabel;
    private System.Windows.Forms.TextBox time1TextBox;
    private System.Windows.Forms.TextBox time2TextBox;
    private System.Windows.Forms.Label timeUnitLabel;
    private System.Windows.Forms.Label valueUnitLabel;
    private System.Windows.Forms.TextBox value2TextBox;
    private System.Windows.Forms.TextBox value1TextBox;
    private System.Windows.Forms.TextBox valueDeltaTextBox;
    private System.Windows.Forms.TextBox timeDeltaTextBox;
    private System.Windows.Forms.Label differenceLabel;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.Button minMax1Button;
    private System.Windows.Forms.NumericUpDown channelCursor1NumericUpDown;
    private System.Windows.Forms.Label channelLabel;
    private System.Windows.Forms.NumericUpDown channelCursor2NumericUpDown;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
  }
}
