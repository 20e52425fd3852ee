using System.Windows.Forms;
using System.Runtime.InteropServices;

using LORREVEX.Framework.Logger;
using LORREVEX.Framework.Options;
using LORREVEX.Forms;

namespace LORREVEX.ZENDARO
{
  /// <summary>
  /// Script-Klasse für Interaktion mit einem ZENDARO Hauptprogramm
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class ZendaroScript : LORREVEX.Framework.Interface.Script
  {
    #region Public Methods

    /// <summary>
    /// Main Constructor
    /// </summary>
    public ZendaroScript() 
    {
    }

    /// <summary>
    /// Casts the script's Interface, so it only works when that interface is a ZendaroInterface.
    /// </summary>
    public ZendaroInterface Zendaro { get { return (ZendaroInterface)Interface; } }

    #endregion Public Methods
  } // end of class ZendaroScript

  /// <summary>
  /// Base class to make the ref counting easy.
  /// Increases COM lock count on construction and
  /// decreases it on destruction.
  /// </summary>
  [ComVisible(false)]
  public class ReferenceCountedObject
  {
    /// <summary>
    /// Each instance holds a lock on the COM server for as long as it lives.
    /// </summary>
    public ReferenceCountedObject()
    {
      ZendaroComServer.Instance.Lock();
    }
    /// <summary>
    /// Runs only when the garbage collector finalizes the object, so the unlock happens at an
    /// unpredictable time.
    /// </summary>
    ~ReferenceCountedObject()
    {
      ZendaroComServer.Instance.Unlock();
    }
  }
}
