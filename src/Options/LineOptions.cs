/*
 * Holds one line's persisted settings: layout widths for the log panel, tree view and message
 * columns; network ports and host; serial port parameters; CAN timing and addressing; and an
 * IO-module flag and address. The constructor seeds nearly every field with a working default.
 * Each property is a bare pass-through with no validation, range check or change notification, so
 * any value a caller or deserializer supplies is stored as given. Because the class is
 * serializable and derives from CardParameter, instances can be written out and read back as a
 * unit.
 */
using System;
using System.Collections.Generic;

namespace LORREVEX.Framework.Options
{
	/// <summary>
	/// Runtime serialization stores the private fields below rather than the properties, so
	/// renaming or retyping a field changes the stored form.
	/// </summary>
	[Serializable]
	public class LineOptions : CardParameter
	{
		#region Properties

        public int LogPanelHeight {
            get { return this.logPanelHeight; }
            set { this.logPanelHeight = value; }
        }

        public int NameColumnWidth {
            get { return this.nameColumnWidth; }
            set { this.nameColumnWidth = value; }
        }

        public int ContentColumnWidth {
            get { return this.contentColumnWidth; }
            set { this.contentColumnWidth = value; }
        }

        public int CommentColumnWidth {
            get { return this.commentColumnWidth; }
            set { this.commentColumnWidth = value; }
        }

        public int AddressColumnWidth {
            get { return this.addressColumnWidth; }
            set { this.addressColumnWidth = value; }
        }

        public int LengthColumnWidth {
            get { return this.lengthColumnWidth; }
            set { this.lengthColumnWidth = value; }
        }

        /// <summary>
        /// The constructor sets an empty array, so Messages is non-null on a fresh instance; the
        /// setter still accepts null.
        /// </summary>
        public SerailLineMessage[] Messages {
            get { return this.messages; }
            set { this.messages = value; }
        }

		/// <summary>
		/// Ports are decimal rather than int and default to 5001 local and 5002 remote; nothing
		/// here limits them to a valid port range.
		/// </summary>
		public decimal LocalPort { 
			get 
			{ 
				return localPort; 
			} 
			set 
			{
                localPort = value; 
			} 
		}
		public decimal RemotePort { 
			get 
			{ 
				return remotePort; 
			} 
			set 
			{
                remotePort = value; 
			} 
		}
		public string RemoteHost { 
			get 
			{ 
				return remoteHost; 
			} 
			set 
			{
                remoteHost = value; 
			} 
		}
		/// <summary>
		/// Server keeps its field-initializer value of false; the constructor does not touch it.
		/// </summary>
		public bool Server
		{
			get { return server; }
			set { server = value; }
		}

		public decimal PortNumber
		{
			get { return portNumber; }
			set 
            { 
                portNumber = value; 
			}
		}

        public string Port
		{
			get	{ return port; }
			set
			{ 
				port = value; 
			}
		}


        public string Attributes
		{
			get	{ return attributes; }
			set
			{ 
				attributes = value; 
			}
		}

        public string Comment
		{
			get	{ return comment; }
			set
			{ 
				comment = value; 
			}
		}

		#endregion
		
		#region SerialInterface properties

		public bool Active
		{
			get { return active; }
			set { active = value; }
		}

		public bool AutoOpen
		{
			get { return autoOpen; }
			set { autoOpen = value; }
		}

		/// <summary>
		/// Baudrate is kept as text with a default of "9600"; nothing here parses or checks it.
		/// </summary>
		public string Baudrate
		{
			get { return baudrate; }
			set { baudrate = value; }
		}

		public decimal DataBits
		{
			get	{ return dataBits; }
			set { dataBits = value; }
		}

		/// <summary>
		/// Partiy is a plain int, so any integer, including values outside the parity range, is
		/// stored unchanged.
		/// </summary>
		public int Partiy
		{
			get
			{ 
				return partiy;
			}
			set
			{ 
				partiy = value;
			}
		}
		public int StopBits
		{
			get { return stopBits; }
			set { stopBits = value; }
		}

		public decimal WriteTimeout
		{
			get { return writeTimeout; }
			set { writeTimeout = value; }
		}

		public decimal ReadTimeout
		{
			get { return readTimeout; }
			set { readTimeout = value; }
		}

		public string EndOfString
		{
			get { return endOfString; }
			set { endOfString = value; }
		}
		
		/// <summary>
		/// Handshake gets no default in the constructor, so a fresh instance holds 0.
		/// </summary>
		public int Handshake
		{
			get { return handshake; }
			set { handshake = value; }
		}

