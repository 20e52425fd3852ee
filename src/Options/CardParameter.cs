/*
 * Holds per-card display settings that are saved and loaded with XmlSerializer. CardParameter
 * supplies a default name and a current card name. InOutCardOptions adds a row count, five
 * visibility flags and 64 ChannelOptions entries. The constructors fill every field, so a new
 * object is complete before any loading step. Channel settings live in one array, and the 64 named
 * ChannelNChannelOptions properties are XML-ignored views onto its slots. As a result, the XML
 * carries each channel once, through the ChannelOptions array, and replacing that array changes
 * what every named property reads and writes.
 */
using System.Xml.Serialization;

namespace LORREVEX.Framework.Options
{
    /// <summary>
    /// Base class for AD card and IO card
    /// </summary>
    public class CardParameter
    {
        /// <summary>
        /// Kept separately from cardName; starts as an empty string, so it is never null after
        /// construction.
        /// </summary>
        private string defaultName;
        /// <summary>
        /// Starts empty and is independent of defaultName: nothing in this class copies one into
        /// the other.
        /// </summary>
        private string cardName;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// assigns the stored property values, so any value missing from the XML keeps the empty
        /// string set here.
        /// </summary>
        public CardParameter()
        {
            this.defaultName = string.Empty;
            this.cardName = string.Empty;
        }

        /// <summary>
        /// Used for recover to default
        /// </summary>
        public string DefaultName
        {
            get { return this.defaultName; }
            set { this.defaultName = value; }
        }

        /// <summary>
        /// Plain read/write property with no validation, so null or any other string is stored and
        /// serialized as given.
        /// </summary>
        public string CardName
        {
            get { return this.cardName; }
            set { this.cardName = value; }
        }
    }

    /// <summary>
    /// Settings for an input/output card: a row count, visibility flags for the index, comment,
    /// unit, range and mode items, and one ChannelOptions entry per channel for channels 0 through
    /// 63.
    /// </summary>
    public class InOutCardOptions : CardParameter
    {
        /// <summary>
        /// Defaults to 16. The value is not checked against the 64 channels or against zero, so any
        /// int, including zero or a negative number, is stored as given.
        /// </summary>
        private int rowsCount;
        /// <summary>
        /// These five flags all default to true, so a new or partly loaded object shows every item
        /// unless the XML sets a flag to false.
        /// </summary>
        private bool indexVisible;
        private bool commentVisible;
        private bool unitVisible;
        private bool rangeVisible;
        private bool modeVisible;

        /// <summary>
        /// The single store for all channel settings. The named Channel properties and the
        /// ChannelOptions property all read this one field, so an array assigned through
        /// ChannelOptions is what every named accessor sees afterwards.
        /// </summary>
        private ChannelOptions[] channelOptions;

        /// <summary>
        /// Sets the flags and RowsCount first, then allocates 64 slots and fills each slot with its
        /// own instance. A named property read right after construction therefore never returns
        /// null.
        /// </summary>
        public InOutCardOptions() : base()
        {
            this.rowsCount = 16;
            this.indexVisible = true;
            this.commentVisible = true;
            this.unitVisible = true;
            this.rangeVisible = true;
            this.modeVisible = true;

            // The length 64 matches the highest named property: Channel63ChannelOptions reads slot
            // 63, the last slot filled here.
            this.channelOptions = new ChannelOptions[64];
            // Each iteration creates a separate instance, so editing one channel's settings never
            // changes another channel's.
            for (int i = 0; i < 64; i++)
            {
                this.channelOptions[i] = new ChannelOptions();
            }
        }

        public int RowsCount
        {
            get { return this.rowsCount; }
            set { this.rowsCount = value; }
        }

        public bool IndexVisible
        {
            get { return this.indexVisible; }
            set { this.indexVisible = value; }
        }

        public bool CommentVisible
        {
            get { return this.commentVisible; }
            set { this.commentVisible = value; }
        }

        public bool UnitVisible
        {
            get { return this.unitVisible; }
            set { this.unitVisible = value; }
        }

        public bool RangeVisible
        {
            get { return this.rangeVisible; }
            set { this.rangeVisible = value; }
        }

        public bool ModeVisible
        {
            get { return this.modeVisible; }
            set { this.modeVisible = value; }
        }

        #region Serialization

        #region ChannelOptions

