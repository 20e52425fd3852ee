// Stands in for the FastReport .NET report library (not the real one): settings and UI style.
namespace FastReport.Utils
{
    /// <summary>
    /// Library-wide settings.
    /// </summary>
    public static class Config
    {
        public static ReportSettings ReportSettings { get; } = new ReportSettings();
    }

    /// <summary>
    /// Report settings (kept; nothing here shows progress).
    /// </summary>
    public class ReportSettings
    {
        public bool ShowProgress { get; set; }
    }

    /// <summary>
    /// Look of the library's windows (kept, not drawn).
    /// </summary>
    public enum UIStyle
    {
        Office2007Silver
    }
}
