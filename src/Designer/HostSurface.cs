using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// Design surface of one designed form, with the services the designer uses: menu commands,
	/// component serialization and the undo engine. The selection is shown in the PropertyGrid
	/// registered as a service by the Designer window.
	/// </summary>
	public class HostSurface : DesignSurface
	{
		private BasicDesignerLoader basicDesignerLoader;
		private ISelectionService selectionService;
		private UndoEngineExt undoEngine;

		public HostSurface(IServiceProvider parentProvider)
			: base(parentProvider)
		{
			ServiceContainer.AddService(typeof(IMenuCommandService), new MenuCommandService(this));
			ServiceContainer.AddService(typeof(ComponentSerializationService), new CodeDomComponentSerializationService(ServiceContainer));
			ServiceContainer.AddService(typeof(IDesignerSerializationService), new DesignerSerializationServiceImpl(this));
			ServiceContainer.AddService(typeof(ITypeResolutionService), new TypeResolutionService());
		}

		public BasicDesignerLoader BasicDesignerLoader
		{
			get { return basicDesignerLoader; }
			set { basicDesignerLoader = value; }
		}

		/// <summary>
		/// Called once the loader has built the root: starts the undo engine, follows the selection
		/// and hands the designer host to the toolbox.
		/// </summary>
		public void Initialize()
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			if (host == null)
				return;

			undoEngine = new UndoEngineExt(ServiceContainer);
			ServiceContainer.AddService(typeof(UndoEngine), undoEngine);

			selectionService = (ISelectionService)GetService(typeof(ISelectionService));
			if (selectionService != null)
				selectionService.SelectionChanged += SelectionServiceSelectionChanged;

			Toolbox toolbox = GetService(typeof(IToolboxService)) as Toolbox;
			if (toolbox != null)
				toolbox.DesignerHost = host;
		}

		public UndoEngineExt GetUndoEngineExt()
		{
			return undoEngine;
		}

		/// <summary>
		/// Numbers the TabIndex of the designed controls in reading order (top to bottom, then left
		/// to right) within each container, as one undoable change.
		/// </summary>
		public void SwitchTabOrder()
		{
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			Control root = host == null ? null : host.RootComponent as Control;
			if (root == null)
				return;

			using (DesignerTransaction transaction = host.CreateTransaction("Tab order"))
			{
				SetTabOrder(root, host);
				transaction.Commit();
			}
		}

		private static void SetTabOrder(Control parent, IDesignerHost host)
		{
			ArrayList controls = new ArrayList(parent.Controls);
			controls.Sort(new ReadingOrder());
			int tabIndex = 0;
			foreach (Control control in controls)
			{
				if (control.Site != null && control.Site.Container == host.Container)
				{
					PropertyDescriptor property = TypeDescriptor.GetProperties(control)["TabIndex"];
					if (property != null)
						property.SetValue(control, tabIndex++);
				}
				SetTabOrder(control, host);
			}
		}

		private class ReadingOrder : IComparer
		{
			public int Compare(object x, object y)
			{
				Point a = ((Control)x).Location;
				Point b = ((Control)y).Location;
				return a.Y != b.Y ? a.Y.CompareTo(b.Y) : a.X.CompareTo(b.X);
			}
		}

		/// <summary>
		/// Finds the types that the undo engine and Copy/Paste name by their full name.
		/// </summary>
		private class TypeResolutionService : ITypeResolutionService
		{
			public Type GetType(string name, bool throwOnError, bool ignoreCase)
			{
				Type type = Type.GetType(name) ?? ScreenReader.FindType(name);
				if (type == null && throwOnError)
					throw new TypeLoadException(name);
				return type;
			}

			public Type GetType(string name, bool throwOnError) { return GetType(name, throwOnError, false); }
			public Type GetType(string name) { return GetType(name, false, false); }
			public Assembly GetAssembly(AssemblyName name) { return Assembly.Load(name); }
			public Assembly GetAssembly(AssemblyName name, bool throwOnError) { return Assembly.Load(name); }
			public string GetPathOfAssembly(AssemblyName name) { return Assembly.Load(name).Location; }
			public void ReferenceAssembly(AssemblyName name) { }
		}

		private void SelectionServiceSelectionChanged(object sender, EventArgs e)
		{
			PropertyGrid propertyGrid = GetService(typeof(PropertyGrid)) as PropertyGrid;
			if (propertyGrid == null)
				return;

			ICollection selected = selectionService.GetSelectedComponents();
			object[] components = new object[selected.Count];
			selected.CopyTo(components, 0);
			propertyGrid.SelectedObjects = components;
		}
	}
}