        /// <summary>
        /// XmlIgnoreAttribute makes XmlSerializer skip these named properties when writing and
        /// reading. Without it, each channel would appear twice in the XML: once under its own
        /// element and once inside the ChannelOptions array.
        /// </summary>
        [XmlIgnoreAttribute]
        public ChannelOptions Channel0ChannelOptions
        {
            // Returns the stored instance itself, not a copy. Changing its properties changes slot
            // 0 in the array, and so changes what the ChannelOptions array serializes.
            get { return this.channelOptions[0]; }
            // Replaces slot 0 outright. A null value is stored as is, and a later read returns
            // null.
            set { this.channelOptions[0] = value; }
        }

        /// <summary>
        /// Each named property maps the number in its name to the same array index:
        /// Channel1ChannelOptions is slot 1, continuing in order up to Channel63ChannelOptions at
        /// slot 63.
        /// </summary>
        [XmlIgnoreAttribute]
        public ChannelOptions Channel1ChannelOptions
        {
            get { return this.channelOptions[1]; }
            set { this.channelOptions[1] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel2ChannelOptions
        {
            get { return this.channelOptions[2]; }
            set { this.channelOptions[2] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel3ChannelOptions
        {
            get { return this.channelOptions[3]; }
            set { this.channelOptions[3] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel4ChannelOptions
        {
            get { return this.channelOptions[4]; }
            set { this.channelOptions[4] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel5ChannelOptions
        {
            get { return this.channelOptions[5]; }
            set { this.channelOptions[5] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel6ChannelOptions
        {
            get { return this.channelOptions[6]; }
            set { this.channelOptions[6] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel7ChannelOptions
        {
            get { return this.channelOptions[7]; }
            set { this.channelOptions[7] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel8ChannelOptions
        {
            get { return this.channelOptions[8]; }
            set { this.channelOptions[8] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel9ChannelOptions
        {
            get { return this.channelOptions[9]; }
            set { this.channelOptions[9] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel10ChannelOptions
        {
            get { return this.channelOptions[10]; }
            set { this.channelOptions[10] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel11ChannelOptions
        {
            get { return this.channelOptions[11]; }
            set { this.channelOptions[11] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel12ChannelOptions
        {
            get { return this.channelOptions[12]; }
            set { this.channelOptions[12] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel13ChannelOptions
        {
            get { return this.channelOptions[13]; }
            set { this.channelOptions[13] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel14ChannelOptions
        {
            get { return this.channelOptions[14]; }
            set { this.channelOptions[14] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel15ChannelOptions
        {
            get { return this.channelOptions[15]; }
            set { this.channelOptions[15] = value; }
        }

        /// <summary>
        /// Like every accessor here, this one indexes whatever array is current. It throws
        /// IndexOutOfRangeException when that array has 16 or fewer entries.
        /// </summary>
        [XmlIgnoreAttribute]
        public ChannelOptions Channel16ChannelOptions
        {
            get { return this.channelOptions[16]; }
            set { this.channelOptions[16] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel17ChannelOptions
        {
            get { return this.channelOptions[17]; }
            set { this.channelOptions[17] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel18ChannelOptions
        {
            get { return this.channelOptions[18]; }
            set { this.channelOptions[18] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel19ChannelOptions
        {
            get { return this.channelOptions[19]; }
            set { this.channelOptions[19] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel20ChannelOptions
        {
            get { return this.channelOptions[20]; }
            set { this.channelOptions[20] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel21ChannelOptions
        {
            get { return this.channelOptions[21]; }
            set { this.channelOptions[21] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel22ChannelOptions
        {
            get { return this.channelOptions[22]; }
            set { this.channelOptions[22] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel23ChannelOptions
        {
            get { return this.channelOptions[23]; }
            set { this.channelOptions[23] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel24ChannelOptions
        {
            get { return this.channelOptions[24]; }
            set { this.channelOptions[24] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel25ChannelOptions
        {
            get { return this.channelOptions[25]; }
            set { this.channelOptions[25] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel26ChannelOptions
        {
            get { return this.channelOptions[26]; }
            set { this.channelOptions[26] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel27ChannelOptions
        {
            get { return this.channelOptions[27]; }
            set { this.channelOptions[27] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel28ChannelOptions
        {
            get { return this.channelOptions[28]; }
            set { this.channelOptions[28] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel29ChannelOptions
        {
            get { return this.channelOptions[29]; }
            set { this.channelOptions[29] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel30ChannelOptions
        {
            get { return this.channelOptions[30]; }
            set { this.channelOptions[30] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel31ChannelOptions
        {
            get { return this.channelOptions[31]; }
            set { this.channelOptions[31] = value; }
        }

        /// <summary>
        /// The only bounds check is the runtime's own. Slot 32 needs an array length of at least
        /// 33, and all 64 accessors together need a length of at least 64.
        /// </summary>
        [XmlIgnoreAttribute]
        public ChannelOptions Channel32ChannelOptions
        {
            get { return this.channelOptions[32]; }
            set { this.channelOptions[32] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel33ChannelOptions
        {
            get { return this.channelOptions[33]; }
            set { this.channelOptions[33] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel34ChannelOptions
        {
            get { return this.channelOptions[34]; }
            set { this.channelOptions[34] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel35ChannelOptions
        {
            get { return this.channelOptions[35]; }
            set { this.channelOptions[35] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel36ChannelOptions
        {
            get { return this.channelOptions[36]; }
            set { this.channelOptions[36] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel37ChannelOptions
        {
            get { return this.channelOptions[37]; }
            set { this.channelOptions[37] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel38ChannelOptions
        {
            get { return this.channelOptions[38]; }
            set { this.channelOptions[38] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel39ChannelOptions
        {
            get { return this.channelOptions[39]; }
            set { this.channelOptions[39] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel40ChannelOptions
        {
            get { return this.channelOptions[40]; }
            set { this.channelOptions[40] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel41ChannelOptions
        {
            get { return this.channelOptions[41]; }
            set { this.channelOptions[41] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel42ChannelOptions
        {
            get { return this.channelOptions[42]; }
            set { this.channelOptions[42] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel43ChannelOptions
        {
            get { return this.channelOptions[43]; }
            set { this.channelOptions[43] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel44ChannelOptions
        {
            get { return this.channelOptions[44]; }
            set { this.channelOptions[44] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel45ChannelOptions
        {
            get { return this.channelOptions[45]; }
            set { this.channelOptions[45] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel46ChannelOptions
        {
            get { return this.channelOptions[46]; }
            set { this.channelOptions[46] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel47ChannelOptions
        {
            get { return this.channelOptions[47]; }
            set { this.channelOptions[47] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel48ChannelOptions
        {
            get { return this.channelOptions[48]; }
            set { this.channelOptions[48] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel49ChannelOptions
        {
            get { return this.channelOptions[49]; }
            set { this.channelOptions[49] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel50ChannelOptions
        {
            get { return this.channelOptions[50]; }
            set { this.channelOptions[50] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel51ChannelOptions
        {
            get { return this.channelOptions[51]; }
            set { this.channelOptions[51] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel52ChannelOptions
        {
            get { return this.channelOptions[52]; }
            set { this.channelOptions[52] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel53ChannelOptions
        {
            get { return this.channelOptions[53]; }
            set { this.channelOptions[53] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel54ChannelOptions
        {
            get { return this.channelOptions[54]; }
            set { this.channelOptions[54] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel55ChannelOptions
        {
            get { return this.channelOptions[55]; }
            set { this.channelOptions[55] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel56ChannelOptions
        {
            get { return this.channelOptions[56]; }
            set { this.channelOptions[56] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel57ChannelOptions
        {
            get { return this.channelOptions[57]; }
            set { this.channelOptions[57] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel58ChannelOptions
        {
            get { return this.channelOptions[58]; }
            set { this.channelOptions[58] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel59ChannelOptions
        {
            get { return this.channelOptions[59]; }
            set { this.channelOptions[59] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel60ChannelOptions
        {
            get { return this.channelOptions[60]; }
            set { this.channelOptions[60] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel61ChannelOptions
        {
            get { return this.channelOptions[61]; }
            set { this.channelOptions[61] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel62ChannelOptions
        {
            get { return this.channelOptions[62]; }
            set { this.channelOptions[62] = value; }
        }

        [XmlIgnoreAttribute]
        public ChannelOptions Channel63ChannelOptions
        {
            // Slot 63 is the last slot the constructor fills. Reading it requires the current
            // array to have a length of 64 or more.
            get { return this.channelOptions[63]; }
            set { this.channelOptions[63] = value; }
        }

        #endregion

        /// <summary>
        /// This is the only channel data XmlSerializer handles. On save it writes every element of
        /// the array. On load it builds a new array from the elements it finds and assigns it here,
        /// so the length then equals the number of stored entries rather than always 64. If the
        /// element is absent, the setter is not called and the constructor's 64 defaults remain.
        /// </summary>
        public ChannelOptions[] ChannelOptions
        {
            // Returns the live array, not a copy, so writes to its elements are seen through the
            // named properties.
            get { return this.channelOptions; }
            // Accepts any array without checks. A null array makes every named Channel accessor
            // throw NullReferenceException. A shorter array makes the accessors numbered at or
            // above its length throw IndexOutOfRangeException.
            set { this.channelOptions = value; }
        }

        #endregion
    }
}
