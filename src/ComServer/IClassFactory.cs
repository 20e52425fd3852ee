/*
 * COM class-factory interface, imported under its standard IID, through which a server hands out
 * object instances and keeps itself loaded.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.ComServer
{
    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
    public interface IClassFactory
    {
        /// <summary>
        /// PreserveSig hands the HRESULT back as an int instead of throwing on failure codes.
        /// </summary>
        [PreserveSig]
        int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        [PreserveSig]
        int LockServer(bool fLock);
    }
}
