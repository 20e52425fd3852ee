#pragma warning disable 169
namespace LORREVEX.Framework.Options
{
    partial class OptionsBaseControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.splitter = new System.Windows.Forms.Splitter();
            this.dataBindingSource = new System.Windows.Forms.BindingSource(components);
            this.treeViewPanel = new System.Windows.Forms.Panel();
            this.treeViewHintLabel = new System.Windows.Forms.Label();
            this.treeViewTitleLabel = new System.Windows.Forms.Label();
            this.treeView = new System.Windows.Forms.TreeView();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.mainSplittLabel = new System.Windows.Forms.Label();
            this.optionsLabel = new System.Windows.Forms.Label();
            this.optionsPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).BeginInit();
            this.treeViewPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(160, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 298);
            this.splitter.TabIndex = 2;
            this.splitter.TabStop = false;
            // 
            // treeViewPanel
            // 
            this.treeViewPanel.Controls.Add(this.treeViewHintLabel);
            this.treeViewPanel.Controls.Add(this.treeViewTitleLabel);
            this.treeViewPanel.Controls.Add(this.treeView);
            this.treeViewPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewPanel.Location = new System.Drawing.Point(0, 0);
            this.treeViewPanel.Name = "treeViewPanel";
            this.treeViewPanel.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.treeViewPanel.Size = new System.Drawing.Size(160, 298);
            this.treeViewPanel.TabIndex = 3;
            // 
            // treeViewHintLabel
            // 
            this.treeViewHintLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewHintLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeViewHintLabel.Location = new System.Drawing.Point(3, 244);
            this.treeViewHintLabel.Name = "treeViewHintLabel";
            this.treeViewHintLabel.Size = new System.Drawing.Size(157, 51);
            this.treeViewHintLabel.TabIndex = 6;
            this.treeViewHintLabel.Text = @"Description";
            this.treeViewHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // treeViewTitleLabel
            // 
            this.treeViewTitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeViewTitleLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewTitleLabel.Location = new System.Drawing.Point(3, 3);
            this.treeViewTitleLabel.Name = "treeViewTitleLabel";
            this.treeViewTitleLabel.Size = new System.Drawing.Size(157, 35);
            this.treeViewTitleLabel.TabIndex = 5;
            this.treeViewTitleLabel.Text = @"Categories";
            this.treeViewTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(3, 41);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(157, 200);
            this.treeView.TabIndex = 2;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewAfterSelect);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.okButton);
            this.mainPanel.Controls.Add(this.cancelButton);
            this.mainPanel.Controls.Add(this.mainSplittLabel);
            this.mainPanel.Controls.Add(this.optionsLabel);
            this.mainPanel.Controls.Add(this.optionsPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(163, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.mainPanel.Size = new System.Drawing.Size(251, 298);
            this.mainPanel.TabIndex = 4;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(89, 258);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = @"&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(170, 258);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = @"&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // mainSplittLabel
            // 
            this.mainSplittLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainSplittLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mainSplittLabel.Location = new System.Drawing.Point(0, 244);
            this.mainSplittLabel.Name = "mainSplittLabel";
            this.mainSplittLabel.Size = new System.Drawing.Size(248, 2);
            this.mainSplittLabel.TabIndex = 7;
            // 
            // optionsLabel
            // 
            this.optionsLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.optionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel.Location = new System.Drawing.Point(0, 3);
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.Size = new System.Drawing.Size(248, 35);
            this.optionsLabel.TabIndex = 6;
            this.optionsLabel.Text = @"Options";
            this.optionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // optionsPanel
            // 
            this.optionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsPanel.AutoScroll = true;
            this.optionsPanel.Location = new System.Drawing.Point(0, 41);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(248, 200);
            this.optionsPanel.TabIndex = 1;
            // 
            // OptionsBaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.treeViewPanel);
            this.Name = "OptionsBaseControl";
            this.Size = new System.Drawing.Size(414, 298);
            ((System.ComponentModel.ISupportInitialize)(this.dataBindingSource)).EndInit();
            this.treeViewPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource dataBindingSource;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel treeViewPanel;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Label mainSplittLabel;
        private System.Windows.Forms.Label optionsLabel;
        private System.Windows.Forms.Label treeViewTitleLabel;
        private System.Windows.Forms.Label treeViewHintLabel;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
