#region using
using System.Windows.Forms;
using LORREVEX.Framework.Options;
using System.ComponentModel.Design;
#endregion

namespace LORREVEX.Framework.Controls {
	/// <summary>
	/// LORREVEXComboBox class
	/// </summary>
	public sealed class LORREVEXComboBox : ComboBox {
		/// <summary>
		/// allowedTestMode
		/// </summary>
		TestMode allowedTestMode = TestMode.None;
		/// <summary>
		/// allowedUserLevel
		/// </summary>
		UserLevel allowedUserLevel = UserLevel.Operator;
		/// <summary>
		/// enabled
		/// </summary>
		bool enabled = true;
		/// <summary>
		/// testMode
		/// </summary>
		TestMode testMode = TestMode.None;
		/// <summary>
		/// userLevel
		/// </summary>
		UserLevel userLevel = UserLevel.Operator;

		/// <summary>
		/// TestMode
		/// </summary>
		public TestMode TestMode {
			get => testMode;
			set {
				testMode = value;
				EnableControl();
			}
		}

		/// <summary>
		/// Enabled
		/// </summary>
		public new bool Enabled {
			// This hides Control.Enabled. Code that sets Enabled through a ComboBox or Control
			// reference skips the test mode and user level rule.
			get => enabled;
			set {
				enabled = value;
				EnableControl();
			}
		}

		/// <summary>
		/// AllowedTestMode
		/// </summary>
		public TestMode AllowedTestMode {
			get => allowedTestMode;
			set {
				allowedTestMode = value;
				EnableControl();
			}
		}

		/// <summary>
		/// UserLevel
		/// </summary>
		public UserLevel UserLevel {
			get => userLevel;
			set {
				userLevel = value;
				EnableControl();
			}
		}

		/// <summary>
		/// AllowedUserLevel
		/// </summary>
		public UserLevel AllowedUserLevel {
			get => allowedUserLevel;
			set {
				allowedUserLevel = value;
				EnableControl();
			}
		}

		/// <summary>
		/// EnableControl
		/// </summary>
		void EnableControl() {
			// Enabled only if the own flag is set, testMode is at least allowedTestMode, and
			// userLevel is at least allowedUserLevel. This relies on the enums' numeric order.
			// With the defaults, the control is enabled.
			bool enable = enabled && (testMode >= allowedTestMode) && !(userLevel < allowedUserLevel);
			// base.Enabled is only assigned when the computed state differs from the current one.
			if (base.Enabled != enable) 
				base.Enabled = enable;
		}
	}
}
