/*
 * A designer option service that supplies one fixed option set: a visible grid of the given size,
 * with snap-to-grid and snap lines off and smart tags on. Only the call for the root collection,
 * the one with no parent, adds anything, under WindowsFormsDesigner then General.
 */
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing;

namespace LORREVEX.Framework.Designer
{
	internal class DesignerOptionServiceExt4GridWithoutSnapping : DesignerOptionService
	{
		private readonly Size gridSize;

		public DesignerOptionServiceExt4GridWithoutSnapping(Size gridSize)
		{
			this.gridSize = gridSize;
		}

		protected override void PopulateOptionCollection(
			DesignerOptionService.DesignerOptionCollection options)
		{
			if (null == options.Parent)
			{
				DesignerOptions newops = new DesignerOptions();

				newops.GridSize = this.gridSize;
				newops.SnapToGrid = false;
				newops.ShowGrid = true;
				newops.UseSnapLines = false;
				newops.UseSmartTags = true;

				DesignerOptionService.DesignerOptionCollection rootops =
				  CreateOptionCollection(options, "WindowsFormsDesigner", null);
				CreateOptionCollection(rootops, "General", newops);
			}
		}
	}
}
