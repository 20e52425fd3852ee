using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace LORREVEX.Framework.ComServer
{
    /// <devdoc>
    ///     This represents the unsafe native win32 MSG structure. It is the
    ///     unsafe version of the Win32Message structure.  This is used in the filtering
    ///     messages from the message loop
    /// </devdoc>
    [StructLayout(LayoutKind.Sequential)]
    public struct Msg
    {
        /// <include file='doc\NativeMethods.uex' path='docs/doc[@for="MSG.hWnd"]/*' />
        /// <devdoc>
        ///     The window handle
        /// </devdoc>
        public IntPtr hWnd;

        /// <include file='doc\NativeMethods.uex' path='docs/doc[@for="MSG.message"]/*' />
        /// <devdoc>
        ///     The Window message
        /// </devdoc>
        public uint message;

        /// <include file='doc\NativeMethods.uex' path='docs/doc[@for="MSG.wParam"]/*' />
        /// <devdoc>
        ///     the wParam
        /// </devdoc>
        public IntPtr wParam;

        /// <include file='doc\NativeMethods.uex' path='docs/doc[@for="MSG.lParam"]/*' />
        /// <devdoc>
        ///     the lParam
        /// </devdoc>
        public IntPtr lParam;

        /// <include file='doc\NativeMethods.uex' path='docs/doc[@for="MSG.time"]/*' />
        /// <devdoc>
        ///     The time message was posted
        /// </devdoc>
        public uint time;

        /// <include file='doc\NativeMethods.uex' path='docs/doc[@for="MSG.pt"]/*' />
        /// <devdoc>
        ///     the Point where the Mouse was when the message was posted converted to a
        ///     managed Point object
        /// </devdoc>
        public MsgPoint pt;
    }
}
