/*
 * Covers the visualization controls and the numeric tools. UI tests host each control docked in a
 * fresh form through Show, reach menu functions through the control's ContextMenuStrip with
 * MenuItem and OpenWindow, and compare rendered output through Picture or single bitmap pixels.
 * The other tests call the data classes, FFT, FIR and NumTools directly. XyDataDisplay is checked
 * for auto scaling, zoom presets and export, and SampleDataDisplay for its ring buffer, block
 * logging and cursors. DataDisplayData and Range are checked for keeping values through files, and
 * the operator controls for when they raise StateChanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORREVEX.Framework.Options;
using LORREVEX.Framework.Tools;
using LORREVEX.Framework.Visualization;
using Xunit;
using Rectangle = LORREVEX.Framework.Visualization.Rectangle;

namespace LORREVEX.Tests
{
	public class VisualizationTests
	{
		private static T Show<T>(T control, Size size) where T : Control
		{
			// ClientSize fixes the area the docked control fills, so sizes such as 600 by 400
			// become the control's own.
			Form form = new Form { ClientSize = size };
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			// DoEvents lets the shown form handle its pending messages, so layout has run before
			// the control is read or drawn.
			Application.DoEvents();
			return control;
		}

		private static string Picture(Control control)
		{
			using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
			using (MemoryStream stream = new MemoryStream())
			{
				// The bitmap matches the control's size. The PNG comes back as Base64 so two
				// drawings can be compared as strings, and different pixels give different
				// strings.
				control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(Point.Empty, control.Size));
				bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		private static ToolStripItem MenuItem(Control control, string text)
		{
			// First throws InvalidOperationException when no item carries this text.
			return control.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
		}

		private static T OpenWindow<T>(Control control, string menuText) where T : Form
		{
			MenuItem(control, menuText).PerformClick();
			Application.DoEvents();
			// The first open form of type T is returned, so one left open earlier would be taken
			// instead.
			return Application.OpenForms.OfType<T>().First();
		}

		[Fact]
		public void XyDataDisplayScalesZoomsAndExportsItsData()
		{
			Ui.Run(() =>
			{
				string folder = Ui.NewDataFolder();
				XyDataDisplay display = Show(new XyDataDisplay(), new Size(600, 400));
				double[,,] data = new double[2, 50, 2];
				for (int p = 0; p < 50; p++)
				{
					// Index order is channel, then point, then 0 for x and 1 for y; x runs from 0
					// to 0.49 in both channels.
					data[0, p, 0] = data[1, p, 0] = p / 100.0;
					// Channel 0 rises from -0.37 to 0.12 and channel 1 falls from 0.83 to 0.34.
					// The y data therefore spans -0.37 to 0.83, and AutoScale is expected to widen
					// that to -0.5 .. 1.0.
					data[0, p, 1] = -0.37 + p * 0.01;
					data[1, p, 1] = 0.83 - p * 0.01;
				}
				display.ScaleFactor = new[] { new XyPoint { X = 1, Y = 1 }, new XyPoint { X = 1, Y = 1 } };
				display.Data = data;

				display.AutoScale();
				Assert.Equal(-0.5, display.YViewMinimum, 6);
				Assert.Equal(1.0, display.YViewMaximum, 6);
				// Data range 0..1 onto the scale -1..1: a sample v sits at 2v - 1, the top one at 0.66.
				display.YMinimum = 0;
				display.AutoScale();
				Assert.Equal(0.8, display.YViewMaximum, 6);
				// Restores the minimum so the remaining steps work on the original scale.
				display.YMinimum = -1;

				display.XyZoomRanges = new[] { new XyZoomRanges { Name = "Half", ViewMinimum = -0.5, ViewMaximum = 0.5, Unit = "mV" } };
				// A preset is applied through the context menu item carrying its name; this one
				// sets the x view to -0.5 .. 0.5 and the x unit to mV.
				MenuItem(display, "Half").PerformClick();
				Assert.Equal(0.5, display.XViewMaximum, 6);
				Assert.Equal("mV", display.XUnit);

				XyZoomInput zoom = OpenWindow<XyZoomInput>(display, "Manual zoom...");
				((NumericUpDown)Ui.Find(zoom, "xMinimumNumericUpDown")).Value = 0.25m;
				Assert.Equal(0.25, display.XViewMinimum, 6);

				string xml = Path.Combine(folder, "xy.xml");
				Ui.AnswerFileDialog(xml);
				// Export picks the format from the extension of the chosen path. The xml file
				// keeps both channels, and channel 1 starts at y 0.83.
				display.Export();
				XyDataDisplayData loaded = XyDataDisplayData.LoadXml(xml);
				Assert.Equal(2, loaded.ChannelData.Length);
				Assert.Equal(0.83, loaded.ChannelData[1].XyPoint[0].Y, 6);

				string csv = Path.Combine(folder, "xy.csv");
				Ui.AnswerFileDialog(csv);
				display.Export();
				string[] lines = File.ReadAllLines(csv);
				Assert.Equal(102, lines.Length);
				Assert.StartsWith("0; 0; 0.83", lines[52]);

				string png = Path.Combine(folder, "xy.png");
				display.ExportPicture(png);
				using (Image image = Image.FromFile(png))
					Assert.True(image.Width > 0);
				MenuItem(display, "Copy").PerformClick();
				Assert.True(Clipboard.ContainsImage());
				display.XyZoomRanges = new[] { new XyZoomRanges { Name = "Hot", ScaleMinimum = 20, ScaleMaximum = 100, ViewMinimum = 20, ViewMaximum = 50 } };
				MenuItem(display, "Hot").PerformClick();
				// Unlike "Half", this preset is checked on the y view, which must end at its
				// ViewMaximum of 50.
				Assert.Equal(50, display.YViewMaximum, 6);
				display.XScaleMaximum = display.YScaleMaximum = 100000;
				display.XViewMaximum = display.YViewMaximum = 100000;
				// Scale and view are 100000 on both axes, and the picture export must still finish
				// without throwing, which is all this step checks.
				display.ExportPicture(png);
				display.FindForm().Close();
			});
		}

		private static double[,] Block(int channels, int points, int start)
		{
			double[,] block = new double[channels, points];
			for (int c = 0; c < channels; c++)
				for (int i = 0; i < points; i++)
					block[c, i] = (c + 1) * 1000 + start + i;
			return block;
		}

		[Fact]
		public void SampleDataDisplayFillsItsRingBufferAndLogsBlocksToFiles()
		{
			Ui.Run(() =>
			{
				string folder = Ui.NewDataFolder();
				string[] names = { "A", "B" };
				SampleDataDisplay display = Show(new SampleDataDisplay(), new Size(600, 400));
				display.FillDisplay(Block(2, 100, 0), 1, 1000.0, names, string.Empty, false, 50, 0);
				// The eighth FillDisplay argument, 50, is expected back as the trigger point.
				Assert.Equal(50, display.DataDisplay.TriggerPoint, 6);
				display.ClearDisplay();
				for (int k = 0; k < 4; k++)
					display.FillDisplay(Block(2, 100, k * 100), 3, 1000.0, names, string.Empty, false, 0, 0);
				BigDouble ring = display.DataDisplay.Data;
				Assert.Equal(300, ring.GetLength(1));
				// The ring starts with block 1, where channel 0 holds 1000 + 100 + 0 = 1100. It
				// ends with block 3, where channel 1 holds 2000 + 300 + 99 = 2399.
				Assert.Equal(1100, ring[0, 0]);
				Assert.Equal(2399, ring[1, 299]);

				display.ClearDisplay();
				string log = Path.Combine(folder, "log.mdl");
				for (int k = 0; k < 3; k++)
					display.FillDisplay(Block(2, 50, k * 50), 2, 1000.0, names, log, true, 0, 0);
				display.ClearDisplay();
				DataDisplayData first = DataDisplayData.LoadMdl(Path.Combine(folder, "log.000.mdl"));
				Assert.Equal(1000, first.ChannelData[0, 0]);
				Assert.Equal(2099, first.ChannelData[1, 99]);
				first.ChannelData.Close();
				// Closed before the size is measured. The expected size is 20 bytes, plus 8 per
				// Amplitude entry, plus 2 channels × 100 points × 8 bytes per double.
				Assert.Equal(20 + 8 * first.ChannelData.Amplitude.Length + 2 * 100 * 8, new FileInfo(Path.Combine(folder, "log.000.mdl")).Length);
				DataDisplayData second = DataDisplayData.LoadMdl(Path.Combine(folder, "log.001.mdl"));
				Assert.Equal(2149, second.ChannelData[1, 49]);
				second.ChannelData.Close();
				display.FindForm().Close();
			});
		}

		[Fact]
		public void CursorMinMaxPutsTheCursorsOnTheChannelsMinimumAndMaximum()
		{
			Ui.Run(() =>
			{
				SampleDataDisplay display = Show(new SampleDataDisplay(), new Size(600, 400));
				double[,] data = new double[2, 200];
				for (int i = 0; i < 200; i++)
				{
					// Channel 0 is 5 sin(i/20), with its lowest sample at i = 94, where i/20 is
					// near 3π/2 ≈ 4.712. Its highest is at i = 157, where sin(7.85) ≈ 0.99999 just
					// beats sin(1.55) ≈ 0.99978 at i = 31.
					data[0, i] = 5 * Math.Sin(i / 20.0);
					data[1, i] = i;
				}
				display.FillDisplay(data, 1, 1000.0, new[] { "sin", "ramp" }, string.Empty, false, 0, 0);
				CursorInput cursor = OpenWindow<CursorInput>(display.DataDisplay, "Cursor...");
				// Channels count from 1, so two channels give a maximum of 2.
				Assert.Equal(2, ((NumericUpDown)Ui.Find(cursor, "channelCursor1NumericUpDown")).Maximum);
				((Button)Ui.Find(cursor, "minMax1Button")).PerformClick();
				// minMax1Button is expected to put Cursor1 on the first channel's minimum and
				// Cursor2 on its maximum.
				Assert.Equal(94, display.DataDisplay.Cursor1);
				Assert.Equal(157, display.DataDisplay.Cursor2);
				display.FindForm().Close();
			});
		}

		[Fact]
		public void DataDisplayDataKeepsValuesAndZoomPresetThroughXmlAndBinary()
		{
			string folder = Ui.NewDataFolder();
			DataDisplayData data = new DataDisplayData
			{
				ChannelData = new BigDouble(new[,] { { 1.5, -2.25, 3 }, { 4, 5, 6.125 } }) { Offset = 1 },
				ZoomRanges = new[] { new ZoomRanges { Name = "10 V", Minimum = -10, Maximum = 10, Unit = "V" } }
			};
			data.WriteXml(Path.Combine(folder, "d.xml"));
			data.WriteBinary(Path.Combine(folder, "d.bin"));
			foreach (DataDisplayData loaded in new[] { DataDisplayData.LoadXml(Path.Combine(folder, "d.xml")), DataDisplayData.LoadBinary(Path.Combine(folder, "d.bin")) })
			{
				// With Offset 1, each loaded row reads shifted by one position. [0, 0] gives
				// -2.25, stored at [0, 1], and [1, 2] wraps round to 4, stored at [1, 0]; both
				// file formats must keep the offset.
				Assert.Equal(-2.25, loaded.ChannelData[0, 0]);
				Assert.Equal(4, loaded.ChannelData[1, 2]);
				Assert.Equal("10 V", loaded.ZoomRanges[0].Name);
				Assert.Equal(-10, loaded.ZoomRanges[0].Minimum);
			}
		}

		[Fact]
		public void RangeKeepsItsValuesThroughXml()
		{
			Range range = new Range(1, "1 A", 0, 1, 4095, "A", 1, true, true);
			// XmlSerializer needs a public parameterless constructor and works through public
			// members, so Factor, Enabled and Reference must survive through those.
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Range));
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, range);
			Range loaded = (Range)serializer.Deserialize(new StringReader(writer.ToString()));
			Assert.Equal(1, loaded.Factor);
			Assert.True(loaded.Enabled);
			Assert.True(loaded.Reference);
		}

		[Fact]
		public void OperatorControlsRaiseStateChangedOnlyAtTheAllowedModeAndLevel()
		{
			Ui.Run(() =>
			{
				MuxDisplay mux = Show(new MuxDisplay(), new Size(400, 400));
				int changes = 0;
				mux.StateChanged += delegate { changes++; };
				Button relay = mux.Controls.OfType<Button>().First();
				// Before UserLevel is raised to Service the click raises nothing; afterwards the
				// same click raises StateChanged once.
				mux.AllowedUserLevel = UserLevel.Service;
				relay.PerformClick();
				Assert.Equal(0, changes);
				mux.UserLevel = UserLevel.Service;
				relay.PerformClick();
				Assert.Equal(1, changes);
				mux.FindForm().Close();

				DigitalIoControl digital = Show(new DigitalIoControl(), new Size(200, 40));
				int digitalChanges = 0;
				digital.StateChanged += delegate { digitalChanges++; };
				((ComboBox)Ui.Find(digital, "modeComboBox")).SelectedIndex = 1;
				((Button)Ui.Find(digital, "stateButton")).PerformClick();
				// Changing the mode and clicking the state button together raise two events, after
				// which the output is on.
				Assert.Equal(2, digitalChanges);
				Assert.True(digital.OutputState);
				digital.FindForm().Close();

				AnalogOutputControl analog = Show(new AnalogOutputControl(), new Size(400, 40));
				int analogChanges = 0;
				analog.StateChanged += delegate { analogChanges++; };
				// Setting Value in code raises no event; only the edit in the NumericUpDown nested
				// three levels down counts.
				analog.Value = 3;
				Assert.Equal(0, analogChanges);
				analog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).SelectMany(c => c.Controls.OfType<NumericUpDown>()).First().Value = 5;
				Assert.Equal(1, analogChanges);
				analog.FindForm().Close();

				AnalogDisplay pointer = Show(new AnalogDisplay(), new Size(200, 200));
				// With 1 as the second argument the value is there at once, while with 4 it
				// reaches 0 only later, so that value is waited for.
				pointer.SetValue(42.5, 1);
				Assert.Equal(42.5, pointer.Value);
				string dialAt42 = Picture(pointer);
				pointer.Value = 80;
				Assert.NotEqual(dialAt42, Picture(pointer));
				pointer.SetValue(0, 4);
				Assert.True(Ui.WaitFor(() => pointer.Value == 0));
				pointer.FindForm().Close();
			});
		}

		[Fact]
		public void LineAndRectangleDrawWithTheirFrameSettings()
		{
			Ui.Run(() =>
			{
				Line line = new Line { Size = new Size(100, 100), BorderColor = Color.Red, BorderWidth = 4 };
				Rectangle rectangle = new Rectangle { Size = new Size(100, 60), BorderColor = Color.Blue, BorderWidth = 2, FillColor = Color.Lime };
				using (Bitmap lineBitmap = new Bitmap(100, 100))
				using (Bitmap rectangleBitmap = new Bitmap(100, 60))
				{
					line.DrawToBitmap(lineBitmap, new System.Drawing.Rectangle(0, 0, 100, 100));
					rectangle.DrawToBitmap(rectangleBitmap, new System.Drawing.Rectangle(0, 0, 100, 60));
					// (50, 50) lies on both diagonals, while (90, 10) lies on the one from bottom
					// left to top right. The red line is therefore expected to run from top left
					// to bottom right.
					Assert.Equal(Color.Red.ToArgb(), lineBitmap.GetPixel(50, 50).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), lineBitmap.GetPixel(90, 10).ToArgb());
					Assert.Equal(Color.Lime.ToArgb(), rectangleBitmap.GetPixel(50, 30).ToArgb());
					// x = 1 lies inside the 2-pixel blue border, while (50, 30) is the lime
					// interior.
					Assert.Equal(Color.Blue.ToArgb(), rectangleBitmap.GetPixel(1, 30).ToArgb());
				}
			});
		}

		[Fact]
		public void FftFindsBaseFrequencyAndRmsAndFirLowPassDampsHighTones()
		{
			double[,] sine = new double[1, 4096];
			for (int i = 0; i < 4096; i++)
				sine[0, i] = 2 * Math.Sin(2 * Math.PI * 1000 * i / 48000.0);
			bool[] sign;
			double[,] spectrum = FFT.RealFFT(sine, FFTWindow.FFTWindowType.Hanning, out sign);
			double[] frequency = FFT.GetBaseFrequency(spectrum, 48000, 100, FFTWindow.FFTWindowType.Hanning);
			// Precision 0 means the result must round to 1000, within 0.5 Hz.
			Assert.Equal(1000, frequency[0], 0);
			double[] rmsBase, thdAll, thdEven, thdOdd, noise, noiseThd, dc, ac;
			double[] rms = FFT.GetRMS(spectrum, frequency, 48000, 100, out rmsBase, out thdAll, out thdEven, out thdOdd, out noise, out noiseThd, out dc, out ac);
			// The RMS of a sine with amplitude 2 is 2 / √2 = √2 ≈ 1.414, checked to three
			// decimals.
			Assert.Equal(Math.Sqrt(2), rms[0], 3);

			FIR fir = new FIR();
			fir.Setup(1000, new[] { FilterType.Lowpass }, new[,] { { true } }, new double[] { 50 }, new double[] { 0 }, new[] { 101 }, new double[] { 0 }, 1024, FFTWindow.FFTWindowType.Hanning);
			double[,] direct = new double[1, 1024];
			double[,] tone = new double[1, 1024];
			for (int i = 0; i < 1024; i++)
			{
				direct[0, i] = 1;
				tone[0, i] = Math.Sin(2 * Math.PI * 300 * i / 1000.0);
			}
			// Sample 500 sits mid-block, away from both ends. A constant input must pass with gain
			// 1, and a 300 Hz tone sampled at 1000 Hz must fall below 1e-3.
			Assert.Equal(1, fir.Filter(direct, false)[0, 500], 2);
			Assert.True(Math.Abs(fir.Filter(tone, false)[0, 500]) < 1e-3);
		}

		[Fact]
		public void NumToolsParsesEscapesAndFormatsMeasurementValues()
		{
			// "\t" becomes a tab, "\x41" the letter A and "#" a null character.
			Assert.Equal("a\tbA\0", NumTools.ParseString(@"a\tb\x41#"));
			Assert.Equal("plain", NumTools.ParseString("plain"));
			// Three significant digits: 1234.5 becomes 1230, and 1234 prints as "1.23 k" with the
			// "k" prefix.
			Assert.Equal(1230, NumTools.FormatMeasurementValue(1234.5, 3));
			Assert.Equal("1.23 k", NumTools.FormatMeasurementValueString(1234, 3, new[] { "m" }, "V", new[] { "k" }));
		}

		[Fact]
		public void LicenceCheckDoesNotPassHere()
		{
			bool passed;
			// Any exception counts as not passed; the check is only expected to fail in this
			// environment.
			try { passed = Performance.Check("ZENDARO"); }
			catch (Exception) { passed = false; }
			Assert.False(passed);
		}
	}
}
