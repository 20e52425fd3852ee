/*
 * Holds the settings and sample data for a data display and moves them to and from files. The
 * constructor fills neutral defaults, and each property is a plain field wrapper with no checks.
 * Instances are saved and loaded either as XML through XmlSerializer or as gzip-compressed
 * BinaryFormatter streams, so a file must be read with the loader that matches its writer. LoadMdl
 * instead builds an instance from a channel data file and derives the time axis and per-channel
 * amplitude view from it. Every loader returns a default instance when the file does not exist.
 */
#region Using directives

using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;

using LORREVEX.Framework;

#endregion

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// WriteBinary and LoadBinary need this attribute, and XmlSerializer needs the public
	/// parameterless constructor below.
	/// </summary>
	[Serializable]
	public class DataDisplayData
	{
		/// <summary>
		/// XmlSerializer runs this constructor before reading, so any element missing from an XML
		/// file keeps the value set here. The two-element amplitude view arrays give a default view
		/// of -1 to 1 for two channels, while ScaleFactor and ZoomRanges start empty. Properties
		/// not set here, such as Trigger, TimeFormat and the Show flags, keep their type defaults
		/// of false, null or 0.
		/// </summary>
		public DataDisplayData()
		{
			ChannelData = new BigDouble(new double[0,0]);
			SampleRate = 0;
			LogTime = false;
			LogAmplitude = false;
			TriggerLevel = 0.01;
			ScaleFactor = new double[0];
			TimeUnit = string.Empty;
			AmplitudeUnit = string.Empty;
			TimeViewMaximum = 1;
			TimeViewMinimum = 0;
			AmplitudeViewMaximum = new double[2] {1,1};
			AmplitudeViewMinimum = new double[2] {-1,-1};
			TimeScaleMaximum = 1;
			TimeScaleMinimum = 0;
			AmplitudeScaleMaximum = 1;
			AmplitudeScaleMinimum = -1;
			AmplitudeMaximum = 1;
			AmplitudeMinimum = -1;
			ZoomRanges = new ZoomRanges[0]{};
			VerticalGridLinesEx = new int[2]{0,0};
			HoricontalGridLinesEx = new int[2]{0,0};
		}

		private double amplitudemin;
		public double  AmplitudeMinimum
		{
			get{return amplitudemin;}
			set{amplitudemin = value;}
		}

		private double amplitudemax;
		public double  AmplitudeMaximum
		{
			get{return amplitudemax;}
			set{amplitudemax = value;}
		}
		

		private double amplitudeScapeMinimum;
		public double AmplitudeScaleMinimum
		{
			get{ return this.amplitudeScapeMinimum; }
			set{ amplitudeScapeMinimum = value; }
		}

		private double amplitudeScapeMaximum;
		public double AmplitudeScaleMaximum
		{
			get{ return this.amplitudeScapeMaximum; }
			set{ amplitudeScapeMaximum = value; }
		}

		private double timeScapeMinimum;
		public double TimeScaleMinimum
		{
			get{ return this.timeScapeMinimum; }
			set{ timeScapeMinimum = value; }
		}

		private double timeScapeMaximum;
		public double TimeScaleMaximum
		{
			get{ return this.timeScapeMaximum; }
			set{ timeScapeMaximum = value; }
		}

		/// <summary>
		/// Indexed per channel and paired with AmplitudeViewMaximum; LoadMdl sizes both to the
		/// channel count.
		/// </summary>
		private double[] amplitudeViewMinimum;
		public double[] AmplitudeViewMinimum
		{
			get{return this.amplitudeViewMinimum;}
			set{amplitudeViewMinimum = value;}
		}

		private double[] amplitudeViewMaximum;
		public double[] AmplitudeViewMaximum
		{
			get{return this.amplitudeViewMaximum;}
			set{amplitudeViewMaximum = value;}
		}

		private double timeViewMinimum;
		public double TimeViewMinimum
		{
			get{return this.timeViewMinimum;}
			set{timeViewMinimum = value;}
		}

		private double timeViewMaximum;
		public double TimeViewMaximum
		{
			get{return this.timeViewMaximum;}
			set{timeViewMaximum = value;}
		}

		private string amplitudeUnit;
		public string AmplitudeUnit
		{
			get{return this.amplitudeUnit;}
			set{amplitudeUnit = value;}
		}

		private string timeUnit;
		public string TimeUnit
		{
			get{return this.timeUnit;}
			set{timeUnit = value;}
		}

		private double[] scaleFactor;
		public double[] ScaleFactor
		{
			get{return this.scaleFactor;}
			set{scaleFactor = value;}
		}

		private bool trigger;
		public bool Trigger
		{
			get{return this.trigger;}
			set{trigger = value;}
		}

		private double triggerLevel;
		public double TriggerLevel
		{
			get{return this.triggerLevel;}
			set{triggerLevel = value;}
		}

		private bool logTime;
		public bool LogTime
		{
			get{return this.logTime;}
			set{logTime = value;}
		}

		private bool logAmplitude;
		public bool LogAmplitude
		{
			get{return this.logAmplitude;}
			set{logAmplitude = value;}
		}

		private double sampleRate;
		public double SampleRate
		{
			get{return sampleRate;}
			set{sampleRate = value;}
		}

		private BigDouble channeldata;
		public BigDouble ChannelData
		{
			get{return this.channeldata;}
			set{channeldata = value;}
		}

		private ZoomRanges[] zoomRanges;
		public ZoomRanges[] ZoomRanges
		{
			get{return zoomRanges;}
			set{zoomRanges = value;}
		}

		private int[] verticalGridLinesEx;
		public int[] VerticalGridLinesEx
		{
			get { return verticalGridLinesEx; }
			set{ verticalGridLinesEx = value; }
		}

		private int[] horicontalGridLinesEx;
		public int[] HoricontalGridLinesEx
		{
			get { return horicontalGridLinesEx; }
			set { horicontalGridLinesEx = value; }
		}

		private string timeFormat;
		public string TimeFormat
		{
			get{return timeFormat;}
			set{timeFormat = value;}
		}

		private int amplitudeFormatDigits;

		public int AmplitudeFormatDigits
		{
			get{return amplitudeFormatDigits;}
			set{amplitudeFormatDigits = value;}
		}

		private bool digitalIOMode;
		public bool DigitalIOMode
		{
			get{return this.digitalIOMode;}
			set{digitalIOMode = value;}
		}

		private int horicontalScaleStepWidth;
		public int HoricontalScaleStepWidth
		{
			get{return horicontalScaleStepWidth;}
			set{horicontalScaleStepWidth = value;}
		}

		private int verticalScaleStepWidth;
		public int VerticalScaleStepWidth
		{
			get{return verticalScaleStepWidth;}
			set{verticalScaleStepWidth = value;}
		}

		private bool hideHoricontalScaleStartAndStop;
		public bool HideHoricontalScaleStartAndStop
		{
			get{return this.hideHoricontalScaleStartAndStop;}
			set{hideHoricontalScaleStartAndStop = value;}
		}

		private bool showGrid;
		public bool ShowGrid
		{
			get{return this.showGrid;}
			set{showGrid = value;}
		}

		private bool showBoxes;
		public bool ShowBoxes
		{
			get{return this.showBoxes;}
			set{showBoxes = value;}
		}

		private bool showScale;
		public bool ShowScale
		{
			get{return this.showScale;}
			set{showScale = value;}
		}
		/// <summary>
		/// When the file is missing, this returns a fresh default instance instead of throwing. A
		/// file that is present but malformed lets the XmlSerializer exception propagate.
		/// </summary>
		public static DataDisplayData LoadXml(string fileName)
		{
			if (File.Exists(fileName) == true)
			{
				XmlSerializer s = new XmlSerializer(typeof(DataDisplayData));
				using (XmlTextReader reader = new XmlTextReader(fileName))
				{
					// Rejecting DTDs and clearing the resolver stops the reader from expanding
					// entity declarations or fetching external resources named in the file.
					reader.DtdProcessing = DtdProcessing.Prohibit;
					reader.XmlResolver = null;
					return (DataDisplayData)s.Deserialize(reader);
				}
			}
			else
			{
				DataDisplayData dataMdl = new DataDisplayData();
				return dataMdl;
			}
		}

		/// <summary>
		/// Creates or overwrites fileName, and the using block flushes and closes the writer so the
		/// XML is complete when the method returns.
		/// </summary>
		public void WriteXml(string fileName)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
			using (TextWriter writer = new StreamWriter(fileName))
				xmlSerializer.Serialize(writer, this);
		}

		/// <summary>
		/// The GZipStream is disposed before the FileStream, which writes out the compressed data.
		/// Only LoadBinary can read the result, because it decompresses before deserializing.
		/// </summary>
		public void WriteBinary(string fileName)
		{
			BinaryFormatter bf = new BinaryFormatter();
			using (Stream fl = new FileStream(fileName, FileMode.Create))
			using (GZipStream gstr = new GZipStream(fl, CompressionMode.Compress))
				bf.Serialize(gstr,this);
		}

		public static DataDisplayData LoadBinary(string fileName)
		{
			if (File.Exists(fileName) == true)
			{
				BinaryFormatter bf = new BinaryFormatter();
				// The DataFileBinder decides which type each serialized type name is bound to
				// during deserialization.
				bf.Binder = new DataFileBinder();
				using (Stream fl = new FileStream(fileName, FileMode.Open))
				using (GZipStream gstr = new GZipStream(fl, CompressionMode.Decompress))
					return (DataDisplayData)bf.Deserialize(gstr);
			}
			else
			{
				DataDisplayData dataMdl = new DataDisplayData();
				return dataMdl;
			}
		}

		/// <summary>
		/// Starts from the constructor defaults and, when the file exists, replaces nearly every
		/// display setting; DigitalIOMode is the only property left untouched.
		/// </summary>
		public static DataDisplayData LoadMdl(string fileName)
		{
			DataDisplayData dataMdl = new DataDisplayData();
			if (File.Exists(fileName) == true)
			{
				dataMdl.ChannelData = new BigDouble(fileName);
				// Each channel gets a view symmetric about zero from its Amplitude entry, so an
				// amplitude of 2.5 gives a view from -2.5 to 2.5.
				double[] avmax = new double[dataMdl.ChannelData.Channels];
				double[] avmin = new double[dataMdl.ChannelData.Channels];
				for (int i=0; i<dataMdl.ChannelData.Channels; i++)
				{
					avmax[i] = dataMdl.ChannelData.Amplitude[i];
					avmin[i] = -dataMdl.ChannelData.Amplitude[i];
				}
				double res= dataMdl.ChannelData.Resolution;
				int points = dataMdl.ChannelData.Points;
				dataMdl.AmplitudeViewMaximum = avmax;
				dataMdl.AmplitudeViewMinimum = avmin;
				// Total span of the record, computed as Resolution times Points; the thresholds
				// below treat it as seconds.
				double diff = res * points;
				string timeUnit;
				double timeDiff;
				// Only three outcomes result: below 0.001 the span is scaled by 1e6 into µs, below
				// 1 it is scaled by 1000 into ms, and otherwise it stays in s. For example,
				// Resolution 1e-5 and Points 500 give 0.005, so the axis runs from 0 to 5 ms.
				if(diff < 0.00001)
				{
					timeUnit = "µs";
					timeDiff = 1e6 * diff;
				}
				else if(diff < 0.0001)
				{
					timeUnit = "µs";
					timeDiff = 1e6 * diff;
				}
				else if(diff < 0.001)
				{
					timeUnit = "µs";
					timeDiff = 1e6 * diff;
				}
				else if(diff < 0.01)
				{
					timeUnit = "ms";
					timeDiff = 1000 * diff;
				}
				else if(diff < 0.1)
				{
					timeUnit = "ms";
					timeDiff = 1000 * diff;
				}
				else if(diff < 1)
				{
					timeUnit = "ms";
					timeDiff = 1000 * diff;
				}
				else if(diff < 10)
				{
					timeDiff = diff;
					timeUnit = "s";
				}
				else if(diff < 100)
				{
					timeDiff = diff;
					timeUnit = "s";
				}
				else if(diff < 1000)
				{
					timeDiff = diff;
					timeUnit = "s";
				}
				else
				{
					timeDiff = diff;
					timeUnit = "s";
				}
				// These display settings are fixed; AmplitudeMaximum and its scale are set to ±100
				// V regardless of the per-channel views computed above.
				dataMdl.AmplitudeFormatDigits=3;                
				dataMdl.AmplitudeMaximum=100;      
				dataMdl.AmplitudeMinimum=-100; 
				dataMdl.AmplitudeScaleMaximum=100; 
				dataMdl.AmplitudeScaleMinimum=-100; 
				dataMdl.AmplitudeUnit="V";     
				dataMdl.HideHoricontalScaleStartAndStop=false;
				dataMdl.HoricontalGridLinesEx=new int[]{7,7};
				dataMdl.HoricontalScaleStepWidth=2;
				dataMdl.LogAmplitude=false;    
				dataMdl.LogTime=false;         
				dataMdl.SampleRate=1;         
				dataMdl.ScaleFactor=new double[]{1,1}; 
				dataMdl.ShowBoxes=true;        
				dataMdl.ShowGrid=true;         
				dataMdl.ShowScale=true;        
				dataMdl.TimeFormat="0.000";       
				// The time scale and the time view both span the whole record, from 0 to the
				// converted timeDiff, in the unit chosen above.
				dataMdl.TimeScaleMaximum=timeDiff; 
				dataMdl.TimeScaleMinimum=0; 
				dataMdl.TimeUnit=timeUnit;         
				dataMdl.TimeViewMaximum=timeDiff;  
				dataMdl.TimeViewMinimum=0;  
				dataMdl.Trigger=false;                
				dataMdl.TriggerLevel=0.01;
				dataMdl.VerticalGridLinesEx=new int[]{19,19};
				dataMdl.VerticalScaleStepWidth=2;
				dataMdl.ZoomRanges=new ZoomRanges[0]{};
			}
			return dataMdl;
		}
	}
}
