/*
 * Hosts option pages in a panel beside a category tree. Callers add pages with AddOptionsControl
 * and extra root nodes with AddTreeNode, then call SetBinding with the settings object. SetBinding
 * rebuilds the data bindings of each page's child controls from their Tag strings. It then builds
 * the tree from each OptionsControl's node path, title and instance data, but only while the tree
 * is still empty. Selecting a node hides every page and shows the one stored in the node's Tag,
 * with a breadcrumb title and a hint. The OK and Cancel buttons only relay their clicks through
 * OkClick and CancelClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LORREVEX.Framework.Options
{
	public partial class OptionsBaseControl : UserControl
	{
	    private string treeViewTitle = "Categories";

		private event EventHandler cancelClick;
		private event EventHandler okClick;

		private readonly List<TreeNode> treeNodeList = new List<TreeNode>();

		public OptionsBaseControl()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Keeps the label in step with the stored title; the default matches the label text set in
        /// InitializeComponent.
        /// </summary>
        [DefaultValue("Categories")]
        public string TreeViewTitle
        {
            get { return treeViewTitle; }
            set
            {
                treeViewTitle = value;
                treeViewTitleLabel.Text = value;
            }
        }

		public Button CancelButton
		{
			get { return cancelButton; }
			set { cancelButton = value; }
		}

        public Button OkButton
        {
            get { return okButton; }
            set { okButton = value; }
        }

		/// <summary>
		/// Handlers are kept in a private event and raised by the buttons' Click handlers, with the
		/// button as sender.
		/// </summary>
		public event EventHandler CancelClick
		{
			add { cancelClick += value; }
			remove { cancelClick -= value; }
		}

		public event EventHandler OkClick
		{
			add { okClick += value; }
			remove { okClick -= value; }
		}

		/// <summary>
		/// Add Options Control to Options Base Control
		/// </summary>
		/// <param name="optionsControl"></param>
		public void AddOptionsControl(ScrollableControl optionsControl)
		{
			// The page's designed size is captured before Dock.Fill resizes it, so the page
			// scrolls instead of squeezing when the panel is smaller than that size.
			optionsControl.AutoScrollMinSize = new Size(optionsControl.Size.Width, optionsControl.Size.Height);
			optionsControl.Dock = DockStyle.Fill;
			optionsPanel.Controls.Add(optionsControl);
		}

		/// <summary>
		/// Set binding in Options Base Control
		/// </summary>
		/// <param name="bindingSource"></param>
		public virtual void SetBinding(object bindingSource)
		{
			dataBindingSource.DataSource = bindingSource;

			// Only the children of each page are walked, never the page itself. Bindings are
			// cleared on every page first, then re-added only on pages that are OptionsControls,
			// using that page's InstanceNumber.
			foreach (Control optionsBaseControl in optionsPanel.Controls) 
				ClearDataBinding(optionsBaseControl.Controls);

			foreach (Control optionsBaseControl in optionsPanel.Controls)
			{
				if (typeof(OptionsControl).IsAssignableFrom(optionsBaseControl.GetType()))
				{
					AddDataBinding(optionsBaseControl.Controls, ((OptionsControl)optionsBaseControl).InstanceNumber);
				}
			}

			FillTreeView(bindingSource);
		}

		/// <summary>
		/// Get all options controls
		/// </summary>
		/// <returns></returns>
		public Control.ControlCollection GetOptionsControls()
		{
			return optionsPanel.Controls;
		}

		private static void ClearDataBinding(Control.ControlCollection controlCollection)
		{
			foreach (Control control in controlCollection)
			{
				control.DataBindings.Clear();
				ClearDataBinding(control.Controls);
			}
		}

		private void HideAllOptionsControls()
		{
			foreach (Control control in optionsPanel.Controls)
				control.Visible = false;
		}

		/// <summary>
		/// Binds each descendant whose Tag reads "Property:Member", replacing % in the member with
		/// instanceNumber. For example, Tag "Text:Channel%.Name" on instance 2 binds Text to
		/// Channel2.Name, with formatting enabled and updates on every property change. If Add
		/// fails, a message box is shown and binding continues with the next control.
		/// </summary>
		private void AddDataBinding(Control.ControlCollection controlCollection, int instanceNumber)
		{
			foreach (Control control in controlCollection)
			{
				if (control.Tag != null)
				{
					string tag = control.Tag.ToString().Trim();
					if (!Equals(tag, string.Empty))
					{
						// Empty pieces are dropped, so "Text:" leaves one element and fails at
						// binding[1], which lands in the catch. Text after a second colon is
						// ignored.
						string[] binding = tag.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
						try
						{
							binding[1] = binding[1].Replace("%", instanceNumber.ToString());

					        control.DataBindings.Add(
                                binding[0], 
                                dataBindingSource, 
                                binding[1], 
                                true, 
                                DataSourceUpdateMode.OnPropertyChanged);
						}
						catch (Exception ex)
						{
							MessageBox.Show(string.Format("Error on data binding control: {0} Binding: {1} Error: {2}", control.Name,control.Tag, ex.Message));
						}
					}
				}
				AddDataBinding(control.Controls, instanceNumber);
			}
		}

		private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
		{
			// The cast expects each node Tag to be an OptionsControl or null. Group nodes created
			// without a page leave both labels empty and show no page.
			OptionsControl optionsControl = (OptionsControl)e.Node.Tag;

            HideAllOptionsControls();

			optionsLabel.Text = string.Empty;
			treeViewHintLabel.Text = string.Empty;
			if (optionsControl != null)
			{
				optionsControl.Visible = true;

				var treeNode = e.Node;

				string s = treeNode.Text;
			    // Walks up through the parents to build a breadcrumb such as "Devices >> Inputs >>
			    // Channel 1".
			    while (treeNode != null)
			    {
			        treeNode = treeNode.Parent;
			        if (treeNode != null)
			        {
			            s = treeNode.Text + " >> " + s;
			        }
			    }
			    optionsLabel.Text = s;
                
				// Falls back to the page title when its hint is empty.
				treeViewHintLabel.Text = Equals(optionsControl.Hint, string.Empty) ? optionsControl.Title : optionsControl.Hint;
			}
		}

		private void CancelButtonClick(object sender, EventArgs e)
		{
			if (cancelClick != null)
				cancelClick(sender, e);
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			if (okClick != null)
				okClick(sender, e);
		}

		/// <summary>
		/// Runs only while the tree is empty, so later SetBinding calls keep the first tree and the
		/// instance names it resolved.
		/// </summary>
		private void FillTreeView(object bindingSource)
		{
			if(treeView.Nodes.Count == 0)
			{
				treeView.Nodes.Clear();

				foreach (Control optionsBaseControl in optionsPanel.Controls)
				{
					if (!typeof(OptionsControl).IsAssignableFrom(optionsBaseControl.GetType()))
						continue;

					var treeNodeCollection = treeView.Nodes;

					// TreeNodeCollection.Find matches a node's Name, not its Text, so every
					// created node gets a Name equal to its text. Pages sharing a path reuse its
					// nodes, and each path node keeps the Tag of the first page that created it.
					foreach (string nodeName in ((OptionsControl)optionsBaseControl).Nodes)
					{
						var treeNodeExist = treeNodeCollection.Find(nodeName, false);
						TreeNode treeNode;

						if (treeNodeExist.GetLength(0) == 0)
						{
							treeNode = treeNodeCollection.Add(nodeName);
							treeNode.Tag = optionsBaseControl;
							treeNode.Name = nodeName;
						}
						else
							treeNode = treeNodeExist[0];

						treeNodeCollection = treeNode.Nodes;
					}

					// A page without an instance (number -1 or empty name) becomes a leaf named by
					// its Title. A later page with the same title under the same parent takes over
					// that leaf's Tag.
					if (((OptionsControl) optionsBaseControl).InstanceNumber == -1 || ((OptionsControl) optionsBaseControl).InstanceName == string.Empty)
					{
						var treeNodeExist = treeNodeCollection.Find(((OptionsControl)optionsBaseControl).Title, false);
						TreeNode treeNode;
						if (treeNodeExist.GetLength(0) == 0)
							treeNode = treeNodeCollection.Add(((OptionsControl)optionsBaseControl).Title);
						else
							treeNode = treeNodeExist[0];

						treeNode.Tag = optionsBaseControl;
						treeNode.Name = ((OptionsControl) optionsBaseControl).Title;
						((OptionsControl)optionsBaseControl).TreeNode = treeNode;
					}
					else
					{
                        // The main node
						{
                            // Instanced pages get a group node named by Title with no Tag, shared
                            // by all instances of that title, with one child per instance below
                            // it.
                            var treeNodeExist = treeNodeCollection.Find(((OptionsControl)optionsBaseControl).Title, false);
                            TreeNode treeNode;
                            if (treeNodeExist.GetLength(0) == 0)
                            {
                                treeNode = treeNodeCollection.Add(((OptionsControl)optionsBaseControl).Title);
                                treeNode.Name = ((OptionsControl)optionsBaseControl).Title;
                            }
                            else
                                treeNode = treeNodeExist[0];

                            treeNodeCollection = treeNode.Nodes;
                        }

                        // The sub node
                        {
                            string instanceName = ((OptionsControl)optionsBaseControl).InstanceName;

                            // A dotted property path read by reflection from the binding object,
                            // with % replaced by the instance number. For example,
                            // "Channel%.Label" for instance 3 reads bindingSource.Channel3.Label.
                            // If any step fails, a message box is shown and the static
                            // InstanceName is used.
                            string instanceDataSource = ((OptionsControl)optionsBaseControl).InstanceNameDataSource.Trim();
                            if (!Equals(instanceDataSource, string.Empty))
                            {
                                try
                                {
                                    instanceDataSource = instanceDataSource.Replace("%", ((OptionsControl)optionsBaseControl).InstanceNumber.ToString());

                                    var source = bindingSource;

                                    foreach(var s in instanceDataSource.Split('.'))
                                    {
                                        var prop = source.GetType().GetProperty(s);
                                        source = prop.GetValue(source, null);
                                    }

                                    instanceName = source.ToString();
                                }
                                catch(Exception ex)
                                {
                                    MessageBox.Show(string.Format("Error on data binding " + ex.Message, new object[0]));
                                }
                            }

                            var treeNodeExist = treeNodeCollection.Find(instanceName, false);
                            TreeNode treeNode = treeNodeExist.GetLength(0) == 0 ? treeNodeCollection.Add(instanceName) : treeNodeExist[0];

                            treeNode.Tag = optionsBaseControl;
                            treeNode.Name = instanceName;
							((OptionsControl)optionsBaseControl).TreeNode = treeNode;
                        }
					}
				}
				// Nodes queued by AddTreeNode are placed after the pages' roots, and then the
				// first root becomes the selected node.
				treeView.Nodes.AddRange(treeNodeList.ToArray());
				treeView.SelectedNode = treeView.Nodes[0];

			}
		}

		public TreeNode GetTree()
		{
			// The first root node, whatever the view is scrolled to; null while the tree is empty.
			return treeView.Nodes.Count > 0 ? treeView.Nodes[0] : null;
		}

		/// <summary>
		/// Queued nodes appear only when FillTreeView builds the tree, so add them before the first
		/// SetBinding.
		/// </summary>
		public void AddTreeNode(TreeNode treeNode)
		{
            treeNodeList.Add(treeNode);
		}

	}
}
