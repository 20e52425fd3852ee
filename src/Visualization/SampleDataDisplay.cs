/*
 * Wraps a DataDisplay control that fills this user control, and loads sample records into it along
 * with a matching time axis and trigger markers. Assigning the options object copies its display
 * flags into the control, and each OnShowOptions event from the control copies them back. One
 * FillDisplay overload shows a ready BigDouble. The other takes a channels-by-samples block and
 * either replaces the data or writes it into a ring buffer that holds overSizeData blocks and may
 * be backed by a logging file. The write position and wrap state for that buffer are kept in
 * fields between calls.
 */
namespace LORREVEX.Framework.Visualization {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class SampleDataDisplay : System.Windows.Forms.UserControl {
		private System.ComponentModel.IContainer components = null;
		private DataDisplay dataDisplay;
		/// <summary>
		/// Next sample index to write in the ring buffer of the array overload; kept across calls
		/// and reset to 0 when the buffer is found empty or wraps.
		/// </summary>
		private int overSizeDataPosition;
		/// <summary>
		/// Counter formatted as three digits and inserted before the logging file's extension when
		/// increment is set.
		/// </summary>
		private int autoIncrementIndex;
		/// <summary>
		/// Becomes true once the buffer has wrapped with increment off, and stays true until the
		/// buffer is found empty again.
		/// </summary>
		private bool around;
		private LORREVEX.Framework.Options.DataDisplayOptions dataDisplayOptions;		
		
