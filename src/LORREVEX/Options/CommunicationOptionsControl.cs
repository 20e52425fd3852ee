/*
 * Options page with labeled inputs for remote host, port, end-of-message text, alive-check
 * interval, timeout and machine. Each input's Tag pairs the control property to use (Text or
 * Value) with an option path. Port is limited to 0–65535, interval to 5–120 s and timeout to
 * 100–3000 ms, and the interval and timeout start at their minimums.
 */
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Options
{
    /// <summary>
    ///  Control for editing communication options.
    /// </summary>
    public class CommunicationOptionsControl : OptionsControl
    {
        private Label remoteHostLabel;
        private TextBox remoteHostTextBox;
        private Label remotePortLabel;
        private NumericUpDown remotePortNumericUpDown;
        private Label endOfMessageLabel;
        private TextBox endOfMessageTextBox;
        private NumericUpDown aliveCheckIntervalNumericUpDown;
        private Label aliveCheckIntervalLabel;
        private NumericUpDown timeoutNumericUpDown;
        private Label timeoutLabel;
        private Label machineLabel;
        private TextBox machineTextBox;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base class releases the control itself.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.remoteHostLabel = new System.Windows.Forms.Label();
            this.remoteHostTextBox = new System.Windows.Forms.TextBox();
            this.remotePortLabel = new System.Windows.Forms.Label();
            this.remotePortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endOfMessageLabel = new System.Windows.Forms.Label();
            this.endOfMessageTextBox = new System.Windows.Forms.TextBox();
            this.aliveCheckIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.aliveCheckIntervalLabel = new System.Windows.Forms.Label();
            this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.machineLabel = new System.Windows.Forms.Label();
            this.machineTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.remotePortNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliveCheckIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // remoteHostLabel
            // 
            this.remoteHostLabel.AutoSize = true;
            this.remoteHostLabel.Location = new System.Drawing.Point(9, 17);
            this.remoteHostLabel.Name = "remoteHostLabel";
            this.remoteHostLabel.Size = new System.Drawing.Size(67, 13);
            this.remoteHostLabel.TabIndex = 152;
            this.remoteHostLabel.Text = "Remote host";
            // 
            // remoteHostTextBox
            // 
            this.remoteHostTextBox.Location = new System.Drawing.Point(125, 14);
            this.remoteHostTextBox.Name = "remoteHostTextBox";
            this.remoteHostTextBox.Size = new System.Drawing.Size(147, 20);
            this.remoteHostTextBox.TabIndex = 153;
            this.remoteHostTextBox.Tag = "Text:CommunicationOptions.RemoteHost";
            // 
            // remotePortLabel
            // 
            this.remotePortLabel.AutoSize = true;
            this.remotePortLabel.Location = new System.Drawing.Point(9, 42);
            this.remotePortLabel.Name = "remotePortLabel";
            this.remotePortLabel.Size = new System.Drawing.Size(65, 13);
            this.remotePortLabel.TabIndex = 154;
            this.remotePortLabel.Text = "Remote port";
            // 
            // remotePortNumericUpDown
            // 
            this.remotePortNumericUpDown.Location = new System.Drawing.Point(125, 40);
            this.remotePortNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.remotePortNumericUpDown.Name = "remotePortNumericUpDown";
            this.remotePortNumericUpDown.Size = new System.Drawing.Size(147, 20);
            this.remotePortNumericUpDown.TabIndex = 155;
            this.remotePortNumericUpDown.Tag = "Value:CommunicationOptions.RemotePort";
            // 
            // endOfMessageLabel
            // 
            this.endOfMessageLabel.AutoSize = true;
            this.endOfMessageLabel.Location = new System.Drawing.Point(7, 69);
            this.endOfMessageLabel.Name = "endOfMessageLabel";
            this.endOfMessageLabel.Size = new System.Drawing.Size(83, 13);
            this.endOfMessageLabel.TabIndex = 156;
            this.endOfMessageLabel.Text = "End of message";
            // 
            // endOfMessageTextBox
            // 
            this.endOfMessageTextBox.Location = new System.Drawing.Point(125, 66);
            this.endOfMessageTextBox.Name = "endOfMessageTextBox";
            this.endOfMessageTextBox.Size = new System.Drawing.Size(147, 20);
            this.endOfMessageTextBox.TabIndex = 157;
            this.endOfMessageTextBox.Tag = "Text:CommunicationOptions.EndOfMessage";
            // 
            // aliveCheckIntervalNumericUpDown
            // 
            this.aliveCheckIntervalNumericUpDown.Location = new System.Drawing.Point(125, 92);
            this.aliveCheckIntervalNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.aliveCheckIntervalNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.aliveCheckIntervalNumericUpDown.Name = "aliveCheckIntervalNumericUpDown";
            this.aliveCheckIntervalNumericUpDown.Size = new System.Drawing.Size(147, 20);
            this.aliveCheckIntervalNumericUpDown.TabIndex = 159;
            this.aliveCheckIntervalNumericUpDown.Tag = "Value:CommunicationOptions.AliveCheckInterval";
            this.aliveCheckIntervalNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // aliveCheckIntervalLabel
            // 
            this.aliveCheckIntervalLabel.AutoSize = true;
            this.aliveCheckIntervalLabel.Location = new System.Drawing.Point(9, 94);
            this.aliveCheckIntervalLabel.Name = "aliveCheckIntervalLabel";
            this.aliveCheckIntervalLabel.Size = new System.Drawing.Size(108, 13);
            this.aliveCheckIntervalLabel.TabIndex = 158;
            this.aliveCheckIntervalLabel.Text = "Alive check interval [s]";
            // 
            // timeoutNumericUpDown
            // 
            this.timeoutNumericUpDown.Location = new System.Drawing.Point(125, 118);
            this.timeoutNumericUpDown.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            this.timeoutNumericUpDown.Size = new System.Drawing.Size(147, 20);
            this.timeoutNumericUpDown.TabIndex = 161;
            this.timeoutNumericUpDown.Tag = "Value:CommunicationOptions.Timeout";
            this.timeoutNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(9, 120);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(67, 13);
            this.timeoutLabel.TabIndex = 160;
            this.timeoutLabel.Text = "Timeout [ms]";
            // 
            // machineLabel
            // 
            this.machineLabel.AutoSize = true;
            this.machineLabel.Location = new System.Drawing.Point(9, 151);
            this.machineLabel.Name = "machineLabel";
            this.machineLabel.Size = new System.Drawing.Size(48, 13);
            this.machineLabel.TabIndex = 162;
            this.machineLabel.Text = "Machine";
            // 
            // machineTextBox
            // 
            this.machineTextBox.Location = new System.Drawing.Point(125, 144);
            this.machineTextBox.Name = "machineTextBox";
            this.machineTextBox.Size = new System.Drawing.Size(147, 20);
            this.machineTextBox.TabIndex = 163;
            this.machineTextBox.Tag = "Text:CommunicationOptions.Machine";
            // 
            // CommunicationOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.machineLabel);
            this.Controls.Add(this.machineTextBox);
            this.Controls.Add(this.timeoutNumericUpDown);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.aliveCheckIntervalNumericUpDown);
            this.Controls.Add(this.aliveCheckIntervalLabel);
            this.Controls.Add(this.endOfMessageLabel);
            this.Controls.Add(this.endOfMessageTextBox);
            this.Controls.Add(this.remotePortNumericUpDown);
            this.Controls.Add(this.remotePortLabel);
            this.Controls.Add(this.remoteHostLabel);
            this.Controls.Add(this.remoteHostTextBox);
            this.Name = "CommunicationOptionsControl";
            this.Size = new System.Drawing.Size(285, 175);
            this.Title = "Communication";
            ((System.ComponentModel.ISupportInitialize)(this.remotePortNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliveCheckIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// All child controls are created and placed only by InitializeComponent.
        /// </summary>
        public CommunicationOptionsControl()
        {
            InitializeComponent();
        }
    }
}
