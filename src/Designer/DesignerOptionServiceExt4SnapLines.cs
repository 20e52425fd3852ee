/*
 * Publishes Windows Forms designer options with snap lines and smart tags turned on.
 * PopulateOptionCollection acts only on the root collection (no parent), creating a
 * "WindowsFormsDesigner" collection with a nested "General" collection bound to that options
 * object.
 */
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace LORREVEX.Framework.Designer {
    internal class DesignerOptionServiceExt4SnapLines : DesignerOptionService {
        protected override void PopulateOptionCollection(DesignerOptionService.DesignerOptionCollection options) {
            if (options.Parent != null)
                return;

            System.Windows.Forms.Design.DesignerOptions designerOptions = new System.Windows.Forms.Design.DesignerOptions();
            designerOptions.UseSnapLines = true;
            designerOptions.UseSmartTags = true;

            DesignerOptionCollection rootOptions = CreateOptionCollection(options, "WindowsFormsDesigner", null);
            CreateOptionCollection(rootOptions, "General", designerOptions);
        }
    }
}
