/*
 * A tree view whose real enabled state combines its own Enabled flag with the current user level
 * and test mode, each compared against the minimum this control allows. Every property setter
 * stores its value and then calls EnableControl, which recomputes the state and pushes it to the
 * base control, so the properties can be set in any order.
 */
using LORREVEX.Framework.Options;


namespace LORREVEX.Framework.Controls
{
    public class LORREVEXTreeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// Field initializers run before this constructor body, so EnableControl sees the defaults
        /// and syncs the base state from the start.
        /// </summary>
        public LORREVEXTreeView() : base()
        {
            EnableControl();
        }

        /// <summary>
        /// The allowed values are minimums: the control stays enabled only while the current user
        /// level and test mode are at least these.
        /// </summary>
        UserLevel allowedUserLevel = UserLevel.Operator;
        UserLevel userLevel = UserLevel.Operator;
        TestMode allowedTestMode = TestMode.None;
        TestMode testMode = TestMode.None;
        bool enabled = true;
        public TestMode TestMode
        {
            set
            {
                testMode = value;
                EnableControl();
            }
            get
            {
                return testMode;
            }
        }
        /// <summary>
        /// Hides the base property, so code reaching the control through a TreeView or Control
        /// reference reads and writes base.Enabled and skips this logic.
        /// </summary>
        public new bool Enabled
        {
            set
            {
                enabled = value;
                EnableControl();
            }
            get
            {
                return enabled;
            }
        }
        public TestMode AllowedTestMode
        {
            set
            {
                allowedTestMode = value;
                EnableControl();
            }
            get
            {
                return allowedTestMode;
            }
        }
        public UserLevel UserLevel
        {
            set
            {
                userLevel = value;
                EnableControl();
            }
            get
            {
                return userLevel;
            }
        }
        public UserLevel AllowedUserLevel
        {
            set
            {
                allowedUserLevel = value;
                EnableControl();
            }
            get
            {
                return allowedUserLevel;
            }
        }
        void EnableControl()
        {
            // For example, with Enabled true and testMode equal to allowedTestMode, a userLevel
            // below allowedUserLevel still yields false.
            bool setEnabled = enabled && testMode >= allowedTestMode && !(userLevel < allowedUserLevel);

            // Writes only on change, so setting the base property does not repeat when the outcome
            // is unchanged.
            if (base.Enabled != setEnabled)
            {
                base.Enabled = setEnabled;
            }

        }
    }
}
