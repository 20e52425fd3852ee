namespace LORREVEX.Framework.Options
{
	/// <summary>
	/// Root of the options file: what the main form and the framework's windows keep between
	/// starts. An application derives from it to add its own options.
	/// </summary>
	public class OptionsData : OptionsBase
	{
		public OptionsData()
		{
			GeneralOptions = new GeneralOptions();
			MainFormLayout = new MainFormLayout();
			TraceOptions = new TraceOptions();
			ScriptEngineOptions = new ScriptEngineOptions();
			UserScreenOptions = new[] { new UserScreenOptions() };
			ReportViewOptions = new[] { new ReportViewOptions() };
		}

		public GeneralOptions GeneralOptions { get; set; }

		public MainFormLayout MainFormLayout { get; set; }

		public TraceOptions TraceOptions { get; set; }

		public ScriptEngineOptions ScriptEngineOptions { get; set; }

		/// <summary>
		/// One entry a user screen.
		/// </summary>
		public UserScreenOptions[] UserScreenOptions { get; set; }

		/// <summary>
		/// One entry a report view.
		/// </summary>
		public ReportViewOptions[] ReportViewOptions { get; set; }
	}
}
