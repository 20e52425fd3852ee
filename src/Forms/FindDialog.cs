/*
 * Find window whose Find next button passes the search text and both option boxes to its owner. It
 * cancels a user's close, so the same instance keeps its last search and can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORREVEX.Framework.Forms
{
	/// <summary>
	/// Search box of the script editor: Find next asks the owning ScriptEngine for the next hit.
	/// The user's closing only hides it; ForceClose, an exit or a shutdown closes it for good.
	/// </summary>
	public class FindDialog : Form
	{
		private TextBox findTextBox;
		private CheckBox ignoreCaseCheckBox;
		private CheckBox regularExpressionCheckBox;
		private Button findButton;
		private bool forceClose;

		public FindDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Selecting the existing text lets a new search term replace the previous one as soon as
		/// typing starts.
		/// </summary>
		public void SetInputFocus()
		{
			findTextBox.SelectAll();
			findTextBox.Focus();
		}

		public void ForceClose()
		{
			forceClose = true;
			Close();
		}

		/// <summary>
		/// Owner must be a ScriptEngine, otherwise the cast throws.
		/// </summary>
		private void FindButtonClick(object sender, EventArgs e)
		{
			((ScriptEngine)Owner).Find(findTextBox.Text, ignoreCaseCheckBox.Checked, regularExpressionCheckBox.Checked);
		}

		private void FindDialogFormClosing(object sender, FormClosingEventArgs e)
		{
			if (!forceClose && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.findTextBox = new TextBox();
			this.ignoreCaseCheckBox = new CheckBox();
			this.regularExpressionCheckBox = new CheckBox();
			this.findButton = new Button();
			this.SuspendLayout();
			// 
			// findTextBox
			// 
			this.findTextBox.Location = new Point(12, 12);
			this.findTextBox.Name = "findTextBox";
			this.findTextBox.Size = new Size(260, 20);
			this.findTextBox.TabIndex = 0;
			// 
			// ignoreCaseCheckBox
			// 
			this.ignoreCaseCheckBox.Location = new Point(12, 40);
			this.ignoreCaseCheckBox.Name = "ignoreCaseCheckBox";
			this.ignoreCaseCheckBox.Size = new Size(120, 20);
			this.ignoreCaseCheckBox.TabIndex = 1;
			this.ignoreCaseCheckBox.Text = "Ignore case";
			// 
			// regularExpressionCheckBox
			// 
			this.regularExpressionCheckBox.Location = new Point(12, 64);
			this.regularExpressionCheckBox.Name = "regularExpressionCheckBox";
			this.regularExpressionCheckBox.Size = new Size(140, 20);
			this.regularExpressionCheckBox.TabIndex = 2;
			this.regularExpressionCheckBox.Text = "Regular expression";
			// 
			// findButton
			// 
			this.findButton.Location = new Point(197, 62);
			this.findButton.Name = "findButton";
			this.findButton.Size = new Size(75, 23);
			this.findButton.TabIndex = 3;
			this.findButton.Text = "Find next";
			this.findButton.Click += new EventHandler(this.FindButtonClick);
			// 
			// FindDialog
			// 
			this.AcceptButton = this.findButton;
			this.ClientSize = new Size(284, 96);
			this.Controls.Add(this.findTextBox);
			this.Controls.Add(this.ignoreCaseCheckBox);
			this.Controls.Add(this.regularExpressionCheckBox);
			this.Controls.Add(this.findButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "FindDialog";
			this.ShowInTaskbar = false;
			this.Text = "Find";
			this.FormClosing += new FormClosingEventHandler(this.FindDialogFormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
