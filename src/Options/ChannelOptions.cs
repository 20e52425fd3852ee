namespace LORREVEX.Framework.Options
{
    /// <summary>
    /// Settings of one channel of an in/out card; InOutCardOptions holds 64 of them.
    /// </summary>
    public class ChannelOptions
    {
    }
}
