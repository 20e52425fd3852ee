/*
 * Configures the base program with the interface, script, options dialog, options data and
 * main-form types, then registers two named presets. The parameterless constructor passes null
 * arguments to the base.
 */
using System.Windows.Forms;
using LORREVEX.Forms;
using LORREVEX.Options;
using LORREVEX.Framework;
using LORREVEX.ZENDARO;
using LORREVEX.Presets;

namespace LORREVEX
{
  /// <summary>
  /// Extension of the Program class.
  /// </summary>
  public class ZendaroProgram : Program
  {
      public ZendaroProgram() : this(null) {}

      public ZendaroProgram(string[] args) : base(args)
      {
          // Interface, script, options dialog, and MainForm...
          this.InterfaceType = typeof(ZendaroInterface);
          this.ScriptType = typeof(ZendaroScript);
          this.OptionsDialogType = typeof(ZendaroOptionsDialog);
          this.OptionsType = typeof(ZendaroOptionsData);
          this.MainFormType = typeof(ZendaroMainForm);

          // Add presets...
          this.AddPreset("Default", Presets.Presets.Default);
          // Placed between the two AddPreset calls, so the spacer comes after Default and before
          // Empty.
          this.AddPresetSpace();
          this.AddPreset("Empty", Presets.Presets.Empty);
      }
  }
}
