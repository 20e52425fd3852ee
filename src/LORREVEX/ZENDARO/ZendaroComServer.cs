using System;
using System.Runtime.InteropServices;
using System.Threading;
using LORREVEX.Framework.ComServer;

namespace LORREVEX.ZENDARO
{
   /// <summary>
   /// The COM local server of ZENDARO: registers the class factory of ZendaroComServerObject
   /// and runs the message loop that keeps a COM-started program alive until the last lock is
   /// gone.
   /// </summary>
   public class ZendaroComServer
   {
      private const uint ClsctxLocalServer = 0x4;
      private const uint WmQuit = 0x0012;
      private static readonly ZendaroComServer instance = new ZendaroComServer();
      private int lockCount;
      private uint messageLoopThreadId;

      #region Win32
      [DllImport("ole32.dll")]
      private static extern int CoRegisterClassObject(ref Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] object unknown, uint classContext, REGCLS flags, out uint cookie);

      [DllImport("ole32.dll")]
      private static extern int CoResumeClassObjects();

      [DllImport("ole32.dll")]
      private static extern int CoRevokeClassObject(uint cookie);

      [DllImport("user32.dll")]
      private static extern int GetMessage(out Msg msg, IntPtr window, uint filterMin, uint filterMax);

      [DllImport("user32.dll")]
      private static extern bool TranslateMessage(ref Msg msg);

      [DllImport("user32.dll")]
      private static extern IntPtr DispatchMessage(ref Msg msg);

      [DllImport("user32.dll")]
      private static extern bool PostThreadMessage(uint threadId, uint msg, UIntPtr wParam, IntPtr lParam);

      [DllImport("kernel32.dll")]
      private static extern uint GetCurrentThreadId();
      #endregion

      public static ZendaroComServer Instance
      {
         get { return instance; }
      }

      /// <summary>
      /// Returns the new lock count.
      /// </summary>
      public int Lock()
      {
         return Interlocked.Increment(ref lockCount);
      }

      /// <summary>
      /// Returns the new lock count; the last unlock ends the message loop of a COM-started
      /// program.
      /// </summary>
      public int Unlock()
      {
         int count = Interlocked.Decrement(ref lockCount);
         if (count == 0 && messageLoopThreadId != 0)
            PostThreadMessage(messageLoopThreadId, WmQuit, UIntPtr.Zero, IntPtr.Zero);
         return count;
      }

      /// <summary>
      /// Started by Main when COM starts the program (-Embedding): offers the class factory to
      /// COM and runs the message loop until the last lock is released. Win32 only.
      /// </summary>
      public void Run()
      {
         messageLoopThreadId = GetCurrentThreadId();
         Guid classId = typeof(ZendaroComServerObject).GUID;
         uint cookie;
         Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref classId, new ZendaroClassFactory(), ClsctxLocalServer, REGCLS.MULTIPLEUSE | REGCLS.SUSPENDED, out cookie));
         Marshal.ThrowExceptionForHR(CoResumeClassObjects());
         try
         {
            Msg msg;
            while (GetMessage(out msg, IntPtr.Zero, 0, 0) > 0)
            {
               TranslateMessage(ref msg);
               DispatchMessage(ref msg);
            }
         }
         finally
         {
            CoRevokeClassObject(cookie);
         }
      }
   }
}