		public SampleDataDisplay() {
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.dataDisplay = new LORREVEX.Framework.Visualization.DataDisplay();
			this.SuspendLayout();
			// 
			// dataDisplay
			// 
			this.dataDisplay.AdjustParentAutoScrollMinSize = 200;
			this.dataDisplay.AllChannelsInOneGraph = true;
			this.dataDisplay.AmplitudeFormatDigits = 4;
			this.dataDisplay.AmplitudeMaximum = 100;
			this.dataDisplay.AmplitudeMinimum = -100;
			this.dataDisplay.AmplitudeScaleMaximum = 100;
			this.dataDisplay.AmplitudeScaleMinimum = -100;
			this.dataDisplay.AmplitudeUnit = "V";
			this.dataDisplay.AmplitudeViewMaximum = new double[] {
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1,
			                                                     	1};
			this.dataDisplay.AmplitudeViewMinimum = new double[] {
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1,
			                                                     	-1};
			this.dataDisplay.BackColor = System.Drawing.Color.Black;
			this.dataDisplay.BoxColor = System.Drawing.Color.LightGray;
			this.dataDisplay.BoxLineWidth = 2F;
			this.dataDisplay.Cursor1 = 0;
			this.dataDisplay.Cursor1Channel = 0;
			this.dataDisplay.Cursor2 = 0;
			this.dataDisplay.Cursor2Channel = 0;
			this.dataDisplay.CursorColor = System.Drawing.Color.SandyBrown;
			this.dataDisplay.CursorLineWidth = 1;
			this.dataDisplay.DataColor = new System.Drawing.Color[] {
			                                                        	System.Drawing.Color.LightGreen,
			                                                        	System.Drawing.Color.DodgerBlue,
			                                                        	System.Drawing.Color.FromArgb((System.Byte) (255), (System.Byte) (128), (System.Byte) (0)),
			                                                        	System.Drawing.Color.FromArgb((System.Byte) (192), (System.Byte) (192), (System.Byte) (0)),
			                                                        	System.Drawing.Color.FromArgb((System.Byte) (192), (System.Byte) (0), (System.Byte) (192)),
			                                                        	System.Drawing.Color.Yellow};
			this.dataDisplay.DataColorWidth = 1F;
			this.dataDisplay.DataFillColor = System.Drawing.Color.Black;
			this.dataDisplay.DataNames = new string[] {
			                                          	"Channel 0",
			                                          	"Channel 1"};
			this.dataDisplay.DigitalIOMode = false;
			this.dataDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataDisplay.DrawTitle = true;
			this.dataDisplay.GridColor = System.Drawing.Color.Gray;
			this.dataDisplay.GridLineWidth = 1F;
			this.dataDisplay.HideHoricontalScaleStartAndStop = false;
			this.dataDisplay.HistoryColorGradient = 0.75;
			this.dataDisplay.HistoryCount = 30;
			this.dataDisplay.HistoryXOffset = 3;
			this.dataDisplay.HistoryYOffset = 3;
			this.dataDisplay.HoricontalGridLines = new int[] {
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9,
			                                                 	9};
			this.dataDisplay.HoricontalScaleColor = System.Drawing.Color.LightYellow;
			this.dataDisplay.HoricontalScaleStepWidth = 2;
			this.dataDisplay.ImportEnabled = false;
			this.dataDisplay.ImportFilterIndex = 1;
			this.dataDisplay.InstanceName = "";
			this.dataDisplay.InternalTrigger = false;
			this.dataDisplay.InternalTriggerEnabled = false;
			this.dataDisplay.InternalTriggerLevel = 0.01;
			this.dataDisplay.Location = new System.Drawing.Point(0, 0);
			this.dataDisplay.LogAmplitude = false;
			this.dataDisplay.LogTime = false;
			this.dataDisplay.LogTimeEnabled = false;
			this.dataDisplay.LowerTrigger = 0;
			this.dataDisplay.Name = "dataDisplay";
			this.dataDisplay.OptimizeDrawing = true;
			this.dataDisplay.SampleRate = 0;
			this.dataDisplay.ScaleFactor = new double[] {
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1,
			                                            	1};
			this.dataDisplay.ScaleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dataDisplay.ScaleSpace = 50;
			this.dataDisplay.ScaleSpaceMinimum = 50;
			this.dataDisplay.Show3D = false;
			this.dataDisplay.Show3DEnabled = false;
			this.dataDisplay.ShowBoxes = true;
			this.dataDisplay.ShowGrid = true;
			this.dataDisplay.ShowLegend = true;
			this.dataDisplay.ShowScales = true;
			this.dataDisplay.ShowStairs = false;
			this.dataDisplay.ShowTrigger = false;
			this.dataDisplay.ShowTriggerEnabled = true;
			this.dataDisplay.Size = new System.Drawing.Size(644, 472);
			this.dataDisplay.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			this.dataDisplay.TabIndex = 2;
			this.dataDisplay.TimeFormat = "0.0";
			this.dataDisplay.TimeRangeMaximumCount = 1000000;
			this.dataDisplay.TimeScaleMaximum = 1000;
			this.dataDisplay.TimeScaleMinimum = 0;
			this.dataDisplay.TimeScrollBarEnabled = true;
			this.dataDisplay.TimeUnit = "ms";
			this.dataDisplay.TimeViewMaximum = 1000;
			this.dataDisplay.TimeViewMinimum = 0;
			this.dataDisplay.Title = "Sample data";
			this.dataDisplay.TitleColor = System.Drawing.Color.LightGreen;
			this.dataDisplay.TriggerColor = System.Drawing.Color.Green;
			this.dataDisplay.TriggerLineWidth = 1;
			this.dataDisplay.TriggerPoint = 0;
			this.dataDisplay.UpperTrigger = 0;
			this.dataDisplay.VerticalGridLines = new int[] {
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19,
			                                               	19};
			this.dataDisplay.VerticalScaleColor = System.Drawing.Color.LightSkyBlue;
			this.dataDisplay.VerticalScaleStepWidth = 2;
			this.dataDisplay.ZoomRanges = new LORREVEX.Framework.Visualization.ZoomRanges[0];
			this.dataDisplay.OnShowOptions += new LORREVEX.Framework.Visualization.DataDisplay.ShowOptionsEventHandler(this.DataDisplayOnShowOptions);
			// 
			// SampleDataDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataDisplay);
			this.Name = "SampleDataDisplay";
			this.Size = new System.Drawing.Size(644, 472);
			this.ResumeLayout(false);
		}
		
		public DataDisplay DataDisplay {
			get { return dataDisplay; }
			set { dataDisplay = value; }
		}
		
		public LORREVEX.Framework.Options.DataDisplayOptions DataDisplayOptions {
			get { return dataDisplayOptions; }
			set { 
				dataDisplayOptions = value;
				// The value must not be null, because UpdateFromOptions reads its members without
				// a check.
				UpdateFromOptions();
			}
		}
		
