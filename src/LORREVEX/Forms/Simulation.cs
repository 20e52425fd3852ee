/*
 * Builds a small docked window of buttons that each fire one simulated test-station event through
 * the shared adapter, such as test end, tester error, repeat test, pass or fail results,
 * serial-number set or clear, and status set, request or clear. Each click handler logs an Info
 * line, makes one adapter call, and logs any exception with its stack trace instead of letting it
 * leave the handler. The Pass, Fail and Set handlers read the serial-number text box. A resize
 * handler spreads the button rows evenly across the client width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Forms
{
    public class Simulation : DockForm
    {
        /// <summary>
        /// Pixel gap used between and around buttons when the rows are laid out on resize.
        /// </summary>
        private const int margin = 12;

        /// <summary>
        /// Target of every button action; only the two-argument constructor sets it.
        /// </summary>
        private readonly Adapter adapter;

        /// <summary>
        /// Leaves adapter unset, so only the other constructor gives the handlers an adapter to
        /// call.
        /// </summary>
        public Simulation()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Takes the logger for the base form and the adapter that the click handlers drive.
        /// </summary>
        public Simulation(LORREVEX.Framework.Logger.Logger logger, Adapter adapter)
            : base(logger, null, "Simulation")
        {
            this.adapter = adapter;
            InitializeComponent();
        }

        /// <summary>
        /// Hooked to the form's Resize event in InitializeComponent, so the layout is recomputed on
        /// every size change.
        /// </summary>
        private void SimulationResize(object sender, EventArgs e)
        {
            AdjustButtonLocationAndSize();
        }

        /// <summary>
        /// Splits the width into three columns for the upper two rows and two columns for the
        /// bottom row, with one margin per gap. For a 398-pixel client width, w = (398 - 48) / 3 =
        /// 116 by integer division, so the middle and right columns start at 140 and 268. The
        /// leftmost buttons keep their designer Left. Only Width and Left change; heights and tops
        /// stay fixed.
        /// </summary>
        private void AdjustButtonLocationAndSize()
        {
            var size = this.ClientSize;
            var w = (size.Width - 4 * margin) / 3;
            this.testEndButton.Width = w;
            this.testerErrorButton.Width = w;
            this.repeatTestButton.Width = w;

            this.testerErrorButton.Left = 2 * margin + w;
            this.repeatTestButton.Left = 3 * margin + 2 * w;

            this.getStatusButton.Width = w;
            this.clearStatusButton.Width = w;
            this.setStatusButton.Width = w;

            this.clearStatusButton.Left = 2 * margin + w;
            this.setStatusButton.Left = 3 * margin + 2 * w;

            size = this.ClientSize;
            // Two columns need three margins. At 398 pixels, w2 = (398 - 36) / 2 = 181, and the
            // Fail button starts at 24 + 181 = 205.
            var w2 = (size.Width - 3 * margin) / 2;
            this.passButton.Width = w2;
            this.failButton.Width = w2;

            this.failButton.Left = 2 * margin + w2;
        }

        private void TestEndButtonClick(object sender, EventArgs e)
        {
            // The same pattern is used in every handler: any exception from the adapter is logged
            // at Error, then its stack trace at ErrorTrace, and the click returns normally.
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Test end simulation");
                this.adapter.TestEnd();
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void TesterErrorButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Test error simulation");
                // Sends a fixed error code of 999 with the same text that is logged.
                this.adapter.TestError(999, "Test error simulation");
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void RepeatTestButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Repeat test simulation");
                this.adapter.RepeatTest();
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void PassButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Test PASS simulation");
                // The names and values arrays are paired by index, so both must keep the same
                // length; here each holds 16 entries.
                string[] testResultNames = { "Voltage", "Current", "Resistor", "Test1", "Test2", "Test3", "Test4", "Test5", "Test6", "Test7", "Test8", "Test9", "Test10", "Test11" , "Test12", "Test13" };
                string[] testResultValues = { "12.0", "1.5", "550.0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" };
                // The second argument marks the result as passed, and the serial number comes
                // straight from the text box, even if it is empty.
                this.adapter.TestResult(this.serialNumberTextBox.Text, true, testResultNames, testResultValues, true);
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void FailButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Test FAIL simulation");
                string[] testResultNames = { "Voltage", "Current", "Resistor" };
                // Three name/value pairs, matched by index to the names above.
                string[] testResultValues = { "10.5", "0.5", "100.0" };
                // The same call as Pass, but with false for the pass flag and a shorter result
                // set.
                this.adapter.TestResult(this.serialNumberTextBox.Text, false, testResultNames, testResultValues, true);
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void ClearButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Clear serial number simulation");
                // Wired to the Clear button next to the serial-number box; it calls the adapter
                // and does not touch the text box itself.
                this.adapter.ClearSerialNumber();
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void SetButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Set serial number simulation");
                // Passes the text box contents as they stand, without trimming or checking them.
                this.adapter.SetSerialNumber(this.serialNumberTextBox.Text);
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void StatusButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Set status simulation");
                // Always sends this one fixed status string.
                this.adapter.SetStatus("NOK:Notaus");
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void GetStatusButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Request status simulation");
                this.adapter.RequestStatus();
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

        private void ClearStatusButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Info, "Clear status simulation");
                this.adapter.ClearStatus();
            }
            catch (Exception ex)
            {
                this.Logger.Log(this.GetType().ToString(), LogLevel.Error, ex);
                this.Logger.Log(this.GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
            }
        }

    #region Attribute

    /// <summary>
    /// Disposed in Dispose only when non-null; InitializeComponent here never assigns it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private LORREVEXButton failButton;
    private LORREVEXButton passButton;
    private LORREVEXButton testerErrorButton;
    private LORREVEXButton repeatTestButton;
    private LORREVEXButton testEndButton;
    private LORREVEXButton clearButton;
    private Label serianlNumberLabel;
    private LORREVEXTextBox serialNumberTextBox;
    private LORREVEXButton setButton;
    private LORREVEXButton setStatusButton;
    private LORREVEXButton getStatusButton;
    private LORREVEXButton clearStatusButton;
    #endregion

    #region Dispose and designer code
        /// <summary> 
        /// Bereinigen aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the base form is
            // disposed in both cases.
            if(disposing && ( components != null )){
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>

        private void InitializeComponent()
        {
            this.failButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.passButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.testerErrorButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.repeatTestButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.testEndButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.clearButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.serianlNumberLabel = new System.Windows.Forms.Label();
            this.serialNumberTextBox = new LORREVEX.Framework.Controls.LORREVEXTextBox();
            this.setButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.setStatusButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.getStatusButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.clearStatusButton = new LORREVEX.Framework.Controls.LORREVEXButton();
            this.SuspendLayout();
            // 
            // failButton
            // 
            this.failButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.failButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.failButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.failButton.Location = new System.Drawing.Point(142, 166);
            this.failButton.Name = "failButton";
            this.failButton.Size = new System.Drawing.Size(120, 39);
            this.failButton.TabIndex = 11;
            this.failButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.failButton.Text = "Fail";
            this.failButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.failButton.UseVisualStyleBackColor = true;
            this.failButton.Click += new System.EventHandler(this.FailButtonClick);
            // 
            // passButton
            // 
            this.passButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.passButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.passButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.passButton.Location = new System.Drawing.Point(16, 166);
            this.passButton.Name = "passButton";
            this.passButton.Size = new System.Drawing.Size(120, 39);
            this.passButton.TabIndex = 10;
            this.passButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.passButton.Text = "Pass";
            this.passButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.passButton.UseVisualStyleBackColor = true;
            this.passButton.Click += new System.EventHandler(this.PassButtonClick);
            // 
            // testerErrorButton
            // 
            this.testerErrorButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.testerErrorButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.testerErrorButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testerErrorButton.Location = new System.Drawing.Point(142, 76);
            this.testerErrorButton.Name = "testerErrorButton";
            this.testerErrorButton.Size = new System.Drawing.Size(120, 39);
            this.testerErrorButton.TabIndex = 5;
            this.testerErrorButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.testerErrorButton.Text = "Test error";
            this.testerErrorButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.testerErrorButton.UseVisualStyleBackColor = true;
            this.testerErrorButton.Click += new System.EventHandler(this.TesterErrorButtonClick);
            // 
            // repeatTestButton
            // 
            this.repeatTestButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.repeatTestButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.repeatTestButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.repeatTestButton.Location = new System.Drawing.Point(268, 76);
            this.repeatTestButton.Name = "repeatTestButton";
            this.repeatTestButton.Size = new System.Drawing.Size(120, 39);
            this.repeatTestButton.TabIndex = 6;
            this.repeatTestButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.repeatTestButton.Text = "Repeat test";
            this.repeatTestButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.repeatTestButton.UseVisualStyleBackColor = true;
            this.repeatTestButton.Click += new System.EventHandler(this.RepeatTestButtonClick);
            // 
            // testEndButton
            // 
            this.testEndButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.testEndButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.testEndButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testEndButton.Location = new System.Drawing.Point(16, 76);
            this.testEndButton.Name = "testEndButton";
            this.testEndButton.Size = new System.Drawing.Size(120, 39);
            this.testEndButton.TabIndex = 4;
            this.testEndButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.testEndButton.Text = "Test end";
            this.testEndButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.testEndButton.UseVisualStyleBackColor = true;
            this.testEndButton.Click += new System.EventHandler(this.TestEndButtonClick);
            // 
            // clearButton
            // 
            this.clearButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.clearButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.clearButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearButton.Location = new System.Drawing.Point(329, 31);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(59, 39);
            this.clearButton.TabIndex = 3;
            this.clearButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.clearButton.Text = "Clear";
            this.clearButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.ClearButtonClick);
            // 
            // serianlNumberLabel
            // 
            this.serianlNumberLabel.AutoSize = true;
            this.serianlNumberLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serianlNumberLabel.Location = new System.Drawing.Point(12, 9);
            this.serianlNumberLabel.Name = "serianlNumberLabel";
            this.serianlNumberLabel.Size = new System.Drawing.Size(115, 19);
            this.serianlNumberLabel.TabIndex = 0;
            this.serianlNumberLabel.Text = "Serial number";
            // 
            // serialNumberTextBox
            // 
            this.serialNumberTextBox.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.serialNumberTextBox.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.serialNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.serialNumberTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.serialNumberTextBox.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberTextBox.Location = new System.Drawing.Point(16, 31);
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.Size = new System.Drawing.Size(242, 39);
            this.serialNumberTextBox.TabIndex = 1;
            this.serialNumberTextBox.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.serialNumberTextBox.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            // 
            // setButton
            // 
            this.setButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.setButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.setButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.setButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setButton.Location = new System.Drawing.Point(264, 31);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(59, 39);
            this.setButton.TabIndex = 2;
            this.setButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.setButton.Text = "Set";
            this.setButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.SetButtonClick);
            // 
            // setStatusButton
            // 
            this.setStatusButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.setStatusButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.setStatusButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setStatusButton.Location = new System.Drawing.Point(268, 121);
            this.setStatusButton.Name = "setStatusButton";
            this.setStatusButton.Size = new System.Drawing.Size(120, 39);
            this.setStatusButton.TabIndex = 9;
            this.setStatusButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.setStatusButton.Text = "Set status";
            this.setStatusButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.setStatusButton.UseVisualStyleBackColor = true;
            this.setStatusButton.Click += new System.EventHandler(this.StatusButtonClick);
            // 
            // getStatusButton
            // 
            this.getStatusButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.getStatusButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.getStatusButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.getStatusButton.Location = new System.Drawing.Point(16, 121);
            this.getStatusButton.Name = "getStatusButton";
            this.getStatusButton.Size = new System.Drawing.Size(120, 39);
            this.getStatusButton.TabIndex = 7;
            this.getStatusButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.getStatusButton.Text = "Req. status";
            this.getStatusButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.getStatusButton.UseVisualStyleBackColor = true;
            this.getStatusButton.Click += new System.EventHandler(this.GetStatusButtonClick);
            // 
            // clearStatusButton
            // 
            this.clearStatusButton.AllowedTestMode = LORREVEX.Framework.Options.TestMode.None;
            this.clearStatusButton.AllowedUserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.clearStatusButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clearStatusButton.Location = new System.Drawing.Point(142, 121);
            this.clearStatusButton.Name = "clearStatusButton";
            this.clearStatusButton.Size = new System.Drawing.Size(120, 39);
            this.clearStatusButton.TabIndex = 8;
            this.clearStatusButton.TestMode = LORREVEX.Framework.Options.TestMode.None;
            this.clearStatusButton.Text = "Clear status";
            this.clearStatusButton.UserLevel = LORREVEX.Framework.Options.UserLevel.Operator;
            this.clearStatusButton.UseVisualStyleBackColor = true;
            this.clearStatusButton.Click += new System.EventHandler(this.ClearStatusButtonClick);
            // 
            // Simulation
            // 
            this.ClientSize = new System.Drawing.Size(398, 211);
            this.Controls.Add(this.clearStatusButton);
            this.Controls.Add(this.getStatusButton);
            this.Controls.Add(this.setStatusButton);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.failButton);
            this.Controls.Add(this.passButton);
            this.Controls.Add(this.testerErrorButton);
            this.Controls.Add(this.repeatTestButton);
            this.Controls.Add(this.testEndButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.serianlNumberLabel);
            this.Controls.Add(this.serialNumberTextBox);
            this.Name = "Simulation";
            this.Resize += new System.EventHandler(this.SimulationResize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
