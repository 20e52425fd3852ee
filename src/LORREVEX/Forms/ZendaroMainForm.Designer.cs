using System.Collections.Generic;
using System.ComponentModel;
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
    public partial class ZendaroMainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only builds the Adapter menu and its items. No click handlers are attached here; the
        /// items are handed to AddDockForm in InitializeForms.
        /// </summary>
        private void InitializeComponent()
        {
            this.subMenuStrip = new System.Windows.Forms.MenuStrip();
            this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.simulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // subMenuStrip
            // 
            this.subMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windowsToolStripMenuItem});
            this.subMenuStrip.Location = new System.Drawing.Point(0, 24);
            this.subMenuStrip.Name = "subMenuStrip";
            this.subMenuStrip.Size = new System.Drawing.Size(277, 24);
            this.subMenuStrip.TabIndex = 5;
            this.subMenuStrip.Text = "menuStrip1";
            // 
            // windowsToolStripMenuItem
            // 
            this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationToolStripMenuItem,
            this.serialNumberToolStripMenuItem,
            this.toolStripMenuItem1,
            this.simulationToolStripMenuItem});
            this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
            this.windowsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.windowsToolStripMenuItem.Text = "Adapter";
            // 
            // communicationToolStripMenuItem
            // 
            this.communicationToolStripMenuItem.Name = "communicationToolStripMenuItem";
            this.communicationToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.communicationToolStripMenuItem.Text = "Communication";
            // 
            // serialNumberToolStripMenuItem
            // 
            this.serialNumberToolStripMenuItem.Name = "serialNumberToolStripMenuItem";
            this.serialNumberToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.serialNumberToolStripMenuItem.Text = "Serial number";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(158, 6);
            // 
            // simulationToolStripMenuItem
            // 
            this.simulationToolStripMenuItem.Name = "simulationToolStripMenuItem";
            this.simulationToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.simulationToolStripMenuItem.Text = "Simulation";
            // 
            // ZendaroMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(277, 239);
            this.Controls.Add(this.subMenuStrip);
            this.Name = "ZendaroMainForm";
            this.Controls.SetChildIndex(this.subMenuStrip, 0);
            this.subMenuStrip.ResumeLayout(false);
            this.subMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
   }
}
