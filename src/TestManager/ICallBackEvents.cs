/*
 * IDispatch callback interface whose two events are called through the fixed dispatch IDs 1 and 2.
 */
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.TestManager
{
    [Guid("6012ceb0-c826-11dc-95ff-0800200c9a66"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICallBackEvents
    {
        [DispId(1)]
        void ExecuteInterpreterEvent( string text);
  
        [DispId(2)]
        void SetGlobalVarEvent(string name, string value);
    }
}
