using System;
using System.IO;
using System.Xml.Serialization;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Sample buffer [channel, point] of a DataDisplay, held in memory or in a .mdl file. The file
	/// starts with a header (channels, points, seconds per point, the count of amplitudes and the
	/// amplitudes, each an Int32 or a Double) followed by the points, all channels of a point
	/// side by side. The indexer writes to the point given and reads from the point Offset
	/// further on (modulo Points), so with Offset set to the next write position of a wrapped
	/// ring, index 0 reads the oldest point.
	/// </summary>
	[Serializable]
	public class BigDouble
	{
		private double[,] values;
		private int channels;
		private int points;
		[NonSerialized]
		private FastFileStream file;
		private int headerSize;

		public BigDouble()
			: this(new double[0, 0])
		{
		}

		public BigDouble(double[,] values)
		{
			this.values = values;
			channels = values.GetLength(0);
			points = values.GetLength(1);
			Amplitude = new double[0];
		}

		/// <summary>
		/// Opens an existing .mdl file for reading and writing.
		/// </summary>
		public BigDouble(string mdlFile)
		{
			file = new FastFileStream(mdlFile, FileMode.Open);
			byte[] bytes = new byte[20];
			file.Read(bytes, 0, 20);
			channels = BitConverter.ToInt32(bytes, 0);
			points = BitConverter.ToInt32(bytes, 4);
			Resolution = BitConverter.ToDouble(bytes, 8);
			Amplitude = new double[BitConverter.ToInt32(bytes, 16)];
			for (int i = 0; i < Amplitude.Length; i++)
			{
				file.Read(bytes, 0, 8);
				Amplitude[i] = BitConverter.ToDouble(bytes, 0);
			}
			headerSize = 20 + 8 * Amplitude.Length;
		}

		/// <summary>
		/// A buffer for points that together take usedTime seconds; with a file name it is a new
		/// .mdl file (an existing one is overwritten), with an empty name it lives in memory.
		/// </summary>
		public BigDouble(int channels, int points, string file, double[] amplitude, double usedTime)
		{
			this.channels = channels;
			this.points = points;
			Resolution = usedTime / points;
			Amplitude = amplitude;
			if (string.IsNullOrEmpty(file))
			{
				values = new double[channels, points];
				return;
			}
			this.file = new FastFileStream(file, FileMode.Create);
			this.file.Write(BitConverter.GetBytes(channels), 0, 4);
			this.file.Write(BitConverter.GetBytes(points), 0, 4);
			this.file.Write(BitConverter.GetBytes(Resolution), 0, 8);
			this.file.Write(BitConverter.GetBytes(amplitude.Length), 0, 4);
			foreach (double value in amplitude)
				this.file.Write(BitConverter.GetBytes(value), 0, 8);
			headerSize = 20 + 8 * amplitude.Length;
		}

		public int Channels
		{
			get { return channels; }
		}

		public int Points
		{
			get { return points; }
		}

		/// <summary>
		/// Seconds per point.
		/// </summary>
		public double Resolution { get; set; }

		/// <summary>
		/// Amplitude range of each channel.
		/// </summary>
		public double[] Amplitude { get; set; }

		/// <summary>
		/// Start of the ring: the point that index 0 reads.
		/// </summary>
		[XmlIgnore]
		public int Offset { get; set; }

		/// <summary>
		/// The points of each channel in reading order, for XML; the XML reader sets it on a new
		/// in-memory buffer.
		/// </summary>
		public DataDisplayChannelData[] ChannelData
		{
			get
			{
				DataDisplayChannelData[] channelData = new DataDisplayChannelData[Channels];
				for (int c = 0; c < Channels; c++)
				{
					channelData[c] = new DataDisplayChannelData();
					channelData[c].Points = new double[Points];
					for (int i = 0; i < Points; i++)
						channelData[c].Points[i] = this[c, i];
				}
				return channelData;
			}
			set
			{
				values = new double[value.Length, value.Length > 0 ? value[0].Points.Length : 0];
				for (int c = 0; c < values.GetLength(0); c++)
					for (int i = 0; i < values.GetLength(1); i++)
						values[c, i] = value[c].Points[i];
				channels = values.GetLength(0);
				points = values.GetLength(1);
			}
		}

		public double this[int channel, int point]
		{
			get
			{
				point = (point + Offset) % Points;
				if (file == null)
					return values[channel, point];
				byte[] bytes = new byte[8];
				file.Seek(headerSize + 8L * ((long)point * Channels + channel));
				file.Read(bytes, 0, 8);
				return BitConverter.ToDouble(bytes, 0);
			}
			set
			{
				if (file == null)
				{
					values[channel, point] = value;
					return;
				}
				file.Seek(headerSize + 8L * ((long)point * Channels + channel));
				file.Write(BitConverter.GetBytes(value), 0, 8);
			}
		}

		public int GetLength(int dimension)
		{
			return dimension == 0 ? Channels : Points;
		}

		/// <summary>
		/// Writes a file-backed buffer out and closes its file; the owner calls this when it lets
		/// the buffer go.
		/// </summary>
		public void Close()
		{
			if (file != null)
				file.Close();
		}
	}
}
