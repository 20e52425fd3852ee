namespace LORREVEX.Framework.Forms
{
	partial class EnterDesignerFormName
	{
		private System.Windows.Forms.Label formNameLabel;
		private System.Windows.Forms.TextBox formTitleTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.formNameLabel = new System.Windows.Forms.Label();
			this.formTitleTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// formNameLabel
			// 
			this.formNameLabel.AutoSize = true;
			this.formNameLabel.Location = new System.Drawing.Point(12, 13);
			this.formNameLabel.Name = "formNameLabel";
			this.formNameLabel.Size = new System.Drawing.Size(49, 13);
			this.formNameLabel.TabIndex = 0;
			this.formNameLabel.Text = "Form title";
			// 
			// formTitleTextBox
			// 
			this.formTitleTextBox.Location = new System.Drawing.Point(67, 10);
			this.formTitleTextBox.Name = "formTitleTextBox";
			this.formTitleTextBox.Size = new System.Drawing.Size(205, 20);
			this.formTitleTextBox.TabIndex = 1;
			this.formTitleTextBox.TextChanged += new System.EventHandler(this.FormTitleTextBoxTextChanged);
			// 
			// okButton
			// 
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(15, 36);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "&Ok";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(197, 36);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// EnterDesignerFormName
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(284, 65);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.formTitleTextBox);
			this.Controls.Add(this.formNameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterDesignerFormName";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Enter form title";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
