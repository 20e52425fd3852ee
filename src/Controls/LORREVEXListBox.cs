/*
 * A list box whose real enabled state is worked out from five settings: a requested Enabled flag,
 * the current test mode and user level, and the lowest test mode and user level allowed. Each
 * setter stores its value and then recomputes, so the settings can be assigned in any order.
 */
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Controls
{
	public class LORREVEXListBox : ListBox
	{
		TestMode		allowedTestMode;
		UserLevel		allowedUserLevel;
		bool			enabled;
		TestMode		testMode;
		UserLevel		userLevel;

		public LORREVEXListBox()
		{
			allowedUserLevel	= UserLevel.Operator;
			userLevel			= UserLevel.Operator;
			allowedTestMode		= TestMode.None;
			testMode			= TestMode.None;
			enabled				= true;
		}

	#region Property TestMode
		public TestMode TestMode
		{
			get { return(testMode); }
			set
			{
				testMode	= value;
				EnableControl();
			}
		}	
	#endregion
	#region Property Enabled
		/// <summary>
		/// Declared with new, so it hides Control.Enabled; code that holds this object as a ListBox
		/// or Control writes base.Enabled directly and bypasses the gating.
		/// </summary>
		public new bool Enabled
		{
			get { return(enabled); }
			set
			{
				enabled	= value;
				EnableControl();
			}
		}	
	#endregion
	#region Property AllowedTestMode
		public TestMode AllowedTestMode
		{
			get { return(allowedTestMode); }
			set
			{
				allowedTestMode	= value;
				EnableControl();
			}
		}	
	#endregion
	#region Property UserLevel
		public UserLevel UserLevel
		{
			get { return(userLevel); }
			set
			{
				userLevel	= value;
				EnableControl();
			}
		}	
	#endregion
	#region Property AllowedUserLevel
		public UserLevel AllowedUserLevel
		{
			get { return(allowedUserLevel); }
			set
			{
				allowedUserLevel	= value;
				EnableControl();
			}
		}	
		private void EnableControl()
		{
			// Enabled only when requested, testMode is at least allowedTestMode and userLevel is
			// not below allowedUserLevel; with the constructor defaults all three hold.
			bool	b = enabled && 
						((testMode >= allowedTestMode) &&
						 (!(userLevel < allowedUserLevel)));
			// The base property is written only when the computed value differs from it.
			if(base.Enabled != b) base.Enabled = b;
		}
	#endregion
	}
}
