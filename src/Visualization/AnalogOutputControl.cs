/*
 * Shows one analog output as a single row: an index label, a comment label, a numeric box for the
 * value, a range drop-down and a unit label, all docked in one panel. Public properties pass
 * through to the child controls. The setters for value, range and limits raise a flag so the
 * change handlers can tell code from operator input. Only operator edits of the value or range
 * raise StateChanged. EnableControl combines Enabled, TestMode, UserLevel and their allowed
 * counterparts into the base control's enabled state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Options;
using System.Drawing.Design;

namespace LORREVEX.Framework.Visualization
{
	[ToolboxBitmap( typeof( Led ), "AnalogOutputControl.bmp" )]
	public class AnalogOutputControl : UserControl
	{
		private UserLevel allowedUserLevel = UserLevel.Operator;
		/// <summary>
		/// Set only while a setter writes a child control; both change handlers read it to decide
		/// whether to skip StateChanged.
		/// </summary>
		private bool changeOrInitActive = false;
		/// <summary>
		/// Holds the caller's own enable request; the state actually applied is worked out in
		/// EnableControl together with the test mode and user level.
		/// </summary>
		private bool enabled = true;
		/// <summary>
		/// Starts as an empty array, so Ranges returns no null before it is first assigned.
		/// </summary>
		private LORREVEX.Framework.Options.Range[] ranges = new LORREVEX.Framework.Options.Range[ 0 ];
		private int index;
		private bool readOnly = false;
		private TestMode testMode = TestMode.None;
		private TestMode allowedTestMode = TestMode.None;
		private UserLevel userLevel = UserLevel.Operator;
		/// <summary>
		/// Backing delegate for StateChanged; only InvokeValueChanged fires it.
		/// </summary>
		private event EventHandler stateChangedHandler;
		private Panel mainPanel;
		private Panel commentPanel;
		private Label commentLabel;
		private Panel indexPanel;
		private Label indexLabel;
		private Panel unitPanel;
		private Label unitLabel;
		private Panel valuePanel;
		private NumericUpDown valueNumericUpDown;
		private Panel rangePanel;
		private ComboBox rangeComboBox;
		private string name;
		public string Name { get => name; set => name = value; }
		private string defaultName;
		private IContainer components = null;

		public AnalogOutputControl()
		{
			DefaultName = string.Empty;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			mainPanel = new System.Windows.Forms.Panel();
			this.rangePanel = new System.Windows.Forms.Panel();
			this.rangeComboBox = new System.Windows.Forms.ComboBox();
			commentPanel = new System.Windows.Forms.Panel();
			commentLabel = new System.Windows.Forms.Label();
			indexPanel = new System.Windows.Forms.Panel();
			indexLabel = new System.Windows.Forms.Label();
			valuePanel = new System.Windows.Forms.Panel();
			valueNumericUpDown = new System.Windows.Forms.NumericUpDown();
			unitPanel = new System.Windows.Forms.Panel();
			unitLabel = new System.Windows.Forms.Label();
			mainPanel.SuspendLayout();
			this.rangePanel.SuspendLayout();
			commentPanel.SuspendLayout();
			indexPanel.SuspendLayout();
			valuePanel.SuspendLayout();
			( valueNumericUpDown ).BeginInit();
			unitPanel.SuspendLayout();
			SuspendLayout();
			// 
			// mainPanel
			// 
			mainPanel.Controls.Add( this.rangePanel );
			mainPanel.Controls.Add( commentPanel );
			mainPanel.Controls.Add( indexPanel );
			mainPanel.Controls.Add( valuePanel );
			mainPanel.Controls.Add( unitPanel );
			mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			mainPanel.Location = new System.Drawing.Point( 0, 0 );
			mainPanel.Name = "mainPanel";
			mainPanel.Size = new System.Drawing.Size( 346, 27 );
			mainPanel.TabIndex = 0;
			// 
			// rangePanel
			// 
			this.rangePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.rangePanel.Controls.Add( this.rangeComboBox );
			this.rangePanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rangePanel.Location = new System.Drawing.Point( 135, 0 );
			this.rangePanel.Name = "rangePanel";
			this.rangePanel.Size = new System.Drawing.Size( 122, 27 );
			this.rangePanel.TabIndex = 8;
			// 
			// rangeComboBox
			// 
			this.rangeComboBox.BackColor = System.Drawing.Color.White;
			this.rangeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rangeComboBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.rangeComboBox.FormattingEnabled = true;
			this.rangeComboBox.Location = new System.Drawing.Point( 0, 0 );
			this.rangeComboBox.Name = "rangeComboBox";
			this.rangeComboBox.Size = new System.Drawing.Size( 118, 21 );
			this.rangeComboBox.TabIndex = 0;
			this.rangeComboBox.SelectedIndexChanged += new System.EventHandler( this.RangeComboBoxSelectedIndexChanged );
			// 
			// commentPanel
			// 
			commentPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			commentPanel.Controls.Add( commentLabel );
			commentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			commentPanel.Location = new System.Drawing.Point( 35, 0 );
			commentPanel.Name = "commentPanel";
			commentPanel.Size = new System.Drawing.Size( 222, 27 );
			commentPanel.TabIndex = 1;
			// 
			// commentLabel
			// 
			commentLabel.AutoSize = true;
			commentLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			commentLabel.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			commentLabel.Location = new System.Drawing.Point( 0, 0 );
			commentLabel.Name = "commentLabel";
			commentLabel.Size = new System.Drawing.Size( 83, 19 );
			commentLabel.TabIndex = 1;
			commentLabel.Text = "channel 0";
			commentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// indexPanel
			// 
			indexPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			indexPanel.Controls.Add( indexLabel );
			indexPanel.Dock = System.Windows.Forms.DockStyle.Left;
			indexPanel.Location = new System.Drawing.Point( 0, 0 );
			indexPanel.Name = "indexPanel";
			indexPanel.Size = new System.Drawing.Size( 35, 27 );
			indexPanel.TabIndex = 0;
			// 
			// indexLabel
			// 
			indexLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			indexLabel.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			indexLabel.Location = new System.Drawing.Point( 0, 0 );
			indexLabel.Name = "indexLabel";
			indexLabel.Size = new System.Drawing.Size( 31, 23 );
			indexLabel.TabIndex = 0;
			indexLabel.Text = "0";
			indexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// valuePanel
			// 
			valuePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			valuePanel.Controls.Add( valueNumericUpDown );
			valuePanel.Dock = System.Windows.Forms.DockStyle.Right;
			valuePanel.Location = new System.Drawing.Point( 257, 0 );
			valuePanel.Name = "valuePanel";
			valuePanel.Size = new System.Drawing.Size( 65, 27 );
			valuePanel.TabIndex = 2;
			// 
			// valueNumericUpDown
			// 
			valueNumericUpDown.BackColor = System.Drawing.Color.Black;
			valueNumericUpDown.DecimalPlaces = 3;
			valueNumericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
			valueNumericUpDown.Font = new System.Drawing.Font( "Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			valueNumericUpDown.ForeColor = System.Drawing.Color.White;
			valueNumericUpDown.Increment = new decimal( new int[]
			{1, 0, 0, 65536
});
			valueNumericUpDown.Location = new System.Drawing.Point( 0, 0 );
			valueNumericUpDown.Maximum = new decimal( new int[]
			{24, 0, 0, 0
});
			valueNumericUpDown.Name = "valueNumericUpDown";
			valueNumericUpDown.Size = new System.Drawing.Size( 61, 23 );
			valueNumericUpDown.TabIndex = 2;
			valueNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			valueNumericUpDown.ValueChanged += new System.EventHandler( ValueNumericUpDownValueChanged );
			// 
			// unitPanel
			// 
			unitPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			unitPanel.Controls.Add( unitLabel );
			unitPanel.Dock = System.Windows.Forms.DockStyle.Right;
			unitPanel.Location = new System.Drawing.Point( 322, 0 );
			unitPanel.Name = "unitPanel";
			unitPanel.Size = new System.Drawing.Size( 24, 27 );
			unitPanel.TabIndex = 3;
			// 
			// unitLabel
			// 
			unitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			unitLabel.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			unitLabel.Location = new System.Drawing.Point( 0, 0 );
			unitLabel.Name = "unitLabel";
			unitLabel.Size = new System.Drawing.Size( 20, 23 );
			unitLabel.TabIndex = 1;
			unitLabel.Text = "V";
			unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AnalogOutputControl
			// 
			AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add( mainPanel );
			MinimumSize = new System.Drawing.Size( 0, 25 );
			Name = "AnalogOutputControl";
			Size = new System.Drawing.Size( 346, 27 );
			mainPanel.ResumeLayout( false );
			this.rangePanel.ResumeLayout( false );
			commentPanel.ResumeLayout( false );
			commentPanel.PerformLayout();
			indexPanel.ResumeLayout( false );
			valuePanel.ResumeLayout( false );
			( valueNumericUpDown ).EndInit();
			unitPanel.ResumeLayout( false );
			ResumeLayout( false );
		}
		#endregion

		public int DecimalPlaces
		{
			get => valueNumericUpDown.DecimalPlaces;
			set => valueNumericUpDown.DecimalPlaces = value;
		}

		public decimal Increment
		{
			get => valueNumericUpDown.Increment;
			set => valueNumericUpDown.Increment = value;
		}

		/// <summary>
		/// Width of the value box's panel; GetOptimalWidth always adds it, because this panel has
		/// no visibility switch.
		/// </summary>
		public int ValuePanelWidth
		{
			get => valuePanel.Width;
			set => valuePanel.Width = value;
		}

		public string Comment
		{
			get => commentLabel.Text;
			set => commentLabel.Text = value;
		}

		public decimal Value
		{
			get => valueNumericUpDown.Value;
			set
			{
				// Programmatic changes set this flag so ValueChanged does not raise StateChanged;
				// only operator edits notify. NumericUpDown throws if the value lies outside
				// Minimum and Maximum; the flag is cleared all the same.
				changeOrInitActive = true;
				try
				{
					valueNumericUpDown.Value = value;
				}
				finally
				{
					changeOrInitActive = false;
				}
			}
		}

		public Range[] Ranges
		{
			get => ranges;
			set
			{
				ranges = value;
				rangeComboBox.Items.Clear();
				// The items are the Range objects themselves, so the Range getter can cast
				// SelectedItem back, and the drop-down shows each item's string form.
				rangeComboBox.Items.AddRange( value );
			}
		}

		public Range Range
		{
			// Gives null when nothing is selected.
			get => (Range)rangeComboBox.SelectedItem;
			set
			{
				// As with Value, a range set by code is not reported as an operator edit.
				changeOrInitActive = true;
				// A null range clears the selection and blanks the unit label instead of reading a
				// unit.
				if( value != null )
				{
					rangeComboBox.SelectedItem = value;
					unitLabel.Text = value.Unit;
				}
				else
				{
					rangeComboBox.SelectedItem = value;
					unitLabel.Text = string.Empty;
				}
				changeOrInitActive = false;
			}
		}

		public int RangeIndex
		{
			get => rangeComboBox.SelectedIndex;
			set
			{
				changeOrInitActive = true;
				try
				{
					// Passing -1 clears the selection. The SelectedIndexChanged handler still
					// refreshes the unit label here, even though StateChanged is held back.
					rangeComboBox.SelectedIndex = value;
				}
				finally
				{
					changeOrInitActive = false;
				}
			}
		}

		public decimal Minimum
		{
			get => valueNumericUpDown.Minimum;
			set
			{
				changeOrInitActive = true;
				valueNumericUpDown.Minimum = value;
				changeOrInitActive = false;
			}
		}

		public decimal Maximum
		{
			get => valueNumericUpDown.Maximum;
			set
			{
				changeOrInitActive = true;
				valueNumericUpDown.Maximum = value;
				changeOrInitActive = false;
			}
		}

		public int Index
		{
			get => index;
			set
			{
				index = value;
				indexLabel.Text = index.ToString();
			}
		}

		public bool CommentVisible
		{
			get => commentPanel.Visible;
			set => commentPanel.Visible = value;
		}

		public bool RangeVisible
		{
			get => rangePanel.Visible;
			set => rangePanel.Visible = value;
		}

		public bool UnitVisible
		{
			get => unitPanel.Visible;
			set => unitPanel.Visible = value;
		}

		public bool IndexVisible
		{
			get => indexPanel.Visible;
			set => indexPanel.Visible = value;
		}

		public bool ReadOnly
		{
			get => readOnly;
			set
			{
				// Only the value box is disabled and taken out of the tab order; the range
				// drop-down stays usable.
				if( value != readOnly )
				{
					readOnly = value;
					valueNumericUpDown.Enabled = !readOnly;
					valueNumericUpDown.TabStop = !readOnly;
				}
			}
		}

		public TestMode TestMode
		{
			get => testMode;
			set
			{
				testMode = value;
				EnableControl();
			}
		}

		public bool Enabled
		{
			get => enabled;
			set
			{
				enabled = value;
				EnableControl();
			}
		}

		public TestMode AllowedTestMode
		{
			get => allowedTestMode;
			set
			{
				allowedTestMode = value;
				EnableControl();
			}
		}

		public UserLevel UserLevel
		{
			get => userLevel;
			set
			{
				userLevel = value;
				EnableControl();
			}
		}

		public UserLevel AllowedUserLevel
		{
			get => allowedUserLevel;
			set
			{
				allowedUserLevel = value;
				EnableControl();
			}
		}

		public string DefaultName { get => defaultName; set => defaultName = value; }

		public event EventHandler StateChanged
		{
			add
			{
				lock( typeof( EventHandler ) )
					stateChangedHandler = ( EventHandler )global::System.Delegate.Combine( stateChangedHandler, value );
			}
			remove
			{
				lock( typeof( EventHandler ) )
					stateChangedHandler = ( EventHandler )global::System.Delegate.Remove( stateChangedHandler, value );
			}
		}

		public int GetOptimalWidth()
		{
			// The comment panel and its label dock Fill, so their width is only the leftover
			// space; the label's preferred width gives the text width instead. With the designer
			// sizes: 65 + 122 + 35 + 24 + 83 + 4 = 333.
			int width = valuePanel.Width;
			if( rangePanel.Visible ) width += rangePanel.Width;
			if( indexPanel.Visible ) width += indexPanel.Width;
			if( unitPanel.Visible ) width += unitPanel.Width;
			if( commentPanel.Visible ) width += commentLabel.PreferredWidth + 4;
			return width;
		}

		private void ValueNumericUpDownValueChanged( object sender, System.EventArgs e )
		{
			if( !changeOrInitActive ) InvokeValueChanged();
		}

		private void InvokeValueChanged()
		{
			// Passes this control as sender with empty arguments, so listeners must read Value or
			// Range themselves to see what changed.
			if( stateChangedHandler != null ) stateChangedHandler( this, new System.EventArgs() );
		}

		private void RangeComboBoxSelectedIndexChanged( object sender, System.EventArgs e )
		{
			Range selectedRange = (Range)rangeComboBox.SelectedItem;
			// This runs for changes made by code too, so the unit label follows the selection even
			// when no event is raised.
			unitLabel.Text = selectedRange != null ? selectedRange.Unit : string.Empty;
			if( !changeOrInitActive ) InvokeValueChanged();
		}

		private void EnableControl()
		{
			// The control is enabled only when the own flag is set, the test mode is at least the
			// allowed one and the user level is not below the allowed one. With the defaults, None
			// against None and Operator against Operator, both comparisons hold, so the control
			// starts enabled.
			bool enabled = this.enabled && ( testMode >= allowedTestMode ) && !( userLevel < allowedUserLevel );
			if( base.Enabled != enabled ) base.Enabled = enabled;
		}
	}
}
