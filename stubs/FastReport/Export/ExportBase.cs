// Stands in for the FastReport .NET report library (not the real one): base of the exports.
namespace FastReport.Export
{
    /// <summary>
    /// An export format; Report.Export(export, file) writes the report with it.
    /// </summary>
    public abstract class ExportBase
    {
        /// <summary>
        /// Kept; nothing here shows progress.
        /// </summary>
        public bool ShowProgress { get; set; }

        internal abstract void Export(Report report, string fileName);
    }
}
