using System;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
  /// <summary>
  /// Intended for serialization.
  /// </summary>
  [Serializable]
  public class DataDisplayChannelData
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DataDisplayChannelData"/> class.
    /// </summary>
    public DataDisplayChannelData()
    {
      // A new instance starts with an empty array, so it serializes and reads as zero points
      // rather than null.
      Points = new double[0];
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the points.
    /// </summary>
    /// <value>The points to save.</value>
    public double[] Points { get; set; }
    #endregion
  }
}
