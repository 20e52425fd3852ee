using System;

namespace LORREVEX
{
  /// <summary>
  /// Entry point of ZENDAROMonitor.
  /// </summary>
  static class Startup
  {
    [STAThread]
    static void Main(string[] args)
    {
      new ZendaroProgram(args).Run();
    }
  }
}
