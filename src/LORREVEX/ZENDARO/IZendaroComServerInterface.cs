/*
 * COM-visible interface under a fixed GUID that exposes the ZendaroInterface and framework
 * Interface objects, plus Init and Close calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LORREVEX.Framework.ComServer;

namespace LORREVEX.ZENDARO
{
    [Guid("751c4d0f-f132-413a-bbdb-43ac74f77079")]
    [ComVisible(true)]
    public interface IZendaroComServerInterface
    {
        ZendaroInterface ZendaroInterface { get; }
        LORREVEX.Framework.Interface.Interface Interface { get; }
        /// <summary>
        /// Init takes window behaviour flags and two strings, setup and instance.
        /// </summary>
        void Init(bool canClose, bool hideOnExit, bool showInTaskBar, bool toolWindow, bool hideOnStartup, bool showSplashScreen, string setup, string instance);
        void Close();
        
    }
}
