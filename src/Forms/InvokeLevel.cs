using System.Windows.Forms;


namespace LORREVEX.Framework.Forms
{
    /// <summary>
    /// Initial level for invoking events
    /// High: Event would not be modified if event arrive more then once
    /// Medium: like high level, but two events could arrive.
    /// Low: last event wins
    /// None: No invoking on events
    /// </summary>
    public enum InvokeLevel
    {
        /// <summary>
        /// Values follow declaration order: High is 0 and None is 3.
        /// </summary>
        High,
        Medium,
        Low,
        None
    };
}
