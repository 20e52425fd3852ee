/*
 * A row-style user control for one digital I/O channel, made of an index label, a state indicator,
 * a comment label and an In/Out combo box. The Output property and the combo handler keep the
 * output field in step with the combo index. Each change to mode, states, read-only flag, test
 * mode or user level runs UpdateStateButton, which picks colours and images and decides whether
 * the clickable state button is shown. Mode changes and button toggles are allowed only when the
 * control is not read-only and both test mode and user level reach their minimums, and both raise
 * StateChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Visualization {

    [ToolboxBitmap(typeof(Led), "DigitalIOControl.bmp")]
    public class DigitalIoControl : UserControl {
        
        /// <summary>
        /// Hides Control.Name with a plain field. The this.Name assignment in InitializeComponent
        /// writes this field, so it starts as "DigitalIoControl" while the base Control.Name is
        /// left unset.
        /// </summary>
        public string Name {
            get => name;
            set => name = value;
        }

        /// <summary>
        /// InitializeComponent must run before the combo index is set. Setting index 0 raises
        /// ModeComboBoxSelectedIndexChanged, which sets output to false, updates the display and
        /// raises StateChanged before any subscriber exists.
        /// </summary>
        public DigitalIoControl() {
            comment = string.Empty;
            DefaultName = string.Empty;
            allowedUserLevel = UserLevel.Operator;
            userLevel = UserLevel.Operator;
            allowedTestMode = TestMode.None;
            testMode = TestMode.None;
            InitializeComponent();
            modeComboBox.SelectedIndex = 0;
            output = false;
            UpdateStateButton();
        }

        public bool ReadOnly {
            get { return readOnly; }
            set {
                readOnly = value;
                UpdateStateButton();
            }
        }

        /// <summary>
        /// Changing the combo index runs ModeComboBoxSelectedIndexChanged, so setting Output from
        /// code also updates the display and raises StateChanged; the UpdateStateButton call below
        /// then repeats that update.
        /// </summary>
        public bool Output {
            get { return output; }
            set {
                if (output == value) {
                    return;
                }
                output = value;
                modeComboBox.SelectedIndex = output ? 1 : 0;
                UpdateStateButton();
            }
        }

        public string DefaultName {
            get => defaultName;
            set => defaultName = value;
        }

        /// <summary>
        /// The constructor sets the field to empty without touching the label, so the label keeps
        /// its designer text "channel 0" until a non-empty comment is assigned.
        /// </summary>
        public string Comment {
            get { return comment; }
            set {
                if (value == comment)
                    return;

                comment = value;
                commentLabel.Text = comment;
            }
        }

        /// <summary>
        /// Shown only in input mode, as a red or green background on the state panel.
        /// </summary>
        public bool InputState {
            get { return inputState; }
            set {
                if (inputState == value) {
                    return;
                }
                inputState = value;
                UpdateStateButton();
            }
        }

        public bool OutputState {
            get { return outputState; }
            set {
                if (outputState == value) {
                    return;
                }
                outputState = value;
                UpdateStateButton();
            }
        }

        public int Index {
            get { return index; }
            set {
                index = value;
                indexLabel.Text = index.ToString();
            }
        }

        public bool CommentVisible {
            get { return commentPanel.Visible; }
            set { commentPanel.Visible = value; }
        }

        public bool ModeVisible {
            get { return modePanel.Visible; }
            set { modePanel.Visible = value; }
        }

        public bool IndexVisible {
            get { return indexPanel.Visible; }
            set { indexPanel.Visible = value; }
        }

        public TestMode TestMode {
            get { return testMode; }
            set {
                testMode = value;
                UpdateStateButton();
            }
        }

        public TestMode AllowedTestMode {
            get { return allowedTestMode; }
            set {
                allowedTestMode = value;
                UpdateStateButton();
            }
        }

        public UserLevel UserLevel {
            get { return userLevel; }
            set {
                userLevel = value;
                UpdateStateButton();
            }
        }

        public UserLevel AllowedUserLevel {
            get { return allowedUserLevel; }
            set {
                allowedUserLevel = value;
                UpdateStateButton();
            }
        }

        public event EventHandler StateChanged;

        /// <summary>
        /// Adds the widths of the visible panels; with designer sizes this is 23 + 50 + 35 = 108,
        /// and the comment adds its label width + 4, giving 195 when the label is 83 wide.
        /// </summary>
        public int GetOptimalWidth() {
            int optimalWidth = statePanel.Width;

            if (modePanel.Visible) {
                optimalWidth += modePanel.Width;
            }
            if (indexPanel.Visible) {
                optimalWidth += indexPanel.Width;
            }
            if (commentPanel.Visible) {
                optimalWidth += commentLabel.Width + 4;
            }
            return optimalWidth;
        }

        /// <summary>
        /// One permission rule (not read-only, test mode and user level at their minimums) drives
        /// the combo box and the state button. In output mode the toggleable button shows
        /// yellow/blue when permitted; otherwise the panel background shows the same colours. Input
        /// mode always hides the button and shows red/green. Each image is assigned only when the
        /// reference differs, avoiding needless repaints.
        /// </summary>
        private void UpdateStateButton() {
            modeComboBox.Enabled = !readOnly && testMode >= allowedTestMode && userLevel >= allowedUserLevel;
            modeComboBox.TabStop = !readOnly && testMode >= allowedTestMode && userLevel >= allowedUserLevel;

            if (output) {
                modeComboBox.BackColor = Color.LimeGreen;

                if (!readOnly && testMode >= allowedTestMode && userLevel >= allowedUserLevel) {
                    stateButton.Visible = true;
                    stateButton.Enabled = true;
                    stateButton.TabStop = true;
                    TabStop = true;
                    if (outputState) {
                        if (stateButton.Image != Resources.yellow_on_16) {
                            stateButton.Image = Resources.yellow_on_16;
                        }
                    }
                    else {
                        if (stateButton.Image != Resources.blue_off_16) {
                            stateButton.Image = Resources.blue_off_16;
                        }
                    }
                }
                else {
                    stateButton.Visible = false;
                    stateButton.Enabled = false;
                    stateButton.TabStop = false;
                    TabStop = false;
                    if (outputState) {
                        if (statePanel.BackgroundImage != Resources.yellow_on_16) {
                            statePanel.BackgroundImage = Resources.yellow_on_16;
                        }
                    } else {
                        if (statePanel.BackgroundImage != Resources.blue_off_16) {
                            statePanel.BackgroundImage = Resources.blue_off_16;
                        }
                    }
                }
            } else {
                modeComboBox.BackColor = Color.Gold;
                stateButton.Visible = false;
                stateButton.Enabled = false;
                stateButton.TabStop = false;
                TabStop = false;
                if (inputState) {
                    if (statePanel.BackgroundImage != Resources.red_on_16) {
                        statePanel.BackgroundImage = Resources.red_on_16;
                    }
                } else {
                    if (statePanel.BackgroundImage != Resources.green_off_16) {
                        statePanel.BackgroundImage = Resources.green_off_16;
                    }
                }
            }
        }

        /// <summary>
        /// Checks permission again before toggling; the OutputState setter refreshes the image, and
        /// then StateChanged is raised.
        /// </summary>
        private void StateButtonClick(object sender, EventArgs e) {
            if (!readOnly && testMode >= allowedTestMode && userLevel >= allowedUserLevel) {
                OutputState = !outputState;
                InvokeStateChanged();
            }
        }

        private void InvokeStateChanged() {
            if (StateChanged != null) {
                StateChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Index 1 is "Out" and 0 is "In". The field is written directly, and StateChanged is
        /// raised on every index change, including those caused by the Output setter.
        /// </summary>
        private void ModeComboBoxSelectedIndexChanged(object sender, EventArgs e) {
            output = modeComboBox.SelectedIndex == 1;
            UpdateStateButton();
            InvokeStateChanged();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked children are laid out in reverse order of addition, so indexPanel (Left, x 0) is
        /// placed first, statePanel (Left, x 35) next, modePanel (Right, x 187) after that, and
        /// commentPanel fills the remaining width from x 58.
        /// </summary>
        private void InitializeComponent() {
            this.mainPanel = new Panel();
            this.commentPanel = new Panel();
            this.commentLabel = new Label();
            this.modePanel = new Panel();
            this.modeComboBox = new ComboBox();
            this.statePanel = new Panel();
            this.stateButton = new Button();
            this.indexPanel = new Panel();
            this.indexLabel = new Label();
            this.mainPanel.SuspendLayout();
            this.commentPanel.SuspendLayout();
            this.modePanel.SuspendLayout();
            this.statePanel.SuspendLayout();
            this.indexPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.commentPanel);
            this.mainPanel.Controls.Add(this.modePanel);
            this.mainPanel.Controls.Add(this.statePanel);
            this.mainPanel.Controls.Add(this.indexPanel);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(237, 25);
            this.mainPanel.TabIndex = 0;
            // 
            // commentPanel
            // 
            this.commentPanel.BorderStyle = BorderStyle.Fixed3D;
            this.commentPanel.Controls.Add(this.commentLabel);
            this.commentPanel.Dock = DockStyle.Fill;
            this.commentPanel.Location = new Point(58, 0);
            this.commentPanel.Name = "commentPanel";
            this.commentPanel.Size = new Size(129, 25);
            this.commentPanel.TabIndex = 1;
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.Dock = DockStyle.Fill;
            this.commentLabel.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.commentLabel.Location = new Point(0, 0);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.Size = new Size(83, 19);
            this.commentLabel.TabIndex = 1;
            this.commentLabel.Text = "channel 0";
            this.commentLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // modePanel
            // 
            this.modePanel.BorderStyle = BorderStyle.Fixed3D;
            this.modePanel.Controls.Add(this.modeComboBox);
            this.modePanel.Dock = DockStyle.Right;
            this.modePanel.Location = new Point(187, 0);
            this.modePanel.Name = "modePanel";
            this.modePanel.Size = new Size(50, 25);
            this.modePanel.TabIndex = 5;
            // 
            // modeComboBox
            // 
            this.modeComboBox.BackColor = Color.Gold;
            this.modeComboBox.Dock = DockStyle.Fill;
            this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.modeComboBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Items.AddRange(new object[] {
                "In",
                "Out"});
            this.modeComboBox.Location = new Point(0, 0);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new Size(46, 21);
            this.modeComboBox.TabIndex = 0;
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.ModeComboBoxSelectedIndexChanged);
            // 
            // statePanel
            // 
            this.statePanel.BackgroundImageLayout = ImageLayout.Center;
            this.statePanel.BorderStyle = BorderStyle.Fixed3D;
            this.statePanel.Controls.Add(this.stateButton);
            this.statePanel.Dock = DockStyle.Left;
            this.statePanel.Location = new Point(35, 0);
            this.statePanel.Name = "statePanel";
            this.statePanel.Size = new Size(23, 25);
            this.statePanel.TabIndex = 2;
            // 
            // stateButton
            // 
            this.stateButton.BackgroundImageLayout = ImageLayout.Center;
            this.stateButton.Dock = DockStyle.Fill;
            this.stateButton.FlatAppearance.BorderSize = 0;
            this.stateButton.FlatStyle = FlatStyle.Flat;
            this.stateButton.Location = new Point(0, 0);
            this.stateButton.Name = "stateButton";
            this.stateButton.Size = new Size(19, 21);
            this.stateButton.TabIndex = 1;
            this.stateButton.UseVisualStyleBackColor = true;
            this.stateButton.Click += new System.EventHandler(this.StateButtonClick);
            // 
            // indexPanel
            // 
            this.indexPanel.BorderStyle = BorderStyle.Fixed3D;
            this.indexPanel.Controls.Add(this.indexLabel);
            this.indexPanel.Dock = DockStyle.Left;
            this.indexPanel.Location = new Point(0, 0);
            this.indexPanel.Name = "indexPanel";
            this.indexPanel.Size = new Size(35, 25);
            this.indexPanel.TabIndex = 0;
            // 
            // indexLabel
            // 
            this.indexLabel.Dock = DockStyle.Fill;
            this.indexLabel.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.indexLabel.Location = new Point(0, 0);
            this.indexLabel.Name = "indexLabel";
            this.indexLabel.Size = new Size(31, 21);
            this.indexLabel.TabIndex = 0;
            this.indexLabel.Text = "0";
            this.indexLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DigitalIoControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.MinimumSize = new Size(0, 25);
            this.Name = "DigitalIoControl";
            this.Size = new Size(237, 25);
            this.mainPanel.ResumeLayout(false);
            this.commentPanel.ResumeLayout(false);
            this.commentPanel.PerformLayout();
            this.modePanel.ResumeLayout(false);
            this.statePanel.ResumeLayout(false);
            this.indexPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private int index;
        private string comment;
        private bool inputState;
        /// <summary>
        /// True when the combo box shows "Out"; it decides whether inputState or outputState is
        /// displayed.
        /// </summary>
        private bool output;
        private bool outputState;
        private bool readOnly;

        private TestMode allowedTestMode;
        private UserLevel allowedUserLevel;
        private TestMode testMode;
        private UserLevel userLevel;
        private string name;
        private string defaultName;

        private IContainer components = null;
        private Panel mainPanel;
        private Panel commentPanel;
        private Panel indexPanel;
        private Panel statePanel;
        private Label indexLabel;
        private Label commentLabel;
        private Button stateButton;
        private Panel modePanel;
        private ComboBox modeComboBox;
    }
}
