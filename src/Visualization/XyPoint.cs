/*
 * Holds a mutable pair of double coordinates, X and Y, each backed by a plain private field.
 */
namespace LORREVEX.Framework.Visualization
{
    public class XyPoint
    {
        double x;
        double y;
        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }
        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
    }
}