		private void UpdateFromOptions()
		{
			dataDisplay.ShowBoxes = dataDisplayOptions.ShowBoxes;
			dataDisplay.ShowGrid = dataDisplayOptions.ShowGrid;
			dataDisplay.ShowLegend = dataDisplayOptions.ShowLegend;
			dataDisplay.ShowScales = dataDisplayOptions.ShowScale;
			dataDisplay.AllChannelsInOneGraph = dataDisplayOptions.AllChannelsInOneGraph;
		}
		
		/// <summary>
		/// Writes the control's current flags back into the options; does nothing while no options
		/// object has been assigned.
		/// </summary>
		private void DataDisplayOnShowOptions(object sender, System.EventArgs e)
		{
			if (dataDisplayOptions != null) {
				dataDisplayOptions.ShowBoxes = dataDisplay.ShowBoxes;
				dataDisplayOptions.ShowGrid = dataDisplay.ShowGrid;
				dataDisplayOptions.ShowLegend = dataDisplay.ShowLegend;
				dataDisplayOptions.ShowScale = dataDisplay.ShowScales;
				dataDisplayOptions.AllChannelsInOneGraph = dataDisplay.AllChannelsInOneGraph;
			}
		}
		
		public void ClearDisplay() {
			dataDisplay.ClearData();
		}
		
		/// <summary>
		/// The axis length in seconds is samples * overSizeData / samplesPerSec. Example: 1000
		/// samples at 10000 per second with overSizeData 1 gives 0.1 s, which takes the "&lt; 1.0"
		/// branch, so the axis is 100 ms with format "0.00".
		/// </summary>
		public void FillDisplay(BigDouble data, double samplesPerSec, int overSizeData, string[] dataNames,
		                        		double triggerPoint, double triggerLevel)
		{
			int samples = data.GetLength(1);

			// With an empty record the axis and trigger settings stay as they were, but the rate,
			// names and data are still assigned.
			if (samples > 0) {
				double usedTime;
				string format;
				string unit;
				double factor;

				usedTime = samples * (double)overSizeData / samplesPerSec;
				usedTime = Round(usedTime, 7);
				if (usedTime < 0.00001) {
					format ="0.0000";
					unit = "µs";
					factor = 1.0e6;
				} else if (usedTime < 0.0001) {
					format ="0.000";
					unit = "µs";
					factor = 1.0e6;
				} else if (usedTime < 0.001) {
					format ="0.00";
					unit = "µs";
					factor = 1.0e6;
				} else if (usedTime < 0.01) {
					format ="0.0000";
					unit = "ms";
					factor = 1000;
				} else if (usedTime < 0.1) {
					format ="0.000";
					unit = "ms";
					factor = 1000;
				} else if (usedTime < 1.0) {
					format ="0.00";
					unit = "ms";
					factor = 1000;
				} else if (usedTime < 10.0) {
					format ="0.0000";
					unit = "s";
					factor = 1;
				} else if (usedTime < 100.0) {
					format ="0.000";
					unit = "s";
					factor = 1;
				} else if (usedTime < 1000.0) {
					format ="0.00";
					unit = "s";
					factor = 1;
				} else {
					format ="0";
					unit = "s";
					factor = 1;
				}
				
				// Any oversized record gets four decimals, whatever range was chosen above.
				if (overSizeData > 1) {
					format ="0.0000";
				}

				double triggerPos;
				triggerPos = usedTime * factor * triggerPoint / 100.0;
				// The trigger position is a percentage of the time axis of this record, the one
				// the time scale is set to further down. Example: 25 on a 1000 ms axis gives 250.
				if (dataDisplay.TriggerPoint != triggerPos) {
					dataDisplay.TriggerPoint = triggerPos;
				}
				dataDisplay.LowerTrigger = triggerLevel;
				dataDisplay.UpperTrigger = triggerLevel;

				// The axis and view are reset only when length, format or unit change, so a zoomed
				// view survives repeated records of the same length.
				if (dataDisplay.TimeScaleMaximum != usedTime * factor ||
					dataDisplay.TimeFormat != format ||
					dataDisplay.TimeUnit != unit)
				{
					dataDisplay.TimeScaleMaximum = usedTime * factor;
					dataDisplay.TimeViewMinimum = 0;
					dataDisplay.TimeViewMaximum = usedTime * factor;
					dataDisplay.TimeUnit = unit;
					dataDisplay.TimeFormat = format;
				}
			}
			dataDisplay.SampleRate = samplesPerSec;
			dataDisplay.DataNames = dataNames;
			dataDisplay.Data = data;
		}
		
