/*
 * Defines serializable settings types: a message description for a serial line, and a container
 * holding a fixed set of 30 line-option entries. Plain fields are written by XmlSerializer, while
 * UI objects and the numbered convenience accessors are marked XmlIgnore. The container's
 * constructor fills every array slot so that the fixed-index accessors work on a freshly created
 * object.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LORREVEX.Framework.Options {
    #region SerailLineMessage

    /// <summary>
    /// Marked Serializable for binary serialization; XmlSerializer instead uses the public
    /// read/write properties below.
    /// </summary>
    [System.Serializable()]
    public class SerailLineMessage {
        string name;
        string message;
        string comment;
        string type;
        string type2;
        int id;
        int id2;
        int id3;
        string format;
        TreeNode treeNode;
        ListViewItem listViewItem;

        /// <summary>
        /// Every string starts empty rather than null; the three Id fields default to 0, and
        /// TreeNode and ListViewItem stay null until a caller links them.
        /// </summary>
        public SerailLineMessage() {
            Comment = string.Empty;
            Message = string.Empty;
            Name = string.Empty;
            Type = string.Empty;
            Type2 = string.Empty;
            Format = string.Empty;
        }

        public string Name { get { return name; } set { name = value; } }
        public string Message { get { return message; } set { message = value; } }
        public string Comment { get { return comment; } set { comment = value; } }
        public string Type { get { return type; } set { type = value; } }
        public string Type2 { get { return type2; } set { type2 = value; } }
        public int Id { get { return id; } set { id = value; } }
        public int Id2 { get { return id2; } set { id2 = value; } }
        public int Id3 { get { return id3; } set { id3 = value; } }
        public string Format { get { return format; } set { format = value; } }
        /// <summary>
        /// UI objects are excluded from XML output and are not restored on load, so any link to a
        /// tree node or list item must be re-established after deserializing.
        /// </summary>
        [XmlIgnore]
        public TreeNode TreeNode { get { return treeNode; } set { treeNode = value; } }
        [XmlIgnore]
        public ListViewItem ListViewItem { get { return listViewItem; } set { listViewItem = value; } }
    }

    #endregion

    #region DigitalSerailLine

    /// <summary>
    /// Holds one slot for each of up to MaxCount lines, plus a Count, a title and an enabled flag.
    /// </summary>
    [System.Serializable()]
    public class LinesOptions {

        /// <summary>
        /// The only member carrying the entries into XML; the numbered properties below read and
        /// write this same array.
        /// </summary>
        public LineOptions[] LineOptions { get { return lineOptions; } set { lineOptions = value; } }
        /// <summary>
        /// Stored separately from the array length and not checked against it or against MaxCount;
        /// the constructor sets it to 4 while allocating all 30 slots.
        /// </summary>
        public int Count { get { return count; } set { count = value; } }
        public string Title { get { return title; } set { title = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; } }

        /// <summary>
        /// Fixes the array size used by the constructor; the numbered accessors run from
        /// LineOptions0 to LineOptions29 to match this value.
        /// </summary>
        public const int MaxCount = 30;

        private int count;
        private LineOptions[] lineOptions;
        private string title;
        private bool enabled;

        /// <summary>
        /// Each numbered accessor reads or writes one fixed index of the LineOptions array; it
        /// throws IndexOutOfRangeException if the array holds fewer entries, or
        /// NullReferenceException if it is null. XmlIgnore keeps these entries from being
        /// serialized a second time alongside the array.
        /// </summary>
        [XmlIgnore]
        public LineOptions LineOptions0 { get { return LineOptions[0]; } set { LineOptions[0] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions1 { get { return LineOptions[1]; } set { LineOptions[1] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions2 { get { return LineOptions[2]; } set { LineOptions[2] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions3 { get { return LineOptions[3]; } set { LineOptions[3] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions4 { get { return LineOptions[4]; } set { LineOptions[4] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions5 { get { return LineOptions[5]; } set { LineOptions[5] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions6 { get { return LineOptions[6]; } set { LineOptions[6] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions7 { get { return LineOptions[7]; } set { LineOptions[7] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions8 { get { return LineOptions[8]; } set { LineOptions[8] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions9 { get { return LineOptions[9]; } set { LineOptions[9] = value; } }

        [XmlIgnore]
        public LineOptions LineOptions10 { get { return LineOptions[10]; } set { LineOptions[10] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions11 { get { return LineOptions[11]; } set { LineOptions[11] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions12 { get { return LineOptions[12]; } set { LineOptions[12] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions13 { get { return LineOptions[13]; } set { LineOptions[13] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions14 { get { return LineOptions[14]; } set { LineOptions[14] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions15 { get { return LineOptions[15]; } set { LineOptions[15] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions16 { get { return LineOptions[16]; } set { LineOptions[16] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions17 { get { return LineOptions[17]; } set { LineOptions[17] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions18 { get { return LineOptions[18]; } set { LineOptions[18] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions19 { get { return LineOptions[19]; } set { LineOptions[19] = value; } }

        [XmlIgnore]
        public LineOptions LineOptions20 { get { return LineOptions[20]; } set { LineOptions[20] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions21 { get { return LineOptions[21]; } set { LineOptions[21] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions22 { get { return LineOptions[22]; } set { LineOptions[22] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions23 { get { return LineOptions[23]; } set { LineOptions[23] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions24 { get { return LineOptions[24]; } set { LineOptions[24] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions25 { get { return LineOptions[25]; } set { LineOptions[25] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions26 { get { return LineOptions[26]; } set { LineOptions[26] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions27 { get { return LineOptions[27]; } set { LineOptions[27] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions28 { get { return LineOptions[28]; } set { LineOptions[28] = value; } }
        [XmlIgnore]
        public LineOptions LineOptions29 { get { return LineOptions[29]; } set { LineOptions[29] = value; } }

        /// <summary>
        /// Creates a fresh object in every slot so that LineOptions0 through LineOptions29 never
        /// return null on a newly built instance; for example, Count is 4 while LineOptions[29] is
        /// still allocated.
        /// </summary>
        public LinesOptions() {
            enabled = true;
            title = string.Empty;
            count = 4;
            lineOptions = new LineOptions[MaxCount];
            for (int i = 0; i < MaxCount; ++i) {
                lineOptions[i] = new LineOptions();
            }
        }
    }

    #endregion
}
