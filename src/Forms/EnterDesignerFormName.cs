/*
 * A dialog that asks for a form title. The typed text is copied into FormName, and OK stays
 * disabled until the text holds something other than whitespace.
 */
using System;
using System.Windows.Forms;

namespace LORREVEX.Framework.Forms
{
	public partial class EnterDesignerFormName : Form
	{
		private string formName;

		public EnterDesignerFormName()
		{
			this.FormName = String.Empty;
			InitializeComponent();

			this.formTitleTextBox.Text = this.formName;
		}

		public string FormName
		{
			get { return this.formName; }
			set { this.formName = value; }
		}


		private void FormTitleTextBoxTextChanged( object sender, EventArgs e )
		{
			this.formName      = this.formTitleTextBox.Text;
			// Blank or spaces-only input keeps OK greyed out.
			this.okButton.Enabled = (this.formName.Trim() != String.Empty);
		}


		private void OkButtonClick( object sender, EventArgs e )
		{
			this.DialogResult = DialogResult.OK;
		}
	}
}
