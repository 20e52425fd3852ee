/*
 * A tool window that shows and edits the view range and grid-line counts of an XyDataDisplay.
 * UpdateZoom copies the display's scale limits and current view into the spin boxes, and each spin
 * box change writes its value back to the display and raises its zoom event. The updateActive flag
 * stops those write-backs while UpdateZoom fills the controls. A user's close only hides the form;
 * ForceClose detaches that handler so Close really closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.Visualization
{
    public class XyZoomInput : LORREVEXForm
	{
        private Label yMinimumLabel;
        private NumericUpDown yMinimumNumericUpDown;
        private NumericUpDown yMaximumNumericUpDown;
        private Label yMaximumLabel;
        private NumericUpDown xMaximumNumericUpDown;
        private Label xMaximumLabel;
        private NumericUpDown xMinimumNumericUpDown;
        private Label xMinimumLabel;
        private NumericUpDown xGridLinesNumericUpDown;
        private Label xGridLinesLabel;
        private NumericUpDown yGridLinesNumericUpDown;
		private Label yGridLinesLabel;
		
		private readonly XyDataDisplay		dataDisplay;
		/// <summary>
		/// True only while UpdateZoom is copying values in; the ValueChanged handlers return early
		/// so the display is not written back to itself.
		/// </summary>
		private bool						updateActive;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//  Required designer variable.
		private System.ComponentModel.IContainer components = null;

		public XyZoomInput(XyDataDisplay dataDisplay)
		{
			this.dataDisplay = dataDisplay;
			this.InitializeComponent();

			// Runs after InitializeComponent because it needs the controls, and it replaces the
			// designer's limits with the display's scale.
			UpdateZoom();
		}

		public void UpdateZoom()
		{
			// Set before the limits change, because changing Minimum or Maximum can clamp Value
			// and raise ValueChanged.
			updateActive = true;

			// Both boxes of an axis get the same full scale range, so the controls do not keep the
			// view minimum below the view maximum.
			this.xMinimumNumericUpDown.Maximum	= (decimal)dataDisplay.XScaleMaximum;
			this.xMinimumNumericUpDown.Minimum	= (decimal)dataDisplay.XScaleMinimum;
			this.xMaximumNumericUpDown.Maximum	= (decimal)dataDisplay.XScaleMaximum;
			this.xMaximumNumericUpDown.Minimum	= (decimal)dataDisplay.XScaleMinimum;
			this.yMinimumNumericUpDown.Maximum	= (decimal)dataDisplay.YScaleMaximum;
			this.yMinimumNumericUpDown.Minimum	= (decimal)dataDisplay.YScaleMinimum;
			this.yMaximumNumericUpDown.Maximum	= (decimal)dataDisplay.YScaleMaximum;
			this.yMaximumNumericUpDown.Minimum	= (decimal)dataDisplay.YScaleMinimum;

			// Each view value must lie within the scale range just set, or NumericUpDown throws
			// ArgumentOutOfRangeException; a NaN or infinite double also fails the decimal cast.
			xMinimumNumericUpDown.Value	= (decimal)dataDisplay.XViewMinimum;
			xMaximumNumericUpDown.Value	= (decimal)dataDisplay.XViewMaximum;
			yMinimumNumericUpDown.Value	= (decimal)dataDisplay.YViewMinimum;
			yMaximumNumericUpDown.Value	= (decimal)dataDisplay.YViewMaximum;
			// The grid-line boxes keep their designer range of 1 to 500, so a display count
			// outside it throws.
			xGridLinesNumericUpDown.Value	= dataDisplay.XGridLines;
			yGridLinesNumericUpDown.Value	= dataDisplay.YGridLines;

			updateActive = false;
		}
		private void ZoomInput_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling and hiding keeps the form and its controls alive for reuse. Only the
			// user's close is turned into a hide; an exit or shutdown closes it.
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel	= true;
			this.Hide();
		}

		private void YMinimumNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Each edit changes one bound only and raises the zoom event at once; nothing here
			// checks that the minimum stays below the maximum.
			if (updateActive) return;
			dataDisplay.YViewMinimum	= (double)yMinimumNumericUpDown.Value;
			dataDisplay.RaiseOnZoom(new System.EventArgs());
		}

		private void YMaximumNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (updateActive) return;
			dataDisplay.YViewMaximum	= (double)yMaximumNumericUpDown.Value;
			dataDisplay.RaiseOnZoom(new System.EventArgs());
		}

		private void XMinimumNumericUpDown_ValueChanged(object sender, System.EventArgs e)

		{
			if (updateActive) return;
			dataDisplay.XViewMinimum	= (double)xMinimumNumericUpDown.Value;
			dataDisplay.RaiseOnZoom(new System.EventArgs());
		}

		private void XMaximumNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (updateActive) return;
			dataDisplay.XViewMaximum	= (double)xMaximumNumericUpDown.Value;
			dataDisplay.RaiseOnZoom(new System.EventArgs());
		}
		private void XGridLinesNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (updateActive) return;
			dataDisplay.XGridLines	= (int)xGridLinesNumericUpDown.Value;
			dataDisplay.RaiseOnZoom(new System.EventArgs());
		}


		private void YGridLinesNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (updateActive) return;
			dataDisplay.YGridLines	= (int)yGridLinesNumericUpDown.Value;
			dataDisplay.RaiseOnZoom(new System.EventArgs());
		}

		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XyZoomInput));
            this.yMinimumLabel = new System.Windows.Forms.Label();
            this.yMinimumNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.yMaximumNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.yMaximumLabel = new System.Windows.Forms.Label();
            this.xMaximumNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.xMaximumLabel = new System.Windows.Forms.Label();
            this.xMinimumNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.xMinimumLabel = new System.Windows.Forms.Label();
            this.xGridLinesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.xGridLinesLabel = new System.Windows.Forms.Label();
            this.yGridLinesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.yGridLinesLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.yMinimumNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yMaximumNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xMaximumNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xMinimumNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xGridLinesNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yGridLinesNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // yMinimumLabel
            // 
            this.yMinimumLabel.AccessibleDescription = null;
            this.yMinimumLabel.AccessibleName = null;
			resources.ApplyResources(this.yMinimumLabel, "yMinimumLabel");
            this.yMinimumLabel.Font = null;
            this.yMinimumLabel.Name = "yMinimumLabel";
            // 
            // yMinimumNumericUpDown
            // 
            this.yMinimumNumericUpDown.AccessibleDescription = null;
            this.yMinimumNumericUpDown.AccessibleName = null;
			resources.ApplyResources(this.yMinimumNumericUpDown, "yMinimumNumericUpDown");
            this.yMinimumNumericUpDown.DecimalPlaces = 5;
            this.yMinimumNumericUpDown.Font = null;
            this.yMinimumNumericUpDown.Name = "yMinimumNumericUpDown";
            this.yMinimumNumericUpDown.ValueChanged += new System.EventHandler(this.YMinimumNumericUpDown_ValueChanged);
            // 
            // yMaximumNumericUpDown
            // 
            this.yMaximumNumericUpDown.AccessibleDescription = null;
            this.yMaximumNumericUpDown.AccessibleName = null;
			resources.ApplyResources(this.yMaximumNumericUpDown, "yMaximumNumericUpDown");
            this.yMaximumNumericUpDown.DecimalPlaces = 5;
            this.yMaximumNumericUpDown.Font = null;
            this.yMaximumNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.yMaximumNumericUpDown.Name = "yMaximumNumericUpDown";
            this.yMaximumNumericUpDown.ValueChanged += new System.EventHandler(this.YMaximumNumericUpDown_ValueChanged);
            // 
            // yMaximumLabel
            // 
            this.yMaximumLabel.AccessibleDescription = null;
            this.yMaximumLabel.AccessibleName = null;
			resources.ApplyResources(this.yMaximumLabel, "yMaximumLabel");
            this.yMaximumLabel.Font = null;
            this.yMaximumLabel.Name = "yMaximumLabel";
            // 
            // xMaximumNumericUpDown
            // 
            this.xMaximumNumericUpDown.AccessibleDescription = null;
            this.xMaximumNumericUpDown.AccessibleName = null;
			resources.ApplyResources(this.xMaximumNumericUpDown, "xMaximumNumericUpDown");
            this.xMaximumNumericUpDown.DecimalPlaces = 5;
            this.xMaximumNumericUpDown.Font = null;
            this.xMaximumNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.xMaximumNumericUpDown.Name = "xMaximumNumericUpDown";
            this.xMaximumNumericUpDown.ValueChanged += new System.EventHandler(this.XMaximumNumericUpDown_ValueChanged);
            // 
            // xMaximumLabel
            // 
            this.xMaximumLabel.AccessibleDescription = null;
            this.xMaximumLabel.AccessibleName = null;
			resources.ApplyResources(this.xMaximumLabel, "xMaximumLabel");
            this.xMaximumLabel.Font = null;
            this.xMaximumLabel.Name = "xMaximumLabel";
            // 
            // xMinimumNumericUpDown
            // 
            this.xMinimumNumericUpDown.AccessibleDescription = null;
            this.xMinimumNumericUpDown.AccessibleName = null;
			resources.ApplyResources(this.xMinimumNumericUpDown, "xMinimumNumericUpDown");
            this.xMinimumNumericUpDown.DecimalPlaces = 5;
            this.xMinimumNumericUpDown.Font = null;
            this.xMinimumNumericUpDown.Name = "xMinimumNumericUpDown";
            this.xMinimumNumericUpDown.ValueChanged += new System.EventHandler(this.XMinimumNumericUpDown_ValueChanged);
            // 
            // xMinimumLabel
            // 
            this.xMinimumLabel.AccessibleDescription = null;
            this.xMinimumLabel.AccessibleName = null;
			resources.ApplyResources(this.xMinimumLabel, "xMinimumLabel");
            this.xMinimumLabel.Font = null;
            this.xMinimumLabel.Name = "xMinimumLabel";
            // 
            // xGridLinesNumericUpDown
            // 
            this.xGridLinesNumericUpDown.AccessibleDescription = null;
            this.xGridLinesNumericUpDown.AccessibleName = null;
			resources.ApplyResources(this.xGridLinesNumericUpDown, "xGridLinesNumericUpDown");
            this.xGridLinesNumericUpDown.Font = null;
            this.xGridLinesNumericUpDown.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.xGridLinesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.xGridLinesNumericUpDown.Name = "xGridLinesNumericUpDown";
            this.xGridLinesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.xGridLinesNumericUpDown.ValueChanged += new System.EventHandler(this.XGridLinesNumericUpDown_ValueChanged);
            // 
            // xGridLinesLabel
            // 
            this.xGridLinesLabel.AccessibleDescription = null;
            this.xGridLinesLabel.AccessibleName = null;
			resources.ApplyResources(this.xGridLinesLabel, "xGridLinesLabel");
            this.xGridLinesLabel.Font = null;
            this.xGridLinesLabel.Name = "xGridLinesLabel";
            // 
            // yGridLinesNumericUpDown
            // 
            this.yGridLinesNumericUpDown.AccessibleDescription = null;
            this.yGridLinesNumericUpDown.AccessibleName = null;
			resources.ApplyResources(this.yGridLinesNumericUpDown, "yGridLinesNumericUpDown");
            this.yGridLinesNumericUpDown.Font = null;
            this.yGridLinesNumericUpDown.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.yGridLinesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.yGridLinesNumericUpDown.Name = "yGridLinesNumericUpDown";
            this.yGridLinesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.yGridLinesNumericUpDown.ValueChanged += new System.EventHandler(this.YGridLinesNumericUpDown_ValueChanged);
            // 
            // yGridLinesLabel
            // 
            this.yGridLinesLabel.AccessibleDescription = null;
            this.yGridLinesLabel.AccessibleName = null;
			resources.ApplyResources(this.yGridLinesLabel, "yGridLinesLabel");
            this.yGridLinesLabel.Font = null;
            this.yGridLinesLabel.Name = "yGridLinesLabel";
            // 
            // XyZoomInput
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.yGridLinesNumericUpDown);
            this.Controls.Add(this.yGridLinesLabel);
            this.Controls.Add(this.xGridLinesNumericUpDown);
            this.Controls.Add(this.xGridLinesLabel);
            this.Controls.Add(this.xMaximumNumericUpDown);
            this.Controls.Add(this.xMaximumLabel);
            this.Controls.Add(this.xMinimumNumericUpDown);
            this.Controls.Add(this.xMinimumLabel);
            this.Controls.Add(this.yMaximumNumericUpDown);
            this.Controls.Add(this.yMaximumLabel);
            this.Controls.Add(this.yMinimumNumericUpDown);
            this.Controls.Add(this.yMinimumLabel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XyZoomInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZoomInput_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.yMinimumNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yMaximumNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xMaximumNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xMinimumNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xGridLinesNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yGridLinesNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		public void ForceClose()
		{
			// With the hiding handler removed, the user-close check no longer cancels, so Close
			// goes through.
			this.FormClosing	-= new FormClosingEventHandler(this.ZoomInput_FormClosing);
			this.Close();
		}
	}
}
