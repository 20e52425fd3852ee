/*
 * A user control whose real enabled state is computed from five settings. Every setter stores its
 * value and then calls EnableControl, which combines them, so the properties may be set in any
 * order.
 */
using System.Drawing;
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Analog input channel: enabled only when Enabled is set, the test mode reaches
	/// AllowedTestMode and the user level reaches AllowedUserLevel, like the LORREVEX controls.
	/// </summary>
	[ToolboxBitmap(typeof(Led), "AnalogInputControl.bmp")]
	public class AnalogInputControl : UserControl
	{
		private TestMode allowedTestMode = TestMode.None;
		private UserLevel allowedUserLevel = UserLevel.Operator;
		private bool enabled = true;
		private TestMode testMode = TestMode.None;
		private UserLevel userLevel = UserLevel.Operator;

		public TestMode TestMode
		{
			get { return testMode; }
			set { testMode = value; EnableControl(); }
		}

		/// <summary>
		/// Hides Control.Enabled, so setting it only records the wish; the base value holds the
		/// combined result.
		/// </summary>
		public new bool Enabled
		{
			get { return enabled; }
			set { enabled = value; EnableControl(); }
		}

		public TestMode AllowedTestMode
		{
			get { return allowedTestMode; }
			set { allowedTestMode = value; EnableControl(); }
		}

		public UserLevel UserLevel
		{
			get { return userLevel; }
			set { userLevel = value; EnableControl(); }
		}

		public UserLevel AllowedUserLevel
		{
			get { return allowedUserLevel; }
			set { allowedUserLevel = value; EnableControl(); }
		}

		private void EnableControl()
		{
			// Relies on the numeric order of the TestMode and UserLevel enums: a setting passes
			// when its value is at least the allowed one.
			bool tempEnabled = enabled && testMode >= allowedTestMode && userLevel >= allowedUserLevel;
			// Writes base.Enabled only when the combined result differs from the current value.
			if (base.Enabled != tempEnabled)
				base.Enabled = tempEnabled;
		}
	}
}
