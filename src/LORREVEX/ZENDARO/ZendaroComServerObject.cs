using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LORREVEX.Forms;

namespace LORREVEX.ZENDARO
{
   /// <summary>
   /// The object remote test systems create through COM: Init starts a ZENDARO program on its
   /// own thread, the interfaces drive it, Close ends it.
   /// </summary>
   [Guid("3f2a6c1e-8b4d-4e1a-9c7f-2d5b8e0a6f41")]
   [ComVisible(true)]
   [ClassInterface(ClassInterfaceType.None)]
   public class ZendaroComServerObject : ReferenceCountedObject, IZendaroComServerInterface
   {
      private ZendaroInterface zendaroInterface;

      public ZendaroInterface ZendaroInterface
      {
         get { return zendaroInterface; }
      }

      public LORREVEX.Framework.Interface.Interface Interface
      {
         get { return zendaroInterface; }
      }

      /// <summary>
      /// setup names a preset file to load, instance the name shown in the window title. No
      /// splash screen is shown.
      /// </summary>
      public void Init(bool canClose, bool hideOnExit, bool showInTaskBar, bool toolWindow, bool hideOnStartup, bool showSplashScreen, string setup, string instance)
      {
         ZendaroMainForm mainForm = (ZendaroMainForm)new ZendaroProgram { CanClose = canClose && !hideOnExit }.ThreadedMainLoop();
         zendaroInterface = new ZendaroInterface(mainForm);
         mainForm.SafeVoidInvoke(delegate
         {
            if (setup != string.Empty)
               mainForm.LoadPresetFromFile(setup, true);
            if (instance != string.Empty)
               mainForm.Text += " - " + instance;
            mainForm.ShowInTaskbar = showInTaskBar;
            if (toolWindow)
               mainForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            if (hideOnStartup)
               mainForm.Hide();
         }, true);
      }

      public void Close()
      {
         zendaroInterface.Close();
      }
   }
}
