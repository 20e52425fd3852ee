/*
 * Holds the settings and samples needed to redraw an XY playback view: y limits, scale and view
 * limits for both axes, unit labels, an array of XyPoint scale factors, a sample rate and
 * per-channel data. The constructor sets every limit and allocates empty arrays, so an instance
 * that has not been loaded describes an x range of 0 to 1, a y range of -1 to 1, and no channels.
 * WriteXml saves an instance through XmlSerializer and LoadXml reads it back. LoadBinary reads a
 * GZip-compressed BinaryFormatter stream, which nothing in this class writes. Both loaders return
 * a default instance when the file is absent.
 */
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace LORREVEX.Framework.Visualization
{
    /// <summary>
    /// The class contains all the data required to draw a DataDisplay control view xy playback
    /// </summary>
    public class XyDataDisplayData
    {
        /// <summary>
        /// Default to -1 and 1. They are still written and read by the XML methods because they
        /// remain public read/write properties.
        /// </summary>
        private double yMinimum;
        private double yMaximum;
        /// <summary>
        /// Scale and view limits start equal: x from 0 to 1 and y from -1 to 1. The class never
        /// checks that view lies within scale or that a minimum is below its maximum.
        /// </summary>
        private double yScaleMinimum;
        private double yScaleMaximum;
        private double xScaleMinimum;
        private double xScaleMaximum;
        private double yViewMinimum;
        private double yViewMaximum;
        private double xViewMinimum;
        private double xViewMaximum;
        private string yUnit;
        private string xUnit;
        /// <summary>
        /// Starts as an empty array rather than null. This class ties its length to nothing else,
        /// including the channel count.
        /// </summary>
        private XyPoint[] scaleFactor;
        /// <summary>
        /// The only numeric field the constructor leaves at 0.0, so an unloaded instance reports a
        /// sample rate of zero.
        /// </summary>
        private double sampleRate;
        /// <summary>
        /// Empty after construction, so a fresh instance, or one returned for a missing file, has
        /// no channels to draw.
        /// </summary>
        private XyDataDisplayChannelData[] channelData;


        /// <summary>
        /// Constructor
        /// </summary>
        public XyDataDisplayData()
        {
            this.channelData = new XyDataDisplayChannelData[0];
            this.scaleFactor = new XyPoint[0];
            this.xUnit = string.Empty;
            this.yUnit = string.Empty;
            // View and scale start with the same values, so the first drawing of a default
            // instance shows the full scale range.
            this.xViewMaximum = 1.0;
            this.xViewMinimum = 0.0;
            this.yViewMaximum = 1.0;
            this.yViewMinimum = -1.0;
            this.xScaleMaximum = 1.0;
            this.xScaleMinimum = 0.0;
            this.yScaleMaximum = 1.0;
            this.yScaleMinimum = -1.0;
            this.yMaximum = 1.0;
            this.yMinimum = -1.0;
        }
        /// <summary>
        /// It is abandoned , 08/02/26
        /// </summary>
        public double YMinimum
        {
            get
            {
                return yMinimum;
            }
            set
            {
                yMinimum = value;
            }
        }
        /// <summary>
        /// It is abandoned, 08/02/26
        /// </summary>
        public double YMaximum
        {
            get
            {
                return yMaximum;
            }
            set
            {
                yMaximum = value;
            }
        }
        /// <summary>
        /// The minimum value of the scale of y axes within the scaling range that user select. Used for redraw DataDisplay
        /// </summary>
        public double YScaleMinimum
        {
            get
            {
                return yScaleMinimum;
            }
            set
            {
                yScaleMinimum = value;
            }
        }
        /// <summary>
        /// The maximum value of the scale of y axes within the scaling range that user select. Used for redraw DataDisplay
        /// </summary>
        public double YScaleMaximum
        {
            get
            {
                return yScaleMaximum;
            }
            set
            {
                yScaleMaximum = value;
            }
        }
        /// <summary>
        /// The minimum value of the scale of x axes within the scaling range that user select. Used for redraw DataDisplay
        /// </summary>
        public double XScaleMinimum
        {
            get
            {
                return xScaleMinimum;
            }
            set
            {
                xScaleMinimum = value;
            }
        }
        /// <summary>
        /// The maximum value of the scale of x axes within the scaling range that user select. Used for redraw DataDisplay
        /// </summary>
        public double XScaleMaximum
        {
            get
            {
                return xScaleMaximum;
            }
            set
            {
                xScaleMaximum = value;
            }
        }
        /// <summary>
        /// The minimum value of the y axes shown on the current DataDisplay
        /// </summary>
        public double YViewMinimum
        {
            get
            {
                return yViewMinimum;
            }
            set
            {
                yViewMinimum = value;
            }
        }
        /// <summary>
        ///The maximum value of the y axes shown on the current DataDisplay. 
        /// </summary>
        public double YViewMaximum
        {
            get
            {
                return yViewMaximum;
            }
            set
            {
                yViewMaximum = value;
            }
        }
        /// <summary>
        /// The minimum value of the x axes shown on the current DataDisplay
        /// </summary>
        public double XViewMinimum
        {
            get
            {
                return xViewMinimum;
            }
            set
            {
                xViewMinimum = value;
            }
        }
        /// <summary>
        /// The maximum value of the x axes shown on the current DataDisplay
        /// </summary>
        public double XViewMaximum
        {
            get
            {
                return xViewMaximum;
            }
            set
            {
                xViewMaximum = value;
            }
        }
        /// <summary>
        /// The unit of the y axes like VOLT
        /// </summary>
        public string YUnit
        {
            get
            {
                return yUnit;
            }
            set
            {
                yUnit = value;
            }
        }
        /// <summary>
        /// The unit of the x axes like SECOND
        /// </summary>
        public string XUnit
        {
            get
            {
                return xUnit;
            }
            set
            {
                xUnit = value;
            }
        }
        /// <summary>
        /// The array of scale factor
        /// </summary>
        public XyPoint[] ScaleFactor
        {
            get
            {
                return scaleFactor;
            }
            set
            {
                scaleFactor = value;
            }
        }
        /// <summary>
        /// The sample rate of the data
        /// </summary>
        public double SampleRate
        {
            get
            {
                return sampleRate;
            }
            set
            {
                sampleRate = value;
            }
        }
        /// <summary>
        /// The raw data of the data to draw. The array contains the data of all the channels displayed
        /// </summary>
        public XyDataDisplayChannelData[] ChannelData
        {
            get
            {
                return channelData;
            }
            set
            {
                channelData = value;
            }
        }


        /// <summary>
        /// Load XyDataDisplayData from file 
        /// </summary>
        /// <param name="fileName">The full path name of the file</param>
        /// <returns>If the file does not exist, return a new XyDataDisplayData</returns>
        public static XyDataDisplayData LoadXml(string fileName)
        {
            XyDataDisplayData loadInfo;
            // A missing file is not an error: the else branch returns a default instance. Callers
            // therefore cannot tell a missing file from a file that holds default values.
            if (File.Exists(fileName))
            {
                // The type must keep its public parameterless constructor and settable public
                // properties, because the serializer creates the instance and then assigns each
                // stored value.
                XmlSerializer serializer = new XmlSerializer(typeof(XyDataDisplayData));
                using (XmlTextReader reader = new XmlTextReader(fileName))
                {
                    // With XmlResolver set to null, the reader does not resolve external resources
                    // such as DTDs or entities referenced by the file.
                    reader.XmlResolver = null;
                    // A file that exists but is malformed, or has a different root element, makes
                    // Deserialize throw InvalidOperationException. The exception reaches the
                    // caller, and the using block still closes the file.
                    loadInfo =
                        (XyDataDisplayData)serializer.Deserialize(reader);
                }
            }
            else
            {
                loadInfo = new XyDataDisplayData();
            }
            return loadInfo;
        }
        /// <summary>
        /// Save DataDisplayData to file
        /// </summary>
        /// <param name="fileName">The full path name of the file to save</param>
        public void WriteXml(string fileName)
        {
            //create serializer
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            //create file, closed also when saving fails
            using (TextWriter writer = new StreamWriter(fileName))
            {
                //save to file
                serializer.Serialize(writer, this);
            }
        }
        /// <summary>
        /// Load a file to XyDataDisplayData. The file is in binary and compressed format
        /// </summary>
        /// <param name="fileName">The full path name of the file</param>
        public static XyDataDisplayData LoadBinary(string fileName)
        {

            XyDataDisplayData loadInfo;
            if (System.IO.File.Exists(fileName))
            {
                // DataFileBinder is assigned as the formatter's SerializationBinder before
                // Deserialize runs. Every type name read from the stream is therefore passed to it
                // for mapping to a type before objects are created.
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new DataFileBinder();
                // The file must hold GZip data whose content is a BinaryFormatter graph rooted at
                // XyDataDisplayData. Otherwise the decompression, the deserialization or the cast
                // throws. Both streams are disposed when the statement ends, the GZipStream first
                // and then the file stream.
                using (System.IO.Stream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                using (System.IO.Compression.GZipStream decompressionStream = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Decompress))
                    loadInfo = (XyDataDisplayData)bf.Deserialize(decompressionStream);
            }
            else
            {
                // Matches LoadXml: a missing file yields a default instance instead of an
                // exception.
                loadInfo = new XyDataDisplayData();
            }

            return loadInfo;
        }
    }
}
