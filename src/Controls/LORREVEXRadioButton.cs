/*
 * A radio button that is enabled only while its own Enabled flag is set, TestMode >=
 * AllowedTestMode and UserLevel >= AllowedUserLevel, compared as enum values. Every setter saves
 * its field and calls EnableControl, so the settings may arrive in any order.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Controls
{
	public class LORREVEXRadioButton : RadioButton
	{

		private TestMode allowedTestMode = TestMode.None;
		private UserLevel allowedUserLevel = UserLevel.Operator;
		private bool enabled = true;
		private TestMode testMode = TestMode.None;
		private UserLevel userLevel = Framework.Options.UserLevel.Operator;

		public LORREVEXRadioButton()
			: base()
		{
			EnableControl();
		}

		public TestMode TestMode
		{
			get
			{
				return testMode;
			}
			set
			{
				testMode = value;
				EnableControl();
			}
		}

		/// <summary>
		/// Hides Control.Enabled; a caller holding the button as a Control sets base.Enabled past
		/// the gates.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
				EnableControl();
			}
		}

		public TestMode AllowedTestMode
		{
			get
			{
				return allowedTestMode;
			}
			set
			{
				allowedTestMode = value;
				EnableControl();
			}
		}

		public UserLevel UserLevel
		{
			get
			{
				return userLevel;
			}
			set
			{
				userLevel = value;
				EnableControl();
			}
		}

		public UserLevel AllowedUserLevel
		{
			get
			{
				return allowedUserLevel;
			}
			set
			{
				allowedUserLevel = value;
				EnableControl();
			}
		}

		private void EnableControl()
		{
			// Under the field defaults each current value equals its allowed value, so the button
			// starts enabled.
			bool tempEnabled = enabled
				&& testMode >= allowedTestMode
				&& userLevel >= allowedUserLevel;
			if (base.Enabled != tempEnabled)
				base.Enabled = tempEnabled;
		}
	}
}
