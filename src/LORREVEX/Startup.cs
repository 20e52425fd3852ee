using System;
using LORREVEX.ZENDARO;

namespace LORREVEX
{
  /// <summary>
  /// Entry point of ZENDAROMonitor.
  /// </summary>
  static class Startup
  {
    /// <summary>
    /// COM starts the program with -Embedding: it then serves ZendaroComServerObject until the
    /// last client lets go; otherwise the main window runs.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      if (Array.Exists(args, a => a.Equals("-Embedding", StringComparison.OrdinalIgnoreCase) || a.Equals("/Embedding", StringComparison.OrdinalIgnoreCase)))
        ZendaroComServer.Instance.Run();
      else
        new ZendaroProgram(args).Run();
    }
  }
}
