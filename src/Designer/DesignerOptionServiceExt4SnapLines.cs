using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace LORREVEX.Framework.Designer {
    internal class DesignerOptionServiceExt4SnapLines : DesignerOptionService {
        /// <summary>
        /// Only the root collection is filled. Nested calls return at once, so the
        /// WindowsFormsDesigner and General pair is created a single time. Its options turn on snap
        /// lines and smart tags.
        /// </summary>
        protected override void PopulateOptionCollection(DesignerOptionService.DesignerOptionCollection options) {
            if (options.Parent != null)
                return;

            System.Windows.Forms.Design.DesignerOptions options2 = new System.Windows.Forms.Design.DesignerOptions();
            options2.UseSnapLines = true;
            options2.UseSmartTags = true;

            DesignerOptionCollection options3 = CreateOptionCollection(options, "WindowsFormsDesigner", null);
            CreateOptionCollection(options3, "General", options2);
        }
    }
}
