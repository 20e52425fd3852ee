namespace LORREVEX.Framework.TestManager
{
	/// <summary>
	/// A parameter of Interpreter.Execute that the procedure can change: Value goes in as Pn and
	/// holds Pn after the run.
	/// </summary>
	public class IPParam
	{
		public object Value { get; set; }
	}
}
