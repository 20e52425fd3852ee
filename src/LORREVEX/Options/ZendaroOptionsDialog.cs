using System;
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Options
{
   /// <summary>
   /// File › Options...: the options pages of ZENDARO bound to a copy of the options; OK keeps
   /// the copy.
   /// </summary>
   public class ZendaroOptionsDialog : Form
   {
      private readonly OptionsBaseControl optionsBaseControl;

      public ZendaroOptionsDialog(OptionsBase options)
      {
         optionsBaseControl = new OptionsBaseControl { Dock = DockStyle.Fill };
         optionsBaseControl.AddOptionsControl(new CommunicationOptionsControl());
         optionsBaseControl.SetBinding(options);
         optionsBaseControl.OkClick += delegate { DialogResult = DialogResult.OK; };
         optionsBaseControl.CancelClick += delegate { DialogResult = DialogResult.Cancel; };
         Controls.Add(optionsBaseControl);
         ClientSize = new System.Drawing.Size(520, 340);
         StartPosition = FormStartPosition.CenterParent;
         Text = "Options";
      }
   }
}
