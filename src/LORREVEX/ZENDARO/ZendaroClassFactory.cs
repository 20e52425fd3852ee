/*
 * Serves COM's requests for ZendaroComServerObject: CreateInstance builds a new object for each
 * call and returns the asked-for interface pointer, and LockServer moves the shared
 * ZendaroComServer lock count.
 */
using System;
using System.Runtime.InteropServices;
using LORREVEX.Framework.ComServer;

namespace LORREVEX.ZENDARO
{
   /// <summary>
   /// The class factory COM asks for ZendaroComServerObject: hands out new objects through a
   /// COM-callable wrapper and locks the server while a client asks it to.
   /// </summary>
   [ComVisible(true)]
   [ClassInterface(ClassInterfaceType.None)]
   public class ZendaroClassFactory : IClassFactory
   {
      private const int ClassENoAggregation = unchecked((int)0x80040110);
      private const int ENoInterface = unchecked((int)0x80004002);
      private static readonly Guid IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

      public int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
      {
         // Cleared first so each failure return leaves the out pointer zero.
         ppvObject = IntPtr.Zero;
         // Aggregation is refused before any object is built.
         if (pUnkOuter != IntPtr.Zero)
            return ClassENoAggregation;
         ZendaroComServerObject server = new ZendaroComServerObject();
         // Only IUnknown and IZendaroComServerInterface are served; any other interface id returns
         // ENoInterface.
         if (riid == IUnknown)
            ppvObject = Marshal.GetIUnknownForObject(server);
         else if (riid == typeof(IZendaroComServerInterface).GUID)
            ppvObject = Marshal.GetComInterfaceForObject(server, typeof(IZendaroComServerInterface));
         else
            return ENoInterface;
         // 0 is S_OK.
         return 0;
      }

      public int LockServer(bool fLock)
      {
         if (fLock)
            ZendaroComServer.Instance.Lock();
         else
            ZendaroComServer.Instance.Unlock();
         return 0;
      }
   }
}