		/// <summary>
		/// Rounds to the given number of significant digits. Example: 1234.56789 has exponent
		/// floor(3.09)+1 = 4, so factor is 10^3 and the result is 1234.568. Zero is returned
		/// directly because Log10(0) is negative infinity.
		/// </summary>
		private static double Round(double value, int digits)
		{
			if (value != 0) {
				double exponent = Math.Floor(Math.Log10(Math.Abs(value))) + 1;
				double factor = Math.Pow(10, digits - exponent);
				return  Math.Round(value * factor) / factor;
			}

			return 0;
		}

		public void AutoScaleDisplay() {
			dataDisplay.AutoScale();
		}

		/// <summary>
		/// Sets symmetric view limits of ±amplitude. In one-graph mode amplitude[0] applies to
		/// every channel, so the array must not be empty. Otherwise limits are set per channel up
		/// to the shorter of the two arrays. RaiseOnZoom then tells zoom listeners about the
		/// change.
		/// </summary>
		public void ScaleAmplitude(double[] amplitude) {
			if (dataDisplay.AllChannelsInOneGraph) {
				for (int i = 0; i < dataDisplay.AmplitudeViewMinimum.GetLength(0); i++) {
					dataDisplay.AmplitudeViewMinimum[i] = -amplitude[0];
					dataDisplay.AmplitudeViewMaximum[i] = amplitude[0];
				}
			} else {
				for (int i = 0; i < dataDisplay.AmplitudeViewMinimum.GetLength(0) && i < amplitude.GetLength(0); i++) {
					dataDisplay.AmplitudeViewMinimum[i] = -amplitude[i];
					dataDisplay.AmplitudeViewMaximum[i] = amplitude[i];
				}
			}
			dataDisplay.Invalidate();
			dataDisplay.RaiseOnZoom(new EventArgs());
		}
		
