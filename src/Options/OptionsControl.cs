using System.Collections.Generic;
using System.Windows.Forms;

namespace LORREVEX.Framework.Options
{
	/// <summary>
	/// Base of an options page shown by OptionsBaseControl. Its controls bind to the options
	/// through their Tag ("Property:DataMember"); Nodes is the category path of its tree node.
	/// </summary>
	public class OptionsControl : UserControl
	{
		public OptionsControl()
		{
			Title = string.Empty;
			Hint = string.Empty;
			InstanceNumber = -1;
			InstanceName = string.Empty;
			InstanceNameDataSource = string.Empty;
			Nodes = new string[0];
		}

		public string Title { get; set; }

		public string Hint { get; set; }

		public int InstanceNumber { get; set; }

		public string InstanceName { get; set; }

		public string InstanceNameDataSource { get; set; }

		public IEnumerable<string> Nodes { get; set; }

		public TreeNode TreeNode { get; set; }
	}
}
