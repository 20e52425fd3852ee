/*
 * Lists the tools of an XML toolbox file in a TreeView and serves them to the design surface as
 * its IToolboxService. Top-level nodes are tabs, and their child nodes carry a
 * System.Drawing.Design.ToolboxItem in Tag. The tree's selected node is the toolbox's only
 * selection state: every query reads it, and SelectedToolboxItemUsed moves it back to the tab.
 * Nothing reaches a form until DesignerHost is set, which HostSurface.Initialize does.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DesignToolboxItem = System.Drawing.Design.ToolboxItem;
using DesignToolboxItemCollection = System.Drawing.Design.ToolboxItemCollection;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// The designer's toolbox: one node per tab of the toolbox file (FilePath, by default
	/// Designer/Toolbox.xml beside the framework), holding its tools. A double-clicked tool is
	/// added to the designed form; a selected tool can be drawn on the form.
	/// Types that are not loaded are left out.
	/// </summary>
	public class Toolbox : UserControl, IToolboxService
	{
		private readonly TreeView treeView = new TreeView();
		private IDesignerHost designerHost;
		private string filePath;

		public Toolbox()
		{
			treeView.Dock = DockStyle.Fill;
			treeView.HideSelection = false;
			treeView.DoubleClick += TreeViewDoubleClick;
			Controls.Add(treeView);
			// Going through the property runs LoadTabs, so a new Toolbox already holds the tools
			// of the default file.
			FilePath = null;
		}

		public IDesignerHost DesignerHost
		{
			get { return designerHost; }
			set { designerHost = value; }
		}

		/// <summary>
		/// Setting it reads the tools again; null means the file shipped with the framework.
		/// </summary>
		public string FilePath
		{
			get { return filePath; }
			set
			{
				filePath = value;
				LoadTabs();
			}
		}

		/// <summary>
		/// Name of the tab that holds the selection; setting it selects that tab.
		/// </summary>
		public string SelectedCategory
		{
			get
			{
				TreeNode node = treeView.SelectedNode;
				if (node == null)
					return null;
				// A tool node's parent is its tab and a tab node has no parent, so either level
				// yields the tab name.
				return (node.Parent ?? node).Text;
			}
			set
			{
				foreach (TreeNode node in treeView.Nodes)
				{
					// There is no break, so with two tabs of the same name the last one ends up
					// selected; a name matching no tab leaves the selection as it was.
					if (node.Text == value)
						treeView.SelectedNode = node;
				}
			}
		}

		private void LoadTabs()
		{
			treeView.Nodes.Clear();
			// The default is resolved on every load from the framework assembly's folder; a
			// missing file leaves the tree empty without an error.
			string path = filePath ?? Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(Toolbox).Assembly.Location), "Designer"), "Toolbox.xml");
			if (!File.Exists(path))
				return;

			XmlDocument doc = new XmlDocument();
			// Malformed XML throws here, out of the FilePath setter or the constructor.
			doc.Load(path);
			foreach (XmlElement tabElement in doc.DocumentElement.SelectNodes("Tab"))
			{
				ToolboxTab tab = new ToolboxTab {Name = tabElement.GetAttribute("Name"), ToolboxItems = new ToolboxItemCollection()};
				foreach (XmlElement itemElement in tabElement.SelectNodes("Item"))
				{
					Type type = ScreenReader.FindType(itemElement.GetAttribute("Type"));
					// An Item whose Type resolves to no loaded type is dropped without a message,
					// but its tab is still added even if it ends up empty.
					if (type != null)
						tab.ToolboxItems.Add(new ToolboxItem {Name = type.Name, Type = type});
				}

				TreeNode tabNode = treeView.Nodes.Add(tab.Name);
				foreach (ToolboxItem item in tab.ToolboxItems)
					tabNode.Nodes.Add(item.Name).Tag = new DesignToolboxItem(item.Type);
			}
			treeView.ExpandAll();
		}

		private DesignToolboxItem SelectedItem
		{
			get
			{
				TreeNode node = treeView.SelectedNode;
				// Tab nodes have no Tag, so selecting a tab yields null, which is how "no tool
				// selected" is expressed.
				return node == null ? null : node.Tag as DesignToolboxItem;
			}
		}

		/// <summary>
		/// Hands the selected tool to the form's designer, which adds it to the selected container
		/// or the form and selects it.
		/// </summary>
		private void TreeViewDoubleClick(object sender, EventArgs e)
		{
			DesignToolboxItem item = SelectedItem;
			if (item == null || designerHost == null)
				return;

			// Only a root designer implementing IToolboxUser can take the tool; otherwise the
			// double-click does nothing.
			IToolboxUser toolboxUser = designerHost.GetDesigner(designerHost.RootComponent) as IToolboxUser;
			if (toolboxUser != null)
				toolboxUser.ToolPicked(item);
		}

		#region IToolboxService
		public CategoryNameCollection CategoryNames
		{
			get
			{
				string[] names = new string[treeView.Nodes.Count];
				for (int i = 0; i < names.Length; i++)
					names[i] = treeView.Nodes[i].Text;
				return new CategoryNameCollection(names);
			}
		}

		public DesignToolboxItem GetSelectedToolboxItem()
		{
			return SelectedItem;
		}

		/// <summary>
		/// The host is ignored: the same tools and selection serve any designer host.
		/// </summary>
		public DesignToolboxItem GetSelectedToolboxItem(IDesignerHost host)
		{
			return SelectedItem;
		}

		/// <summary>
		/// After a tool was drawn on the form, its tab stays selected.
		/// </summary>
		public void SelectedToolboxItemUsed()
		{
			// After the selection moves to the parent tab, GetSelectedToolboxItem returns null, so
			// the next drag on the form does not create another control.
			if (SelectedItem != null)
				treeView.SelectedNode = treeView.SelectedNode.Parent;
		}

		public void SetSelectedToolboxItem(DesignToolboxItem toolboxItem)
		{
			// Only null is honoured; passing a tool does not select it in the tree.
			if (toolboxItem == null)
				SelectedToolboxItemUsed();
		}

		public object SerializeToolboxItem(DesignToolboxItem toolboxItem)
		{
			// The format name is the type's full name, the same key DeserializeToolboxItem reads
			// back.
			return new DataObject(typeof(DesignToolboxItem).FullName, toolboxItem);
		}

		public DesignToolboxItem DeserializeToolboxItem(object serializedObject)
		{
			IDataObject data = serializedObject as IDataObject;
			// Anything that is not an IDataObject or lacks that format gives null, which
			// IsToolboxItem and both IsSupported overloads report as false.
			return data == null ? null : data.GetData(typeof(DesignToolboxItem).FullName) as DesignToolboxItem;
		}

		public DesignToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host)
		{
			return DeserializeToolboxItem(serializedObject);
		}

		public bool IsToolboxItem(object serializedObject)
		{
			return DeserializeToolboxItem(serializedObject) != null;
		}

		public bool IsToolboxItem(object serializedObject, IDesignerHost host)
		{
			return IsToolboxItem(serializedObject);
		}

		public bool IsSupported(object serializedObject, IDesignerHost host)
		{
			return IsToolboxItem(serializedObject);
		}

		public bool IsSupported(object serializedObject, ICollection filterAttributes)
		{
			// The attribute filter is ignored.
			return IsToolboxItem(serializedObject);
		}

		public DesignToolboxItemCollection GetToolboxItems()
		{
			ArrayList items = new ArrayList();
			foreach (TreeNode tabNode in treeView.Nodes)
			{
				foreach (TreeNode node in tabNode.Nodes)
					items.Add(node.Tag);
			}
			// Only second-level nodes are read, and LoadTabs gives each of them a
			// DesignToolboxItem Tag, so the typed array conversion holds.
			return new DesignToolboxItemCollection((DesignToolboxItem[])items.ToArray(typeof(DesignToolboxItem)));
		}

		public DesignToolboxItemCollection GetToolboxItems(IDesignerHost host)
		{
			return GetToolboxItems();
		}

		public DesignToolboxItemCollection GetToolboxItems(string category)
		{
			// The match is exact and case-sensitive. An unknown category gives an empty
			// collection, and tabs sharing a name are merged.
			ArrayList items = new ArrayList();
			foreach (TreeNode tabNode in treeView.Nodes)
			{
				if (tabNode.Text == category)
				{
					foreach (TreeNode node in tabNode.Nodes)
						items.Add(node.Tag);
				}
			}
			return new DesignToolboxItemCollection((DesignToolboxItem[])items.ToArray(typeof(DesignToolboxItem)));
		}

		public DesignToolboxItemCollection GetToolboxItems(string category, IDesignerHost host)
		{
			return GetToolboxItems(category);
		}

		void IToolboxService.Refresh()
		{
			// This is implemented explicitly because Control already has a public Refresh.
			LoadTabs();
		}

		public bool SetCursor()
		{
			if (SelectedItem == null)
				return false;
			Cursor.Current = Cursors.Cross;
			// Returning true tells the designer the toolbox has set the cursor, so the designer
			// should not set its own.
			return true;
		}

		// The tools come from the toolbox file only: adding, removing and creators are not offered.
		public void AddCreator(ToolboxItemCreatorCallback creator, string format) { }
		public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
		public void AddLinkedToolboxItem(DesignToolboxItem toolboxItem, IDesignerHost host) { }
		public void AddLinkedToolboxItem(DesignToolboxItem toolboxItem, string category, IDesignerHost host) { }
		public void AddToolboxItem(DesignToolboxItem toolboxItem) { }
		public void AddToolboxItem(DesignToolboxItem toolboxItem, string category) { }
		public void RemoveCreator(string format) { }
		public void RemoveCreator(string format, IDesignerHost host) { }
		public void RemoveToolboxItem(DesignToolboxItem toolboxItem) { }
		public void RemoveToolboxItem(DesignToolboxItem toolboxItem, string category) { }
		#endregion
	}
}
