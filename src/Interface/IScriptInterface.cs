/*
 * Parameterless delegate signatures for several return types, plus a COM-visible contract for
 * running user scripts by name. A script can be run with no parameter, or with one string, double
 * or array value, optionally under a parameter name. Each by-name variant that takes an async flag
 * returns a string. The remaining members wait on, stop, load or return a script.
 */
using System.Runtime.InteropServices;

namespace LORREVEX.Framework.Interface
{
    public delegate void VoidDelegate();
    public delegate string StringDelegate();
    public delegate string[] StringArrayDelegate();
    public delegate bool BoolDelegate();
    public delegate int IntDelegate();
    public delegate uint UintDelegate();
    public delegate double DoubleDelegate();
    public delegate double[] DoubleArrayDelegate();
    public delegate byte[] ByteArrayDelegate();
    public delegate byte ByteDelegate();
    public delegate double[][] DoubleArrayOfArraysDelegate();

    /// <summary>
    /// ComVisible(true) exposes the interface to COM clients even when the assembly default hides
    /// types.
    /// </summary>
    [ComVisibleAttribute(true)]   
    public interface IScriptInterface
    {
        void RunUserScript();
        void RunUserScriptByName(string name);
        /// <summary>
        /// The variants below all pass the async flag. They differ only in the parameter type and
        /// in whether a parameter name is given.
        /// </summary>
        string RunUserScriptByNameNoParameter(string name, bool async);
        string RunUserScriptByNameParameterString(string name, bool async, string parameterValue);
        string RunUserScriptByNameParameterStringArray(string name, bool async, string[] parameterValue);
        string RunUserScriptByNameParameterValue(string name, bool async, double parameterValue);
        string RunUserScriptByNameParameterValueArray(string name, bool async, double[] parameterValue);
        string RunUserScriptByNameParameterNameParameterString(string name, bool async, string parameterName, string parameterValue);
        string RunUserScriptByNameParameterNameParameterStringArray(string name, bool async, string parameterName, string[] parameterValue);
        string RunUserScriptByNameParameterNameParameterValue(string name, bool async, string parameterName, double parameterValue);
        string RunUserScriptByNameParameterNameParameterValueArray(string name, bool async, string parameterName, double[] parameterValue);

        /// <summary>
        /// The timeout is in milliseconds; the bool reports the wait's outcome.
        /// </summary>
        bool WaitForUserScript(string name, int millisecondsTimeout);
        void Stop();
        void Load(string fileName);
        Script UserScript();
        void Debug(object value);
        void CreateScript();
    }
}
