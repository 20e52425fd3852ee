using System.Runtime.InteropServices;

namespace LORREVEX.Framework.ComServer
{
    /// <summary>
    /// The native POINT structure in a Msg: where the mouse was when the message was posted.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MsgPoint
    {
        public int x;
        public int y;
    }
}
