using System.Runtime.InteropServices;

namespace LORREVEX.Framework.Tools
{
	/// <summary>
	/// Provides access to functions in tools.
	/// </summary>
	public class ToolsWrapper
	{
		#region Register-Form

		/// <summary>
		/// Displays the 'Register Software'-Form
		/// </summary>
		/// <param name="programName">Name of the software to be registered</param>
		[System.Runtime.InteropServices.DllImport("tools.dll", EntryPoint = "ShowRegisterFormEx" )]
		public static extern void ShowRegisterFormEx( string programName, string applicationName );

		/// <summary>
		/// Checks if the "Register Software" Form has been filled out already
		/// </summary>
		/// <param name="programName">Name of the software to check</param>
		/// <returns>Returns 1 if registering has been done already</returns>
		[DllImport("tools.dll", EntryPoint = "IsRegisteredEx" )]
		public static extern int IsRegisteredEx( string programName, string applicationName, string searchPath );

		/// <summary>
		/// Without an EntryPoint, the export is looked up by the method name Close. tools.dll is
		/// loaded on the first call into any of these imports, which throws DllNotFoundException if
		/// it cannot be found.
		/// </summary>
		[DllImport("tools.dll" )]
		public static extern void Close( );

		#endregion
	}
}
