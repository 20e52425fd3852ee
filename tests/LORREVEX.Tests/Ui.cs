using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LORREVEX.Tests
{
	/// <summary>
	/// Runs a test body on an STA thread, as the program's own windows run, and pumps its
	/// messages while a test waits.
	/// </summary>
	internal static class Ui
	{
		public static void Run(Action body)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception e) { failure = e; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				throw new Exception(failure.Message, failure);
		}

		/// <summary>
		/// Pumps messages until the condition holds or the time runs out; returns the condition.
		/// </summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return condition();
		}

		/// <summary>
		/// A fresh folder for the user's application data, so options and logs of one test do
		/// not reach another.
		/// </summary>
		public static string NewDataFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "lorrevex-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			return folder;
		}
	}
}