		/// <summary>
		/// The span covers the whole buffer of newSamples * overSizeData samples. Example:
		/// 500-sample blocks, overSizeData 4, rate 10000 give capacity 2000 and 0.2 s. That selects
		/// ms with "0.0", which is then forced to "0.000", giving a 200 ms axis. The formats here
		/// have one decimal fewer than in the other overload.
		/// </summary>
		public BigDouble FillDisplay(double[,] data, int overSizeData, double sampleRate, string[] dataNames, 
		                                   	string loggingFile, bool increment, double triggerPoint, double triggerLevel)
		{
			int channels = data.GetLength(0);
			int	newSamples = data.GetLength(1);
			int samples = newSamples * overSizeData;
			double newUsedTime = newSamples * (double)overSizeData / sampleRate;
			newUsedTime = Round(newUsedTime, 7);
			int count;
			string format;
			string unit;
			double factor;
						
			if (newSamples > 0) {
				if (newUsedTime < 0.00001) {
					format ="0.000";
					unit = "µs";
					factor = 1.0e6;
				} else if (newUsedTime < 0.0001) {
					format ="0.00";
					unit = "µs";
					factor = 1.0e6;
				} else if (newUsedTime < 0.001) {
					format ="0.0";
					unit = "µs";
					factor = 1.0e6;
				} else if (newUsedTime < 0.01) {
					format ="0.000";
					unit = "ms";
					factor = 1000;
				} else if (newUsedTime < 0.1) {
					format ="0.00";
					unit = "ms";
					factor = 1000;
				} else if (newUsedTime < 1.0) {
					format ="0.0";
					unit = "ms";
					factor = 1000;
				} else if (newUsedTime < 10.0) {
					format ="0.000";
					unit = "s";
					factor = 1;
				} else if (newUsedTime < 100.0) {
					format ="0.00";
					unit = "s";
					factor = 1;
				} else if (newUsedTime < 1000.0) {
					format ="0.0";
					unit = "s";
					factor = 1;
				} else {
					format ="0";
					unit = "s";
					factor = 1;
				}
				
				if (overSizeData > 1) {
					format ="0.000";
				}

				double triggerPos;
				triggerPos = newUsedTime * factor * triggerPoint / 100.0;
				if (dataDisplay.TriggerPoint != triggerPos) {
					dataDisplay.TriggerPoint = triggerPos;
				}
				dataDisplay.LowerTrigger = triggerLevel;
				dataDisplay.UpperTrigger = triggerLevel;

				if (dataDisplay.TimeScaleMaximum != newUsedTime * factor ||
					dataDisplay.TimeFormat != format ||
					dataDisplay.TimeUnit != unit)
				{
					dataDisplay.TimeScaleMaximum = newUsedTime * factor;
					dataDisplay.TimeViewMinimum = 0;
					dataDisplay.TimeViewMaximum = newUsedTime * factor;
					dataDisplay.TimeUnit = unit;
					dataDisplay.TimeFormat = format;
				}
			}

			dataDisplay.DataNames = dataNames;
			dataDisplay.SampleRate = sampleRate;
			double[] dataOffset = new double[] {24, 24, 24, 24, 24, 24};
			// The data is replaced outright only for plain records without logging; a null
			// loggingFile also takes the buffer path, since null does not equal string.Empty.
			if ((overSizeData == 1) && (loggingFile == string.Empty)) {
				dataDisplay.Data = new BigDouble(data);
			} else {
				count = dataDisplay.Data.GetLength(1);
				// An empty buffer restarts all state and allocates one covering overSizeData
				// blocks. With increment, "log.dat" becomes "log.000.dat" through ChangeExtension.
				if (count == 0) {
					overSizeDataPosition = 0;
					autoIncrementIndex = 0;
					around = false;
					string file = loggingFile;
					if (increment) {
						file = System.IO.Path.ChangeExtension(file, autoIncrementIndex.ToString("000") + System.IO.Path.GetExtension(file));
					}
					count = newSamples * overSizeData;
					dataDisplay.Data = new BigDouble(channels, count, file, dataOffset, newUsedTime);
				}
				// update display only must be done is data are also displayed
				double timeScale = dataDisplay.TimeScaleMaximum - dataDisplay.TimeScaleMinimum;
				// Sample range now visible. Example: axis 1000, view 0..500, count 10000 gives
				// samples 0..5000. The redraw is requested only if the new block overlaps it.
				int startSamples = (int)Math.Floor(dataDisplay.TimeViewMinimum / timeScale * count);
				int endSamples = (int)Math.Ceiling(dataDisplay.TimeViewMaximum / timeScale * count);
				int start = overSizeDataPosition;
				int end = overSizeDataPosition + newSamples;
				bool drawData;
				if (start <= endSamples && end >= startSamples)
				{
					drawData = true;
				} else {
					drawData = false;
				}
				// Each sample column is copied to the write position, which then advances. At
				// capacity it wraps to 0: with increment a fresh BigDouble opens the next file,
				// for example "log.001.dat", and without it the old samples are overwritten from
				// the start. In the 2000-sample example, the fourth call writes indices 1500 to
				// 1999 and then wraps.
				for (int j = 0; j < newSamples; j++) {
					for (int i = 0; i < channels; i++) {
						dataDisplay.Data[i, overSizeDataPosition] = data[i,j];
					}
					overSizeDataPosition++;
					if (overSizeDataPosition >= samples) {
						overSizeDataPosition = 0;
						if (increment) {
							autoIncrementIndex++;
							string file = loggingFile;
							file = System.IO.Path.ChangeExtension(file, autoIncrementIndex.ToString("000") + System.IO.Path.GetExtension(file));
							dataDisplay.Data = new BigDouble(channels, newSamples * overSizeData, file, dataOffset, newUsedTime);
						} else {
							around = true;
						}
					}
				}
				// After a wrap the write position is handed to the data as its Offset on every
				// later call.
				if (around) {
					dataDisplay.Data.Offset = overSizeDataPosition;
				}
				// Redraws when the new block overlaps the view or the buffer has wrapped; the
				// cursor is updated on every call that takes this path.
				if (drawData || around) {
					dataDisplay.Invalidate();
				}
				dataDisplay.UpdateCursor();
			}
			// Callers get back whichever buffer now holds the data, which may be a newly created
			// file-backed one.
			return dataDisplay.Data;
		}
	}
}
