using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LORREVEX.Tests
{
	/// <summary>
	/// Stand-in for the line controller, the TCP server ZENDARO talks to: listens on 127.0.0.1,
	/// records each telegram that arrives (up to &lt;/ZENDARO&gt;) and sends telegrams when a test
	/// asks.
	/// </summary>
	internal sealed class LinePeer : IDisposable
	{
		private const string End = "</ZENDARO>";
		private static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");
		private readonly TcpListener listener;
		private readonly List<string> telegrams = new List<string>();
		private Socket client;

		public LinePeer(int port = 0)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		/// <summary>
		/// How many times ZENDARO has connected.
		/// </summary>
		public int Connections { get; private set; }

		public string[] Telegrams
		{
			get { lock (telegrams) return telegrams.ToArray(); }
		}

		public void Send(string telegram)
		{
			client.Send(Latin1.GetBytes(telegram));
		}

		/// <summary>
		/// Closes the connection, as a line controller that goes away.
		/// </summary>
		public void Drop()
		{
			client.Close();
		}

		/// <summary>
		/// Serves one connection after the other, as the line controller takes ZENDARO back
		/// after a restart.
		/// </summary>
		private void Serve()
		{
			try
			{
				while (true)
				{
					client = listener.AcceptSocket();
					Connections++;
					Read(client);
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Read(Socket socket)
		{
			try
			{
				string pending = string.Empty;
				byte[] buffer = new byte[1024];
				int count;
				while ((count = socket.Receive(buffer)) > 0)
				{
					pending += Latin1.GetString(buffer, 0, count);
					int end;
					while ((end = pending.IndexOf(End, StringComparison.Ordinal)) >= 0)
					{
						lock (telegrams) telegrams.Add(pending.Substring(0, end + End.Length));
						pending = pending.Substring(end + End.Length);
					}
				}
			}
			catch (SocketException)
			{
			}
		}

		public void Dispose()
		{
			listener.Stop();
			if (client != null)
				client.Close();
		}
	}
}
