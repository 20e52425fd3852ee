/*
 * A panel that enables itself only when its own enabled flag is set and the current test mode and
 * user level both reach their required minimums. Each property setter stores its value and then
 * recomputes the inherited Enabled state.
 */
using System.Drawing;

using LORREVEX.Framework;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Controls
{
	[ToolboxBitmap(typeof(System.Windows.Forms.Panel))]
	public class LORREVEXPanel : System.Windows.Forms.Panel
	{
		private  UserLevel			allowedUserLevel;
		private  UserLevel			userLevel;
        private  TestMode        	allowedTestMode;
		private  TestMode        	testMode;
		private  bool 	             enabled;

		public LORREVEXPanel()
		{
			allowedUserLevel = UserLevel.Operator;
			userLevel        = UserLevel.Operator;
			allowedTestMode  = TestMode.None;
			testMode         = TestMode.None;
			enabled          = true;
			EnableControl();
		}

		public TestMode TestMode
		{
			get {return testMode;}
			set
			{
				testMode = value; 
				EnableControl();
			}
		}

		public bool Enabled
		{
			get {return enabled;}
			set
			{
				enabled = value; 
				EnableControl();
			}
		}


		public TestMode AllowedTestMode
		{
			get { return allowedTestMode; }
			set
			{
				allowedTestMode = value;
				EnableControl();
			}
		}


		public UserLevel UserLevel
		{
			get { return userLevel; }
			set
			{
				userLevel = value;
				EnableControl();
			}
		}	
	
		public UserLevel AllowedUserLevel
		{
			get { return allowedUserLevel; }
			set
			{
				allowedUserLevel = value;
				EnableControl();
			}
		}	
	
		
		private void EnableControl()
		{
			// Enum values compare by their underlying numbers, so each current value must be at or
			// past its required one. With the constructor defaults both pairs are equal and the
			// panel starts enabled.
			bool isOKToEnable = enabled 
				&& (this.testMode >=  this.allowedTestMode) 
				&& (this.userLevel >= this.allowedUserLevel);

			if (base.Enabled != isOKToEnable)
			{
				base.Enabled = isOKToEnable;
			}
		}
	}
}
