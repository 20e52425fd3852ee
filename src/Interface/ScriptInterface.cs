/*
 * Exposes script-engine operations to COM clients by forwarding each call to
 * MainForm.ScriptEngine. Every member except WaitForUserScript wraps its engine call in an
 * anonymous delegate and hands it to MainForm's SafeVoidInvoke or SafeStringInvoke. The
 * string-returning members pass the engine's result back out unchanged. UserScript is the one
 * member with logic of its own: it asks for a script to be created when MainForm holds none, and
 * it never returns null.
 */
using System.Runtime.InteropServices;

using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.Interface
{
	/// <summary>
	/// ClassInterfaceType.None means COM generates no class interface, so COM callers reach these
	/// members only through IScriptInterface; a public member added here but not to that interface
	/// is not offered to COM.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class ScriptInterface : SubInterface, IScriptInterface
	{
		#region Constructor

		public ScriptInterface(MainForm mainForm) : base(mainForm)
		{
		}

		#endregion
		
		#region IScriptInterface implementation

		public void RunUserScript()
		{
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.RunScript(); }));
		}
		
		public void RunUserScriptByName(string name)
		{
			// Calls RunScriptByName with three true flags and hands nothing back to the COM
			// caller, unlike the overloads below, which forward async and return the engine's
			// string.
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.RunScriptByName(name, true, true, true); }));
		}

		public string RunUserScriptByNameNoParameter(string name, bool async)
		{
			// The nine string-returning RunUserScriptByName members differ only in which
			// RunScriptByName overload their argument types select: string, string[], double or
			// double[], each with or without a parameter name.
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async); }));
		}
		
		public string RunUserScriptByNameParameterString(string name, bool async, string parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterValue); }));
		}
		
		public string RunUserScriptByNameParameterStringArray(string name, bool async, string[] parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterValue); }));
		}
		
		public string RunUserScriptByNameParameterValue(string name, bool async, double parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterValue); }));
		}
		
		public string RunUserScriptByNameParameterValueArray(string name, bool async, double[] parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterValue); }));
		}

		public string RunUserScriptByNameParameterNameParameterString(string name, bool async, string parameterName, string parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterName, parameterValue); }));
		}
		
		public string RunUserScriptByNameParameterNameParameterStringArray(string name, bool async, string parameterName, string[] parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterName, parameterValue); }));
		}
		
		public string RunUserScriptByNameParameterNameParameterValue(string name, bool async, string parameterName, double parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterName, parameterValue); }));
		}
		
		public string RunUserScriptByNameParameterNameParameterValueArray(string name, bool async, string parameterName, double[] parameterValue)
		{
			return MainForm.SafeStringInvoke(new StringDelegate(delegate { return MainForm.ScriptEngine.RunScriptByName(name, async, parameterName, parameterValue); }));
		}

		/// <summary>
		/// Calls the engine directly instead of through a MainForm invoke wrapper, so whatever
		/// waiting WaitForScriptByName does takes place on the calling thread.
		/// </summary>
		public bool WaitForUserScript(string name, int millisecondsTimeout)
		{
			return MainForm.ScriptEngine.WaitForScriptByName(name, millisecondsTimeout);
		}
		
		public void Stop()
		{
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.StopScript(); }));
		}

		public void Load(string fileName)
		{
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.LoadScript(fileName); }));
		}
		
		public Script UserScript()
		{
			// When MainForm holds no script, CreateScript runs first through SafeVoidInvoke. If
			// MainForm.Script is still null afterwards, the ?? falls back to a new Script, so
			// callers always receive an object.
			if (MainForm.Script == null)
			{
				CreateScript();
			}
			return MainForm.Script ?? new Script();
		}
		public void Debug(object value)
		{
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.Debug(value); }));
		}
		public void Trace(object value)
		{
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.AddTrace(value); }));
		}
		
		public void CreateScript()
		{
			MainForm.SafeVoidInvoke(new VoidDelegate(delegate { MainForm.ScriptEngine.CreateScript(false, true); }));
		}
		#endregion
	}
}
