/*
 * A numeric up-down that enables itself only when its own Enabled flag is true, the test mode
 * reaches the allowed test mode, and the user level reaches the allowed user level. Every property
 * setter saves its value and calls EnableControl, which writes the combined result to the base
 * control only if it differs from the current state.
 */
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Controls {
    public class LORREVEXNumericUpDown : NumericUpDown {

        public TestMode TestMode {
            get { return testMode; }
            set {
                testMode = value;
                EnableControl();
            }
        }

        /// <summary>
        /// Hides the base property: reading it gives the requested flag, not the displayed state,
        /// which may still be disabled by a failed mode or level check.
        /// </summary>
        public bool Enabled {
            get { return enabled; }
            set {
                enabled = value;
                EnableControl();
            }
        }

        public TestMode AllowedTestMode {
            get { return allowedTestMode; }
            set {
                allowedTestMode = value;
                EnableControl();
            }
        }
        public UserLevel UserLevel {
            get { return userLevel; }
            set {
                userLevel = value;
                EnableControl();
            }
        }
        public UserLevel AllowedUserLevel {
            get { return allowedUserLevel; }
            set {
                allowedUserLevel = value;
                EnableControl();
            }
        }

        private void EnableControl() {
            // Ordering follows the enums' underlying values; raising AllowedUserLevel above the
            // current UserLevel disables the control even while the Enabled flag is true.
            bool enabled = this.enabled && testMode >= allowedTestMode && userLevel >= allowedUserLevel;
            if (base.Enabled != enabled) {
                base.Enabled = enabled;
            }
        }

        /// <summary>
        /// Each current value starts equal to its allowed minimum so both checks pass, and because
        /// fields are set directly no EnableControl call happens during construction.
        /// </summary>
        public LORREVEXNumericUpDown() {
            allowedUserLevel = UserLevel.Operator;
            userLevel = UserLevel.Operator;
            allowedTestMode = TestMode.None;
            testMode = TestMode.None;
            enabled = true;
        }

        private TestMode allowedTestMode;
        private UserLevel allowedUserLevel;
        private bool enabled;
        private TestMode testMode;
        private UserLevel userLevel;
    }
}
