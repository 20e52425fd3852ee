using System.IO;
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.TestManager
{
	/// <summary>
	/// A test step seen from the test manager: a COM event source for ICallBackEvents. The test
	/// manager runs the script and sets global variables in its event handlers, synchronously, so
	/// an Interpreter's parameters can be read and written while the handler runs.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(ICallBackEvents))]
	public class Step
	{
		public delegate void ExecuteInterpreterEventHandler(string text);

		public delegate void SetGlobalVarEventHandler(string name, string value);

		public event ExecuteInterpreterEventHandler ExecuteInterpreterEvent;

		public event SetGlobalVarEventHandler SetGlobalVarEvent;

		/// <summary>
		/// Hands the text of the script file to the test manager.
		/// </summary>
		public void ExecuteInterpreter(string file)
		{
			if (ExecuteInterpreterEvent != null)
				ExecuteInterpreterEvent(File.ReadAllText(file));
		}

		public void SetGlobalVar(string name, string value)
		{
			if (SetGlobalVarEvent != null)
				SetGlobalVarEvent(name, value);
		}
	}
}
