using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// Summary description for HostSurfaceManager.
	/// </summary>
	public class HostSurfaceManager : System.ComponentModel.Design.DesignSurfaceManager
	{
		/// <summary>
		/// Registered on the shared container that each new surface gets as parent provider, so
		/// designed components are named by it.
		/// </summary>
		public HostSurfaceManager()
		{
			// We need to add a name creation service
			this.AddService(typeof(INameCreationService), new NameCreationService());
		}

		/// <summary>
		/// Must return a HostSurface, because both GetNewHost overloads cast the result to that
		/// type.
		/// </summary>
		protected override DesignSurface CreateDesignSurfaceCore(IServiceProvider parentProvider)
		{
			// This methods lets you customize the DesignSurface to your preferences. You also need to use the ServiceContainer property to add additional services to the host surface for your own needs.
			// The default implementation just creates the DesignSurface and returns it. For the
			// moment we're doing that.

			HostSurface hs = new HostSurface(parentProvider);

			return hs;
		}

		public HostControl GetNewHost()
		{
			HostSurface ds = (HostSurface)this.CreateDesignSurface(this.ServiceContainer);
			BasicHostLoader designerLoader = new BasicHostLoader();
			ds.BeginLoad(designerLoader);
			ds.BasicDesignerLoader = designerLoader;
	
			ds.Initialize();

			HostControl hc = new HostControl(ds);

			return hc;

		}

		/// <summary>
		/// content is a file path when contentIsFileName is true, otherwise the content itself.
		/// </summary>
		public HostControl GetNewHost(string content, bool contentIsFileName)
		{

			HostSurface ds = (HostSurface)this.CreateDesignSurface(this.ServiceContainer);
			BasicHostLoader designerLoader = new BasicHostLoader(content, contentIsFileName);

			ds.BeginLoad(designerLoader);
			ds.BasicDesignerLoader = designerLoader;
	
			ds.Initialize();

			HostControl hc = new HostControl(ds);

			return hc;
		}


		/// <summary>
		/// Adds to the container shared by all surfaces, not to a single surface.
		/// </summary>
		public void AddService( Type type, object serviceInstance )
		{
			this.ServiceContainer.AddService( type, serviceInstance );
		}

	}
}
