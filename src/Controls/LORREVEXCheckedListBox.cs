/*
 * A checked list box whose real enabled state combines three checks: its own Enabled flag, a test
 * mode at least equal to the allowed test mode, and a user level at least equal to the allowed
 * user level. Each property setter stores its value and then calls EnableControl, which recomputes
 * the combined result and writes it to the base control only when it changed.
 */
using System.Windows.Forms;
using LORREVEX.Framework.Options;

namespace LORREVEX.Framework.Controls {

    public class LORREVEXCheckedListBox : CheckedListBox {

        public TestMode TestMode {
            get { return testMode; }
            set {
                testMode = value;
                EnableControl();
            }
        }

        /// <summary>
        /// Hides the base Enabled property, so the getter returns the requested flag, which can be
        /// true while the control is shown disabled because a mode or level check fails.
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
            // Enum values compare by their underlying numbers, so a later-declared TestMode or
            // UserLevel counts as higher; with the constructor defaults (None against None,
            // Operator against Operator) both checks pass.
            bool enabled = this.enabled && testMode >= allowedTestMode && userLevel >= allowedUserLevel;
            if (base.Enabled != enabled) {
                base.Enabled = enabled;
            }
        }

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so EnableControl does not
        /// run here and base.Enabled keeps its own default until a property is set.
        /// </summary>
        public LORREVEXCheckedListBox() {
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
