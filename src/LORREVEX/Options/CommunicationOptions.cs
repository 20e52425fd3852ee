/*
 * Holds the settings for a communication panel: log panel height and column widths, a message
 * list, the remote host and port, an end-of-message string, an alive-check interval, a timeout and
 * a machine name. The constructor fills in defaults, and each property reads or writes its own
 * private field with no checks.
 */
using System;
using System.Windows.Forms;

using LORREVEX.Options;

namespace LORREVEX.Options
{
   /// <summary>
   /// Summary description for CommunicationOptions.
   /// </summary>
   [Serializable]
	public class CommunicationOptions
	{
		#region Constructor

		public CommunicationOptions()
		{
         // Messages starts as an empty array rather than null, so callers can read Length or loop
         // over it before any messages are set.
         Messages = new CommunicationMessage[0];
         LogPanelHeight = 200;
         NameColumnWidth = 80;
         AddressColumnWidth = 60;
         LengthColumnWidth = 60;
         ContentColumnWidth = 200;
         CommentColumnWidth = 200;
         // By default the remote end is port 10000 on the local machine.
         RemoteHost = "localhost";         
         RemotePort = 10000;
         AliveCheckInterval = 15;
         EndOfMessage = "</ZENDARO>";
         Timeout = 1000;
         Machine = "ICT";
		}

		#endregion Constructor

		#region Interface

      /// <summary>
      /// No property validates its value, so zero, negative or null values are stored as given, and
      /// only the constructor defaults are known to be usable.
      /// </summary>
      public int LogPanelHeight { get { return logPanelHeight; } set { logPanelHeight = value; } }
      public int NameColumnWidth { get { return nameColumnWidth; } set { nameColumnWidth = value; } }
      public int ContentColumnWidth { get { return contentColumnWidth; } set { contentColumnWidth = value; } }
      public int CommentColumnWidth { get { return commentColumnWidth; } set { commentColumnWidth = value; } }
      public int AddressColumnWidth { get { return addressColumnWidth; } set { addressColumnWidth = value; } }
      public int LengthColumnWidth { get { return lengthColumnWidth; } set { lengthColumnWidth = value; } }
      public CommunicationMessage[] Messages { get { return messages; } set { messages = value; } }
      public string RemoteHost { get { return remoteHost; } set { remoteHost = value; } }
      public string EndOfMessage { get { return endOfMessage; } set { endOfMessage = value; } }
      public int RemotePort { get { return remotePort; } set { remotePort = value; } }
      public int AliveCheckInterval { get { return aliveCheckInterval; } set { aliveCheckInterval = value; } }
      public int Timeout { get { return timeout; } set { timeout = value; } }
      public string Machine { get { return machine; } set { machine = value; } }

		#endregion Interface

		#region Member variables

      /// <summary>
      /// The [Serializable] formatters save these private fields by name, so renaming or retyping
      /// them changes the saved form.
      /// </summary>
      private int logPanelHeight;
      private int nameColumnWidth;
      private int contentColumnWidth;
      private int commentColumnWidth;
      private int addressColumnWidth;
      private int lengthColumnWidth;
      private CommunicationMessage[] messages;
      private string remoteHost;
      private string endOfMessage;
      private int remotePort;
      private int aliveCheckInterval;
      private int timeout;
      private string machine;

		#endregion Member variables
	}
}
