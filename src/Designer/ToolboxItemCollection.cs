using System.Collections.Generic;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// The tools of one toolbox tab, in the order of the toolbox file.
	/// </summary>
	public class ToolboxItemCollection : List<ToolboxItem>
	{
	}
}
