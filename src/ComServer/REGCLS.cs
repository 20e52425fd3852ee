/*
 * Registration flags for a COM class object; SINGLEUSE is zero, so it cannot be tested as a bit.
 */
using System;
namespace LORREVEX.Framework.ComServer
{
    [Flags]
    public enum REGCLS : uint
    {
        SINGLEUSE       = 0x0,
        MULTIPLEUSE     = 0x1,
        MULTI_SEPARATE  = 0x2,
        SUSPENDED       = 0x4,
        SURROGATE       = 0x8
    }
}
