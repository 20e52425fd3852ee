/*
 * Hosts a designer surface's view inside a user control. The constructor names and sizes the
 * control, then InitializeHost stores the surface and docks its view to fill the control. The
 * stored surface backs the HostSurface and DesignerHost properties, and DesignerHost asks it for
 * its IDesignerHost service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LORREVEX.Framework.Designer
{
    public class HostControl : System.Windows.Forms.UserControl
    {
        #region private member
        private HostSurface hostSurface;
        #endregion

        #region Konstruktor

        public HostControl(HostSurface hostSurface)
        {
            InitializeComponent();
            InitializeHost(hostSurface);
        }

        #endregion

        #region Component Designer generierter Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // HostControl Initial
            // 
            this.Name = "HostControl";
            this.Size = new System.Drawing.Size(268, 224);
        }

        #endregion

        #region internal methods
        internal void InitializeHost(HostSurface inititalHostSurface)
        {
            try
            {
                // A null surface returns early and leaves any stored surface in place.
                if (inititalHostSurface == null) return;
                hostSurface = inititalHostSurface;

                // A view that is not a Control is still stored, but nothing is docked.
                Control c = hostSurface.View as Control;
                if (c != null)
                {
                    c.Parent = this;
                    c.Dock = DockStyle.Fill;
                    c.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the trace and swallowed, so construction carries on.
                Trace.WriteLine(ex.ToString());
            }
        }
        #endregion internal methods

        #region properties
        public HostSurface HostSurface
        {
            get
            {
                return hostSurface;
            }
        }
        public IDesignerHost DesignerHost
        {
            get
            {
                // The field is read directly, so a surface must have been set; a null service
                // comes back as null.
                return (IDesignerHost)hostSurface.GetService(typeof(IDesignerHost));
            }
        }
        #endregion properties
    }
}
