using System.Windows.Forms;
using System.Runtime.InteropServices;

using LORREVEX.ZENDARO;
using LORREVEX.Forms;
using LORREVEX.Framework.Interface;
using LORREVEX.Framework.Options;

namespace LORREVEX.ZENDARO
{
   /// <summary>
   /// Summary description for ZendaroInterface.
   /// </summary>

   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class ZendaroInterface : Framework.Interface.Interface
   {
      public ZendaroInterface()
      {
         // COM creates this class through the parameterless constructor. That path starts its own
         // ZendaroProgram loop with CanClose off and binds this interface to it.
         Initialize((new ZendaroProgram() { CanClose = false }).ThreadedMainLoop());
      }

      /// <summary>
      /// With this overload, an existing main form hosts the interface and no new program loop is
      /// started.
      /// </summary>
      public ZendaroInterface(Framework.Forms.MainForm mainForm)
      : base(mainForm)
      {
      }

      public string GetSerialNumber()
      {
         // Each member runs its work through MainForm's invoke helpers instead of calling the
         // adapter directly on the COM caller's thread. The cast assumes MainForm is an
         // ZendaroMainForm.
         return MainForm.SafeStringInvoke(new StringDelegate(delegate() { return ((ZendaroMainForm)MainForm).Adapter.GetSerialNumber(); }));
      }

      public string GetStatus()
      {
         return MainForm.SafeStringInvoke(new StringDelegate(delegate() { return ((ZendaroMainForm)MainForm).Adapter.GetStatus(); }));
      }

      public void TestError(int errorNumber, string errorText)
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.TestError(errorNumber, errorText); }));
      }

      public void RepeatTest()
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.RepeatTest(); }));
      }

      public void RequestStatus()
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.RequestStatus(); }));
      }

      public void TestEnd()
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.TestEnd(); }));
      }

      public void ClearSerialNumber()
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.ClearSerialNumber(); }));
      }

      public void ClearStatus()
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.ClearStatus(); }));
      }

      public void TestResult(string serialNumber, bool pass, string[] names, string[] values)
      {
         // The final adapter argument is always false here. Nothing checks that names and values
         // have matching lengths.
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Adapter.TestResult(serialNumber, pass, names, values, false); }));
      }

      public void Send(TraceLevel traceLevel, string comment, string sendMessage)
      {
         MainForm.SafeVoidInvoke(new VoidDelegate(delegate() { ((ZendaroMainForm)MainForm).Communication.Send(traceLevel, comment, sendMessage); }));
      }

      public string Receive(TraceLevel traceLevel, string comment, string sendMessage)
      {
         // A given message is sent first, so that the read that follows can answer it.
         if (!string.IsNullOrEmpty(sendMessage))
            Send(traceLevel, comment, sendMessage);

         return MainForm.SafeStringInvoke(new StringDelegate(delegate() { return ((ZendaroMainForm)MainForm).Communication.Receive(traceLevel); }));
      }
   }
}
