namespace LORREVEX.Framework.Options
{
    /// <summary>
    /// Options of the script editor: the project script, the selected tab, and the additional
    /// usings and references, one per line.
    /// </summary>
    public class ScriptEngineOptions : CardParameter
    {
        public ScriptEngineOptions()
        {
            Text = Forms.ScriptEngine.ScriptDefault;
            Usings = string.Empty;
            References = string.Empty;
        }

        public string Text { get; set; }

        public int SelectedTabIndex { get; set; }

        public string Usings { get; set; }

        public string References { get; set; }
    }
}
