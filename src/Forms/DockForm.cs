/*
 * A dockable window base that keeps a logger, trace, title, optional instance number and layout
 * key, and pushes its test mode and user level down to the custom controls it hosts. The
 * constructors set the caption, hide-on-close and initial modes, then InitializeComponent hooks
 * VisibleChanged. Setting UserLevel or TestMode, or the form becoming visible, calls
 * UpdateRemoteMode, which walks the control tree only while visible and only when the values
 * differ from the last ones pushed. GetPersistString builds the key the docking layout uses to
 * identify this window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Controls;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.WinFormsUI.Docking;

namespace LORREVEX.Framework.Forms
{
	public class DockForm : DockContent
	{
		private System.ComponentModel.IContainer components;
		private TestMode testMode = TestMode.None;
		private UserLevel userLevel;
		/// <summary>
		/// Last test mode and user level pushed to the controls; UpdateRemoteMode compares against
		/// these to skip walks that would change nothing.
		/// </summary>
		private TestMode lastUsedTestMode;
		private UserLevel lastUsedUserLevel;
		/// <summary>
		/// Forces the first visible update to walk the controls even if the current values equal
		/// the default values the last-used fields start with.
		/// </summary>
		private bool firstRemoteModeUpdate = true;

		public DockForm()
		{
		}

		/// <summary>
		/// An instance of -1 means a single window shown with the bare title; otherwise the caption
		/// shows the zero-based instance plus one, so title "Log" with instance 0 reads "Log 1".
		/// </summary>
		public DockForm(Logger.Logger logger, Trace trace, string persistString, string title, int instance)
		{
			PersistString = persistString;
			// Fields are set directly rather than through the properties, so no UpdateRemoteMode
			// call happens while the form is still being built.
			userLevel = UserLevel.Developer;
			testMode = TestMode.None;
			Logger = logger;
			Trace = trace;
			HideOnClose = true;
			Title = title;
			Instance = instance;
			// Runs after the properties are set and wires VisibleChanged, which performs the first
			// push of modes once the window is shown.
			InitializeComponent();
			if (instance == -1)
			{
				Text = title;
				TabText = title;
				return;
			}
			string caption = title + " " + (instance + 1);
			Text = caption;
			TabText = caption;
		}

		/// <summary>
		/// Same as the persist-string overload but with an empty persist string, so
		/// GetPersistString falls back to the title.
		/// </summary>
		public DockForm(Logger.Logger logger, Trace trace, string title, int instance)
		{
			PersistString = string.Empty;
			userLevel = UserLevel.Developer;
			testMode = TestMode.None;
			Logger = logger;
			Trace = trace;
			HideOnClose = true;
			Title = title;
			Instance = instance;
			InitializeComponent();
			if (instance == -1)
			{
				Text = title;
				TabText = title;
				return;
			}
			string caption = title + " " + (instance + 1);
			Text = caption;
			TabText = caption;
		}

		/// <summary>
		/// Single-window overload: Instance is fixed at -1, and unlike the instance overloads it
		/// also turns on the inherited AutoTabIndex with a gap of 3.
		/// </summary>
		public DockForm(Logger.Logger logger, Trace trace, string title)
		{
			PersistString = string.Empty;
			AutoTabIndexGap = 3;
			AutoTabIndex = true;
			testMode = TestMode.None;
			userLevel = UserLevel.Developer;
			Logger = logger;
			Trace = trace;
			HideOnClose = true;
			Title = title;
			Instance = -1;
			InitializeComponent();
			Text = title;
			TabText = title;
		}

		public DockForm(Logger.Logger logger, Trace trace, string persistString, string title)
		{
			PersistString = persistString;
			AutoTabIndexGap = 3;
			AutoTabIndex = true;
			testMode = TestMode.None;
			userLevel = UserLevel.Developer;
			Logger = logger;
			Trace = trace;
			HideOnClose = true;
			Title = title;
			Instance = -1;
			InitializeComponent();
			Text = title;
			TabText = title;
		}

		/// <summary>
		/// Sealed so subclasses cannot change how the caption assigned in the constructors is
		/// stored.
		/// </summary>
		public sealed override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		public UserLevel UserLevel
		{
			get { return userLevel; }
			// Stores the value, then pushes it; while the form is hidden nothing is pushed until
			// VisibleChanged fires.
			set
			{
				userLevel = value;
				UpdateRemoteMode();
			}
		}

		public TestMode TestMode
		{
			get { return testMode; }
			set
			{
				testMode = value;
				UpdateRemoteMode();
			}
		}

		public string Title { get; private set; }

		public string PersistString { get; private set; }

		public Logger.Logger Logger { get; private set; }

		public Trace Trace { get; private set; }

		/// <summary>
		/// -1 when the window has no instance number; otherwise a zero-based index used in the
		/// caption and the persist key.
		/// </summary>
		protected int Instance { get; private set; }

		/// <summary>
		/// The main menu item that shows this window; set by MainForm.AddDockForm.
		/// </summary>
		public ToolStripMenuItem MainMenuItem { get; set; }

		/// <summary>
		/// Clears HideOnClose before the base teardown so the window is no longer set to hide
		/// instead of closing; any exception is logged with its stack trace and not rethrown.
		/// </summary>
		public override void Deinitialize()
		{
			try
			{
				HideOnClose = false;
				base.Deinitialize();
			}
			catch (Exception ex)
			{
				if (Logger != null)
				{
					Logger.Log(GetType().ToString(), LogLevel.Error, ex);
					Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
				}
			}
		}

		/// <summary>
		/// Example: TestMode set while hidden leaves lastUsedTestMode unchanged, so when the form
		/// is shown the values differ and the controls are updated then.
		/// </summary>
		public void UpdateRemoteMode()
		{
			if (Visible && (firstRemoteModeUpdate || lastUsedTestMode != testMode || lastUsedUserLevel != userLevel))
			{
				firstRemoteModeUpdate = false;
				EnableControls(Controls, testMode, userLevel);
				lastUsedTestMode = testMode;
				lastUsedUserLevel = userLevel;
			}
		}

		/// <summary>
		/// Walks the whole control tree recursively; matches use exact runtime types, so a control
		/// derived from one of these types is not updated itself, though its children are still
		/// visited. Each property is assigned only when it differs from the target value.
		/// </summary>
		private static void EnableControls(Control.ControlCollection controls, TestMode testMode, UserLevel userLevel)
		{
			foreach (Control control in controls)
			{
				if (control.GetType() == typeof (LORREVEXButton))
				{
					if (((LORREVEXButton) control).TestMode != testMode)
					{
						((LORREVEXButton) control).TestMode = testMode;
					}
					if (((LORREVEXButton) control).UserLevel != userLevel)
					{
						((LORREVEXButton) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXCheckBox))
				{
					if (((LORREVEXCheckBox) control).TestMode != testMode)
					{
						((LORREVEXCheckBox) control).TestMode = testMode;
					}
					if (((LORREVEXCheckBox) control).UserLevel != userLevel)
					{
						((LORREVEXCheckBox) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXCheckedListBox))
				{
					if (((LORREVEXCheckedListBox) control).TestMode != testMode)
					{
						((LORREVEXCheckedListBox) control).TestMode = testMode;
					}
					if (((LORREVEXCheckedListBox) control).UserLevel != userLevel)
					{
						((LORREVEXCheckedListBox) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXComboBox))
				{
					if (((LORREVEXComboBox) control).TestMode != testMode)
					{
						((LORREVEXComboBox) control).TestMode = testMode;
					}
					if (((LORREVEXComboBox) control).UserLevel != userLevel)
					{
						((LORREVEXComboBox) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXDataGridView))
				{
					if (((LORREVEXDataGridView) control).TestMode != testMode)
					{
						((LORREVEXDataGridView) control).TestMode = testMode;
					}
					if (((LORREVEXDataGridView) control).UserLevel != userLevel)
					{
						((LORREVEXDataGridView) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXListBox))
				{
					if (((LORREVEXListBox) control).TestMode != testMode)
					{
						((LORREVEXListBox) control).TestMode = testMode;
					}
					if (((LORREVEXListBox) control).UserLevel != userLevel)
					{
						((LORREVEXListBox) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXListView))
				{
					if (((LORREVEXListView) control).TestMode != testMode)
					{
						((LORREVEXListView) control).TestMode = testMode;
					}
					if (((LORREVEXListView) control).UserLevel != userLevel)
					{
						((LORREVEXListView) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXNumericUpDown))
				{
					if (((LORREVEXNumericUpDown) control).TestMode != testMode)
					{
						((LORREVEXNumericUpDown) control).TestMode = testMode;
					}
					if (((LORREVEXNumericUpDown) control).UserLevel != userLevel)
					{
						((LORREVEXNumericUpDown) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXRadioButton))
				{
					if (((LORREVEXRadioButton) control).TestMode != testMode)
					{
						((LORREVEXRadioButton) control).TestMode = testMode;
					}
					if (((LORREVEXRadioButton) control).UserLevel != userLevel)
					{
						((LORREVEXRadioButton) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXTextBox))
				{
					if (((LORREVEXTextBox) control).TestMode != testMode)
					{
						((LORREVEXTextBox) control).TestMode = testMode;
					}
					if (((LORREVEXTextBox) control).UserLevel != userLevel)
					{
						((LORREVEXTextBox) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (Visualization.AnalogInputControl))
				{
					if (((Visualization.AnalogInputControl) control).TestMode != testMode)
					{
						((Visualization.AnalogInputControl) control).TestMode = testMode;
					}
					if (((Visualization.AnalogInputControl) control).UserLevel != userLevel)
					{
						((Visualization.AnalogInputControl) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (Visualization.AnalogOutputControl))
				{
					if (((Visualization.AnalogOutputControl) control).TestMode != testMode)
					{
						((Visualization.AnalogOutputControl) control).TestMode = testMode;
					}
					if (((Visualization.AnalogOutputControl) control).UserLevel != userLevel)
					{
						((Visualization.AnalogOutputControl) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (Visualization.MuxDisplay))
				{
					if (((Visualization.MuxDisplay) control).TestMode != testMode)
					{
						((Visualization.MuxDisplay) control).TestMode = testMode;
					}
					if (((Visualization.MuxDisplay) control).UserLevel != userLevel)
					{
						((Visualization.MuxDisplay) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (Visualization.DigitalIoControl))
				{
					if (((Visualization.DigitalIoControl) control).TestMode != testMode)
					{
						((Visualization.DigitalIoControl) control).TestMode = testMode;
					}
					if (((Visualization.DigitalIoControl) control).UserLevel != userLevel)
					{
						((Visualization.DigitalIoControl) control).UserLevel = userLevel;
					}
				}
				else if (control.GetType() == typeof (LORREVEXPanel))
				{
					if (((LORREVEXPanel) control).TestMode != testMode)
					{
						((LORREVEXPanel) control).TestMode = testMode;
					}
					if (((LORREVEXPanel) control).UserLevel != userLevel)
					{
						((LORREVEXPanel) control).UserLevel = userLevel;
					}
				}
				// Recurses for every control, matched or not, so controls nested inside ordinary
				// containers are reached too.
				EnableControls(control.Controls, testMode, userLevel);
			}
		}

		/// <summary>
		/// Priority is persist string, then title, then full type name, each with "_" and the
		/// zero-based instance appended when there is one; e.g. persist string "Log" with Instance
		/// 2 gives "Log_2", while its caption reads "Log 3".
		/// </summary>
		public override string GetPersistString()
		{
			if (!string.IsNullOrEmpty(PersistString))
			{
				if (Instance == -1)
				{
					return PersistString;
				}
				return PersistString + "_" + Instance;
			}
			if (!string.IsNullOrEmpty(Title))
			{
				if (Instance == -1)
				{
					return Title;
				}
				return Title + "_" + Instance;
			}
			if (Instance == -1)
			{
				return GetType().ToString();
			}
			return GetType() + "_" + Instance;
		}

		/// <summary>
		/// VisibleChanged fires on both show and hide; modes are pushed only on show, and failures
		/// are logged rather than thrown out of the event.
		/// </summary>
		private void DockFormVisibleChanged(object sender, EventArgs e)
		{
			try
			{
				if (Visible)
				{
					UpdateRemoteMode();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(GetType().ToString(), LogLevel.Error, ex);
				Logger.Log(GetType().ToString(), LogLevel.ErrorTrace, ex.StackTrace);
			}
		}

		/// <summary>
		/// Visible stays true for a tab hidden behind another in the same pane, so this also
		/// returns false when the pane's active content is a different window.
		/// </summary>
		protected bool IsVisible()
		{
			var isVisible = Visible;
			if (isVisible && null != Pane && null != Pane.ActiveContent && Pane.ActiveContent != this)
			{
				isVisible = false;
			}
			return isVisible;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer setup; the VisibleChanged subscription here is what lets UpdateRemoteMode run
		/// when the window first appears.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(292, 266);
			Name = "DockForm";
			VisibleChanged += DockFormVisibleChanged;
			ResumeLayout(false);
		}

		#endregion
	}
}
