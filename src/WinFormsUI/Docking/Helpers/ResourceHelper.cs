using System.Resources;

namespace LORREVEX.Framework.WinFormsUI.Docking.Helpers
{
	/// <summary>
	/// Looks up the localized texts of the docking attributes in the fork's Strings resources,
	/// found through resfinder's assembly. Gives null for a key that is not there.
	/// </summary>
	internal static class ResourceHelper
	{
		private static ResourceManager resourceManager;

		public static string GetString(string name)
		{
			if (resourceManager == null)
				resourceManager = new ResourceManager("LORREVEX.Framework.WinFormsUI.Docking.Strings", typeof(resfinder).Assembly);
			try
			{
				return resourceManager.GetString(name);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}
	}
}