		/// <summary>
		/// Both buffer sizes default to 4096. Like the timeouts of 300, they are decimals with no
		/// lower bound, so zero or negative values are accepted.
		/// </summary>
		public decimal WriteBufferSize
		{
			get { return writeBufferSize; }
			set { writeBufferSize = value; }
		}

		public decimal ReadBufferSize
		{
			get { return readBufferSize; }
			set { readBufferSize = value; }
		}

		public bool RtsEnabled
		{
			get { return rtsEnabled; }
			set { rtsEnabled = value; }
		}

		public bool DtrEnabled
		{
			get { return dtrEnabled; }
			set { dtrEnabled = value; }
		}

        public string Application {
            get { return application; }
            set { application = value; }
        }
		
		/// <summary>
		/// Channel is unsigned, so negative channels cannot be stored; it defaults to 0.
		/// </summary>
		public uint Channel {
			get { return channel; }
			set { channel = value; }
		}

        public int TypeColumnWidth {
            get { return typeColumnWidth; }
            set { this.typeColumnWidth = value; }
        }

        public int Type2ColumnWidth {
            get { return type2ColumnWidth; }
            set { this.type2ColumnWidth = value; }
        }

        public int IdColumnWidth {
            get { return idColumnWidth; }
            set { this.idColumnWidth = value; }
        }

        public int Id2ColumnWidth {
            get { return id2ColumnWidth; }
            set { this.id2ColumnWidth = value; }
        }

        public int Id3ColumnWidth {
            get { return id3ColumnWidth; }
            set { this.id3ColumnWidth = value; }
        }

        public int FormatColumnWidth {
            get { return formatColumnWidth; }
            set { this.formatColumnWidth = value; }
        }

        /// <summary>
        /// The index properties DeviceModeIndex, FrequencyIndex and SpdifModeIndex all default to 1
        /// and are not checked against any list here.
        /// </summary>
        public int DeviceModeIndex
        {
            get { return deviceModeIndex; }
            set { deviceModeIndex = value; }
        }

        /// <summary>
        /// Node address string: "0xFFFF" or "0x1FFFFFFF" or "0xFFFF/0x1FFFFFFF"
        /// </summary>
        public string NodeAddress
        {
            // The setter stores any string and does not enforce the 0x-prefixed forms shown in the
            // summary; the default is "0xFFFF".
            get { return nodeAddress; }
            set { nodeAddress = value; }
        }

        /// <summary>
        /// Group address string: "0xFFFF"
        /// </summary>
        public string GroupAddress
        {
            get { return groupAddress; }
            set { groupAddress = value; }
        }

        public int FrequencyIndex
        {
            get { return frequencyIndex; }
            set { frequencyIndex = value; }
        }

        public int SpdifModeIndex
        {
            get { return spdifModeIndex; }
            set { spdifModeIndex = value; }
        }

        /// <summary>
        /// BitRate is unsigned and defaults to 10000.
        /// </summary>
        public uint BitRate
        {
            get { return bitRate; }
            set { bitRate = value; }
        }

        public byte Sam
        {
            get { return sam; }
            set { sam = value; }
        }

        /// <summary>
        /// The timing bytes default to Sam 3, TSeg1 16, TSeg2 8 and SJW 4; because they are bytes,
        /// each is limited to the range 0 to 255.
        /// </summary>
        public byte TSeg1
        {
            get { return tSeg1; }
            set { tSeg1 = value; }
        }

        public byte TSeg2
        {
            get { return tSeg2; }
            set { tSeg2 = value; }
        }

        public byte SJW
        {
            get { return sjw; }
            set { sjw = value; }
        }

        #region Saia-Burgess IO Modul

        /// <summary>
        /// Neither IO-module field is set by the constructor, so a fresh instance has IsSerIOModul
        /// false and SerIOAddress 0.
        /// </summary>
        public bool IsSerIOModul
        {
            get { return isSerIOModul; }
            set { isSerIOModul = value; }
        }

        public int SerIOAddress
        {
            get { return serIOAddress; }
            set { serIOAddress = value; }
        }

        #endregion

        public int TreeViewWidth
        {
            get { return treeViewWidth; }
            set { treeViewWidth = value; }
        }

        public bool ShowTreeView
        {
            get { return showTreeView; }
            set { showTreeView = value; }
        }

