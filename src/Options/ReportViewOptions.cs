namespace LORREVEX.Framework.Options
{
    /// <summary>
    /// Options of a report view: its report text, the preview's zoom (-1 = unset) and the name
    /// of the HTML export file.
    /// </summary>
    public class ReportViewOptions : CardParameter
    {
        public ReportViewOptions()
        {
            Report = string.Empty;
            Zoom = -1;
            Name = string.Empty;
        }

        public string Report { get; set; }

        public float Zoom { get; set; }

        public string Name { get; set; }
    }
}
