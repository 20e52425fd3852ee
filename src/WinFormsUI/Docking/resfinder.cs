/*
 * Declares an empty internal class with only a public parameterless constructor and no other
 * members.
 */
using System.Resources;
using LORREVEX.Framework.WinFormsUI.Docking.Helpers;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	internal class resfinder
	{
		public resfinder()
		{
			
		}
	}
}
