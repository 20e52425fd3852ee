using System.Collections.Generic;
using LORREVEX.Framework.Controls;

namespace LORREVEX.Framework.Forms
{
    partial class Trace
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip logTextBoxContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private TraceView traceView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Trace));
            this.logTextBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traceView = new TraceView();
            this.logTextBoxContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // logTextBoxContextMenuStrip
            // 
            this.logTextBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.clearToolStripMenuItem,
                this.toolStripMenuItem1,
                this.selectAllToolStripMenuItem,
                this.toolStripMenuItem5,
                this.copyAllToolStripMenuItem,
                this.copySelectedToolStripMenuItem});
            this.logTextBoxContextMenuStrip.Name = "logTextBoxContextMenuStrip";
            this.logTextBoxContextMenuStrip.Size = new System.Drawing.Size(149, 104);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.selectAllToolStripMenuItem.Text = "Select all";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(145, 6);
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.copyAllToolStripMenuItem.Text = "Copy all";
            // 
            // copySelectedToolStripMenuItem
            // 
            this.copySelectedToolStripMenuItem.Name = "copySelectedToolStripMenuItem";
            this.copySelectedToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.copySelectedToolStripMenuItem.Text = "Copy selected";
            // 
            // traceView
            // 
            this.traceView.ColumnWidth = ((List<int>)(resources.GetObject("traceView.ColumnWidth")));
            this.traceView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.traceView.Location = new System.Drawing.Point(0, 0);
            this.traceView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.traceView.MaxLogLines = 2000;
            this.traceView.Name = "traceView";
            this.traceView.Padding = new System.Windows.Forms.Padding(4);
            this.traceView.Size = new System.Drawing.Size(480, 372);
            this.traceView.TabIndex = 1;
            this.traceView.TraceBackColor = System.Drawing.SystemColors.Info;
            // 
            // Trace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 372);
            this.Controls.Add(this.traceView);
            this.Name = "Trace";
            this.ShowIcon = false;
            this.Leave += new System.EventHandler(this.TraceLeave);
            this.logTextBoxContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