        /// <summary>
        /// Starts as an empty list, so no width entries exist until a caller adds them; the setter
        /// can replace the list with null.
        /// </summary>
        public List<int> TraceViewColumnHeaderWidth
        {
            get { return traceViewColumnHeaderWidth; }
            set { traceViewColumnHeaderWidth = value; }
        }

        #region Varaibles

        /// <summary>
        /// Every field except server, active, autoOpen, handshake, isSerIOModul and serIOAddress
        /// gets an explicit value here; those six stay false or 0.
        /// </summary>
        public LineOptions()
        {
			// A zero-length array means that iterating Messages on a new instance finds no entries
			// rather than hitting null.
			messages = new SerailLineMessage[0];

            logPanelHeight = 200;
            nameColumnWidth = 80;
            addressColumnWidth = 60;
            lengthColumnWidth = 60;
            contentColumnWidth = 200;
            commentColumnWidth = 200;
            typeColumnWidth = 100;
            type2ColumnWidth = 100;
            idColumnWidth = 60;
            id2ColumnWidth = 60;
            id3ColumnWidth = 60;
            formatColumnWidth = 60;

			comment = string.Empty;
			portNumber = 1;
			port = string.Empty;
			// The serial defaults are 9600 baud, 8 data bits, 1 stop bit, even parity, and RTS and
			// DTR enabled.
			baudrate = "9600";
			stopBits = 1;
			dataBits = 8;
			writeTimeout = 300;
			readTimeout = 300;
			endOfString = string.Empty;
			writeBufferSize = 4096;
			readBufferSize = 4096;
			rtsEnabled = true;
			dtrEnabled = true;
			partiy = 2; //dotnet value for even parity is '2'
            attributes = string.Empty;

            localPort = 5001;
            remotePort = 5002;
            remoteHost = string.Empty;
            
            application = string.Empty;
            channel = 0;

            deviceModeIndex = 1;
            nodeAddress = "0xFFFF";
            // groupAddress defaults to "0x300", a single 0x-prefixed value in the summary's form,
            // while nodeAddress uses the "0xFFFF" form.
            groupAddress = "0x300";
            frequencyIndex = 1;
            spdifModeIndex = 1;
            bitRate = 10000;
            sam = 3;
            tSeg1 = 16;
            tSeg2 = 8;
            sjw = 4;
            treeViewWidth = 120;
            // The tree view is shown by default at a width of 120.
            showTreeView = true;
            traceViewColumnHeaderWidth = new List<int>();
		}

        #endregion
		
		#endregion

        #region Fields
        
        private int logPanelHeight;
        private int nameColumnWidth;
        private int contentColumnWidth;
        private int commentColumnWidth;
        private int addressColumnWidth;
        private int lengthColumnWidth;

        private SerailLineMessage[] messages;

		private decimal localPort;
		private decimal remotePort;
		private string remoteHost;
		/// <summary>
		/// This is the only field with an initializer, and its value of false is the type default
		/// anyway.
		/// </summary>
		private bool server = false;
		private decimal portNumber;  
		private string port;
		private string attributes;
		private string comment;

		// SerialInterface fields
		private bool active;
		/// <summary>
		/// autoOpen and active have no constructor default and start false.
		/// </summary>
		private bool autoOpen;
		private string baudrate;
		private decimal dataBits;
		private int partiy;
		private int stopBits;
		private decimal writeTimeout;
		private decimal readTimeout;
		private string endOfString;
		private int handshake;
		private decimal writeBufferSize;
		private decimal readBufferSize;
		private bool rtsEnabled;
		private bool dtrEnabled;

        private string application;
		private uint channel;
        private int typeColumnWidth;
        private int type2ColumnWidth;
        private int idColumnWidth;
        private int id2ColumnWidth;
        private int id3ColumnWidth;
        private int formatColumnWidth;

        
        // CAN Settings
        private int deviceModeIndex;
        private string nodeAddress; // "0xFFFF" or "0x1FFFFFFF" or "0xFFFF/0x1FFFFFFF"
        private string groupAddress; // "0xFFFF"
        private int frequencyIndex;
        private int spdifModeIndex;
        private uint bitRate;
        private byte sam;  // Number of samples
        private byte tSeg1;     // Tseg1
        private byte tSeg2;     //Tseg2
        private byte sjw;      // Syncronize Jump Width
        // CAN Settings

        // IOModule Settings
        private bool isSerIOModul;
        private int serIOAddress;

        private int treeViewWidth;
        private bool showTreeView;
        private List <int> traceViewColumnHeaderWidth;
		#endregion
	}
}
