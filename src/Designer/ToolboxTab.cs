using System.ComponentModel;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// Holds a tab title and its tools; both stay null until assigned.
	/// </summary>
	public class ToolboxTab
	{
		/// <summary>
		/// This name will be displayed as a tab title in the toolbox
		/// </summary>
		public string Name
		{
			get { return name; }
			set{name=value;}
		}
		/// <summary>
		/// this is a collection of tools that will be shown as icons on a given tab
		/// </summary>
		public ToolboxItemCollection ToolboxItems
		{
			get { return toolboxItemCollection; }
			set{toolboxItemCollection=value;}
		}
		public ToolboxTab(){}

		private string name;
		private ToolboxItemCollection toolboxItemCollection;
	}
}
