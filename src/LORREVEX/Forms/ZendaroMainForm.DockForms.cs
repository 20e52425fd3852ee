/*
 * Declares the dock-form references and the sub-menu fields for the main form, which is split
 * across several partial files. The three properties have private setters, so the form's own
 * initialization is the only code that assigns them. The menu fields are created in the designer
 * part and used as the menu entries for the dock forms.
 */
using System.Windows.Forms;
using LORREVEX.Framework.Components;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Presenter;
using LORREVEX.Forms;
using LORREVEX.Framework.Devices.CLP;
using LORREVEX.Options;

namespace LORREVEX.Forms
{
    public partial class ZendaroMainForm : MainForm
    {
        /// <summary>
        /// Assigned once during form initialization; it stays null until then.
        /// </summary>
        public Communication Communication { get; private set; }
        public Adapter Adapter { get; private set; }
        public Simulation Simulation { get; private set; }

        private MenuStrip subMenuStrip;
        private ToolStripMenuItem windowsToolStripMenuItem;
        private ToolStripMenuItem communicationToolStripMenuItem;
        private ToolStripMenuItem serialNumberToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem simulationToolStripMenuItem;
    }
}
