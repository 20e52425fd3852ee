using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	/// <summary>
	/// The framework's dockable window over the DockPanelSuite package's DockContent: a public
	/// persist string for the layout, automatic tab order and a close for good.
	/// </summary>
	public class DockContent : LORREVEXForm
	{
		public DockContent()
		{
			// The package's own GetPersistString is protected; the layout asks through this
			// callback instead.
			DockHandler.GetPersistStringCallback = GetPersistString;
			AutoTabIndexGap = 1;
		}

		/// <summary>
		/// When set, the child controls get their tab order from their position (top to bottom,
		/// then left to right) when the window loads.
		/// </summary>
		public bool AutoTabIndex { get; set; }

		/// <summary>
		/// Step between two tab indexes set by AutoTabIndex.
		/// </summary>
		public int AutoTabIndexGap { get; set; }

		/// <summary>
		/// Key of this window in a saved layout.
		/// </summary>
		public new virtual string GetPersistString()
		{
			return GetType().ToString();
		}

		/// <summary>
		/// Closes the window for good.
		/// </summary>
		public virtual void Deinitialize()
		{
			DockHandler.Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			if (AutoTabIndex)
				SetTabIndexes(Controls);
			base.OnLoad(e);
		}

		private void SetTabIndexes(Control.ControlCollection controls)
		{
			List<Control> ordered = new List<Control>();
			foreach (Control control in controls)
				ordered.Add(control);
			ordered.Sort((a, b) => a.Top != b.Top ? a.Top.CompareTo(b.Top) : a.Left.CompareTo(b.Left));
			for (int i = 0; i < ordered.Count; i++)
			{
				ordered[i].TabIndex = i * AutoTabIndexGap;
				SetTabIndexes(ordered[i].Controls);
			}
		}
	}
}
