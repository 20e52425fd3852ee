namespace LORREVEX.Framework.Visualization
{
    /// <summary>
    /// The points of one channel of an XyDataDisplay export, in scale units.
    /// </summary>
    public class XyDataDisplayChannelData
    {
        public XyDataDisplayChannelData()
        {
            XyPoint = new XyPoint[0];
        }

        public XyPoint[] XyPoint { get; set; }
    }
}
