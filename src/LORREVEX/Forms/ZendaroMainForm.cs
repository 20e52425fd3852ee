/*
 * Builds the main window: each constructor creates the sub-menu and merges it into the main menu.
 * It then creates three dock forms in dependency order, each one registered under its own menu
 * entry. Communication is built from the options, Adapter takes Communication, and Simulation
 * takes Adapter.
 */
using System.Drawing;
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
    #region Constructor

        public ZendaroMainForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because subMenuStrip only exists once that call has
            // created it.
            MergeMainMenus(this.subMenuStrip);
        }

        public ZendaroMainForm(LORREVEX.Framework.Program program)
            : base(program)
        {
            InitializeComponent();
            MergeMainMenus(this.subMenuStrip);
        }

    #endregion

    #region Initialize forms

        protected override void InitializeForms()
        {
            
            // The cast throws InvalidCastException unless Options is a ZendaroOptionsData.
            this.Communication = new Communication(this.Logger, this.Trace, ((ZendaroOptionsData)this.Options).CommunicationOptions);
            this.AddDockForm(this.Communication, this.communicationToolStripMenuItem);

            // Must come after Communication is assigned, because the adapter is built around it.
            this.Adapter = new Adapter(this.Logger, this.Communication);
            this.AddDockForm(this.Adapter, this.serialNumberToolStripMenuItem);

            // Built last because it needs the finished adapter, and it logs through the same
            // logger.
            this.Simulation = new Simulation(this.Logger, this.Adapter);
            this.AddDockForm(this.Simulation, this.simulationToolStripMenuItem);
        }

   #endregion
    }
}
