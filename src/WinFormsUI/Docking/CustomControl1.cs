using System.ComponentModel;
using System.Windows.Forms;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	/// <summary>
	/// Summary description for CustomControl1.
	/// </summary>
	public class CustomControl1 : Control
	{
		private IContainer components = null;

		public CustomControl1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose passes true; the finalizer path must not touch the
			// container, which may already be finalized.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
		}
		#endregion

		protected override void OnPaint( PaintEventArgs pe )
		{
			base.OnPaint (pe);
		}
	}
}
