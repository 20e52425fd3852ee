using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
    /// <summary>
    /// Time-domain chart of a BigDouble [channel, point]: the points span the time scale, each
    /// channel is drawn in one shared graph or in its own stacked graph, with its own amplitude
    /// view. Drawn the way XyDataDisplay draws; it owns its zoom and cursor windows the same way.
    /// Per-channel arrays (amplitude views, grid lines, scale factors, colours) are used modulo
    /// their length.
    /// </summary>
    public class DataDisplay : UserControl
    {
        #region Declarations and Constructor

        private bool allChannelsInOneGraph;
        private int amplitudeFormatDigits = 3;
        private double amplitudeMaximum = 1;
        private double amplitudeMinimum = -1;
        private double amplitudeScaleMaximum = 1;
        private double amplitudeScaleMinimum = -1;
        private string amplitudeUnit = "V";
        private double[] amplitudeViewMaximum = { 1 };
        private double[] amplitudeViewMinimum = { -1 };
        private Color boxColor = Color.LightGray;
        private float boxLineWidth = 2;
        private int cursor1;
        private int cursor1Channel;
        private int cursor2;
        private int cursor2Channel;
        private Color cursorColor = Color.SandyBrown;
        private int cursorLineWidth = 1;
        private CursorInput cursorInput;
        private BigDouble data = new BigDouble();
        private Color[] dataColor = { Color.LightGreen };
        private float dataColorWidth = 1;
        private string[] dataNames = new string[0];
        private bool drawTitle = true;
        private Color gridColor = Color.Gray;
        private float gridLineWidth = 1;
        private bool hideHoricontalScaleStartAndStop;
        private int[] horicontalGridLines = { 7 };
        private Color horicontalScaleColor = Color.LightYellow;
        private int horicontalScaleStepWidth = 2;
        private bool logAmplitude;
        private double lowerTrigger;
        private PointF mouseDownPoint;
        private PointF mouseMovePoint;
        private double[] scaleFactor = { 1 };
        private Font scaleFont = SystemFonts.DefaultFont;
        private double scaleSpace = 35;
        private double scaleSpaceMinimum = 35;
        private bool showBoxes = true;
        private bool showGrid = true;
        private bool showLegend = true;
        private bool showScales = true;
        private bool showTrigger;
        private SmoothingMode smoothingMode = SmoothingMode.HighQuality;
        private string timeFormat = "0.0";
        private double timeScaleMaximum = 1;
        private double timeScaleMinimum;
        private string timeUnit = "s";
        private double timeViewMaximum = 1;
        private double timeViewMinimum;
        private string title = "Data";
        private Color titleColor = Color.LightGreen;
        private Color triggerColor = Color.Green;
        private int triggerLineWidth = 1;
        private double triggerPoint;
        private double upperTrigger;
        private int[] verticalGridLines = { 9 };
        private Color verticalScaleColor = Color.LightSkyBlue;
        private int verticalScaleStepWidth = 2;
        private bool zoomActive;
        private ZoomInput zoomInput;
        private ZoomRanges[] zoomRanges = new ZoomRanges[0];

        public DataDisplay()
        {
            BackColor = Color.Black;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += (sender, e) => BuildMenu();
            BuildMenu();
            Paint += DataDisplayPaint;
            MouseDown += DataDisplayMouseDown;
            MouseMove += DataDisplayMouseMove;
            MouseUp += DataDisplayMouseUp;
            MouseLeave += DataDisplayMouseLeave;
            // Doppelpufferung (aktiv) für flimmerfreie Darstellung einschalten
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion Declarations and Constructor

        #region Public Properties

        /// <summary>
        /// The samples; a replaced buffer is closed, which writes a logging file out.
        /// </summary>
        [Browsable(false)]
        public BigDouble Data
        {
            get { return data; }
            set
            {
                if (data != value)
                    data.Close();
                data = value;
                Invalidate();
            }
        }

        public bool AllChannelsInOneGraph { get { return allChannelsInOneGraph; } set { allChannelsInOneGraph = value; Invalidate(); } }

        /// <summary>
        /// Significant digits of the amplitude labels.
        /// </summary>
        public int AmplitudeFormatDigits { get { return amplitudeFormatDigits; } set { amplitudeFormatDigits = value; Invalidate(); } }

        /// <summary>
        /// Data range of a sample (times its ScaleFactor) that maps onto the amplitude scale.
        /// </summary>
        public double AmplitudeMaximum { get { return amplitudeMaximum; } set { amplitudeMaximum = value; Invalidate(); } }

        public double AmplitudeMinimum { get { return amplitudeMinimum; } set { amplitudeMinimum = value; Invalidate(); } }

        public double AmplitudeScaleMaximum { get { return amplitudeScaleMaximum; } set { amplitudeScaleMaximum = value; UpdateZoomInput(); Invalidate(); } }

        public double AmplitudeScaleMinimum { get { return amplitudeScaleMinimum; } set { amplitudeScaleMinimum = value; UpdateZoomInput(); Invalidate(); } }

        public string AmplitudeUnit { get { return amplitudeUnit; } set { amplitudeUnit = value; Invalidate(); } }

        /// <summary>
        /// Shown amplitude range of each channel, in scale units.
        /// </summary>
        public double[] AmplitudeViewMaximum { get { return amplitudeViewMaximum; } set { amplitudeViewMaximum = value; Invalidate(); } }

        public double[] AmplitudeViewMinimum { get { return amplitudeViewMinimum; } set { amplitudeViewMinimum = value; Invalidate(); } }

        public Color BoxColor { get { return boxColor; } set { boxColor = value; Invalidate(); } }

        public float BoxLineWidth { get { return boxLineWidth; } set { boxLineWidth = value; Invalidate(); } }

        /// <summary>
        /// Point index of cursor 1, drawn as a vertical line.
        /// </summary>
        public int Cursor1 { get { return cursor1; } set { cursor1 = value; Invalidate(); UpdateCursor(); } }

        public int Cursor1Channel { get { return cursor1Channel; } set { cursor1Channel = value; UpdateCursor(); } }

        public int Cursor2 { get { return cursor2; } set { cursor2 = value; Invalidate(); UpdateCursor(); } }

        public int Cursor2Channel { get { return cursor2Channel; } set { cursor2Channel = value; UpdateCursor(); } }

        public Color CursorColor { get { return cursorColor; } set { cursorColor = value; Invalidate(); } }

        public int CursorLineWidth { get { return cursorLineWidth; } set { cursorLineWidth = value; Invalidate(); } }

        public Color[] DataColor { get { return dataColor; } set { dataColor = value; Invalidate(); } }

        public float DataColorWidth { get { return dataColorWidth; } set { dataColorWidth = value; Invalidate(); } }

        /// <summary>
        /// Channel names shown in the legend.
        /// </summary>
        public string[] DataNames { get { return dataNames; } set { dataNames = value; Invalidate(); } }

        public bool DrawTitle { get { return drawTitle; } set { drawTitle = value; Invalidate(); } }

        public Color GridColor { get { return gridColor; } set { gridColor = value; Invalidate(); } }

        public float GridLineWidth { get { return gridLineWidth; } set { gridLineWidth = value; Invalidate(); } }

        /// <summary>
        /// Leaves out the amplitude labels at the top and bottom edge.
        /// </summary>
        public bool HideHoricontalScaleStartAndStop { get { return hideHoricontalScaleStartAndStop; } set { hideHoricontalScaleStartAndStop = value; Invalidate(); } }

        /// <summary>
        /// Inner horizontal grid lines of each channel's graph; the graph has one division more.
        /// </summary>
        public int[] HoricontalGridLines { get { return horicontalGridLines; } set { horicontalGridLines = value; Invalidate(); } }

        /// <summary>
        /// Colour of the amplitude labels.
        /// </summary>
        public Color HoricontalScaleColor { get { return horicontalScaleColor; } set { horicontalScaleColor = value; Invalidate(); } }

        /// <summary>
        /// Every how many horizontal grid lines an amplitude label is drawn.
        /// </summary>
        public int HoricontalScaleStepWidth { get { return horicontalScaleStepWidth; } set { horicontalScaleStepWidth = value; Invalidate(); } }

        /// <summary>
        /// Draws the log10 of the samples.
        /// </summary>
        public bool LogAmplitude { get { return logAmplitude; } set { logAmplitude = value; Invalidate(); } }

        /// <summary>
        /// Trigger levels, drawn as horizontal lines while ShowTrigger is set.
        /// </summary>
        public double LowerTrigger { get { return lowerTrigger; } set { lowerTrigger = value; Invalidate(); } }

        public double UpperTrigger { get { return upperTrigger; } set { upperTrigger = value; Invalidate(); } }

        /// <summary>
        /// The channel whose graph the last zoom drag started in (0 in a shared graph).
        /// </summary>
        public int MouseDownChannel { get; private set; }

        /// <summary>
        /// Factor of each channel's samples before they map onto the amplitude scale.
        /// </summary>
        public double[] ScaleFactor { get { return scaleFactor; } set { scaleFactor = value; Invalidate(); } }

        public Font ScaleFont { get { return scaleFont; } set { scaleFont = value; Invalidate(); } }

        /// <summary>
        /// Margin around the graphs for the labels; the margin in use (ScaleSpaceMinimum) shrinks
        /// to 8 pixels while the scales are hidden.
        /// </summary>
        public double ScaleSpace
        {
            get { return scaleSpace; }
            set
            {
                if (showScales)
                    scaleSpaceMinimum = value;
                scaleSpace = value;
                Invalidate();
            }
        }

        public double ScaleSpaceMinimum { get { return scaleSpaceMinimum; } set { scaleSpaceMinimum = value; Invalidate(); } }

        public bool ShowBoxes { get { return showBoxes; } set { showBoxes = value; Invalidate(); } }

        public bool ShowGrid { get { return showGrid; } set { showGrid = value; Invalidate(); } }

        public bool ShowLegend { get { return showLegend; } set { showLegend = value; Invalidate(); } }

        public bool ShowScales
        {
            get { return showScales; }
            set
            {
                showScales = value;
                scaleSpaceMinimum = showScales ? scaleSpace : 8.0;
                Invalidate();
            }
        }

        public bool ShowTrigger { get { return showTrigger; } set { showTrigger = value; Invalidate(); } }

        public SmoothingMode SmoothingMode { get { return smoothingMode; } set { smoothingMode = value; Invalidate(); } }

        /// <summary>
        /// Number format of the time labels.
        /// </summary>
        public string TimeFormat { get { return timeFormat; } set { timeFormat = value; Invalidate(); } }

        /// <summary>
        /// Time span of all points: point i lies at TimeScaleMinimum + span * i / Points.
        /// </summary>
        public double TimeScaleMaximum { get { return timeScaleMaximum; } set { timeScaleMaximum = value; UpdateZoomInput(); Invalidate(); } }

        public double TimeScaleMinimum { get { return timeScaleMinimum; } set { timeScaleMinimum = value; UpdateZoomInput(); Invalidate(); } }

        public string TimeUnit { get { return timeUnit; } set { timeUnit = value; Invalidate(); } }

        /// <summary>
        /// Shown time range, shared by all channels.
        /// </summary>
        public double TimeViewMaximum { get { return timeViewMaximum; } set { timeViewMaximum = value; UpdateZoomInput(); Invalidate(); } }

        public double TimeViewMinimum { get { return timeViewMinimum; } set { timeViewMinimum = value; UpdateZoomInput(); Invalidate(); } }

        public string Title { get { return title; } set { title = value; Invalidate(); } }

        public Color TitleColor { get { return titleColor; } set { titleColor = value; Invalidate(); } }

        public Color TriggerColor { get { return triggerColor; } set { triggerColor = value; Invalidate(); } }

        public int TriggerLineWidth { get { return triggerLineWidth; } set { triggerLineWidth = value; Invalidate(); } }

        /// <summary>
        /// Trigger time on the time scale, drawn as a vertical line while ShowTrigger is set.
        /// </summary>
        public double TriggerPoint { get { return triggerPoint; } set { triggerPoint = value; Invalidate(); } }

        /// <summary>
        /// Inner vertical grid lines of each channel's graph; the graph has one division more.
        /// </summary>
        public int[] VerticalGridLines { get { return verticalGridLines; } set { verticalGridLines = value; Invalidate(); } }

        /// <summary>
        /// Colour of the time labels.
        /// </summary>
        public Color VerticalScaleColor { get { return verticalScaleColor; } set { verticalScaleColor = value; Invalidate(); } }

        /// <summary>
        /// Every how many vertical grid lines a time label is drawn.
        /// </summary>
        public int VerticalScaleStepWidth { get { return verticalScaleStepWidth; } set { verticalScaleStepWidth = value; Invalidate(); } }

        /// <summary>
        /// Amplitude presets offered in the context menu.
        /// </summary>
        public ZoomRanges[] ZoomRanges { get { return zoomRanges; } set { zoomRanges = value; BuildMenu(); } }

        #endregion Public Properties

        #region Settings the hosts keep here, not drawn by this chart

        public int AdjustParentAutoScrollMinSize { get; set; }
        public Color DataFillColor { get; set; }
        public bool DigitalIOMode { get; set; }
        public double HistoryColorGradient { get; set; }
        public int HistoryCount { get; set; }
        public int HistoryXOffset { get; set; }
        public int HistoryYOffset { get; set; }
        public bool ImportEnabled { get; set; }
        public int ImportFilterIndex { get; set; }
        public string InstanceName { get; set; }
        public bool InternalTrigger { get; set; }
        public bool InternalTriggerEnabled { get; set; }
        public double InternalTriggerLevel { get; set; }
        public bool LogTime { get; set; }
        public bool LogTimeEnabled { get; set; }
        public bool OptimizeDrawing { get; set; }
        public double SampleRate { get; set; }
        public bool Show3D { get; set; }
        public bool Show3DEnabled { get; set; }
        public bool ShowStairs { get; set; }
        public bool ShowTriggerEnabled { get; set; }
        public int TimeRangeMaximumCount { get; set; }
        public bool TimeScrollBarEnabled { get; set; }

        #endregion

        #region Public Event Definition

        public delegate void ZoomEventHandler(object sender, System.EventArgs e);

        public event ZoomEventHandler OnZoom;

        public delegate void ShowOptionsEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Raised when the operator changes what the chart shows through its menu.
        /// </summary>
        public event ShowOptionsEventHandler OnShowOptions;

        #endregion Public Event Definition

        #region Public Methods

        /// <summary>
        /// Shows the whole time scale and fits each channel's amplitude view to its samples (all
        /// channels to all samples in a shared graph), rounded outward as XyDataDisplay does.
        /// </summary>
        public void AutoScale()
        {
            timeViewMinimum = timeScaleMinimum;
            timeViewMaximum = timeScaleMaximum;
            double max = double.MinValue;
            double min = double.MaxValue;
            for (int c = 0; c < data.Channels; c++)
            {
                if (!allChannelsInOneGraph)
                {
                    max = double.MinValue;
                    min = double.MaxValue;
                }
                for (int i = 0; i < data.Points; i++)
                {
                    double value = ScaledValue(c, data[c, i]);
                    max = Math.Max(max, value);
                    min = Math.Min(min, value);
                }
                // One decade below the larger magnitude is the step, and one step is added on
                // each side; all-zero samples give NaN and keep the view.
                double exp = Math.Pow(10, Math.Round(Math.Log10(Math.Max(Math.Abs(max), Math.Abs(min)))) - 1);
                double viewMax = Math.Ceiling(max / exp) * exp + exp;
                double viewMin = Math.Floor(min / exp) * exp - exp;
                if (viewMax > viewMin)
                {
                    for (int v = allChannelsInOneGraph ? 0 : c; v <= c; v++)
                    {
                        amplitudeViewMaximum[v % amplitudeViewMaximum.Length] = viewMax;
                        amplitudeViewMinimum[v % amplitudeViewMinimum.Length] = viewMin;
                    }
                }
            }
            UpdateZoomInput();
            RaiseOnZoom(new EventArgs());
            Invalidate();
        }

        /// <summary>
        /// Drops the samples; the next SampleDataDisplay.FillDisplay starts a new record.
        /// </summary>
        public void ClearData()
        {
            Data = new BigDouble();
        }

        public void RaiseOnZoom(System.EventArgs e)
        {
            if (OnZoom != null)
                OnZoom(this, e);
        }

        /// <summary>
        /// Brings the cursor window, once opened, up to date with the cursors and samples.
        /// </summary>
        public void UpdateCursor()
        {
            if (cursorInput != null)
                cursorInput.UpdateCursor();
        }

        #endregion Public Methods

        private void UpdateZoomInput()
        {
            if (zoomInput != null)
                zoomInput.UpdateZoom();
        }

        /// <summary>
        /// A sample in scale units: (sample or its log10) * ScaleFactor mapped linearly from the
        /// amplitude data range onto the amplitude scale.
        /// </summary>
        private double ScaledValue(int channel, double value)
        {
            if (logAmplitude)
                value = Math.Log10(value);
            return (value * scaleFactor[channel % scaleFactor.Length] - amplitudeMinimum) / (amplitudeMaximum - amplitudeMinimum)
                * (amplitudeScaleMaximum - amplitudeScaleMinimum) + amplitudeScaleMinimum;
        }

        private void BuildMenu()
        {
            ToolStripItemCollection items = ContextMenuStrip.Items;
            items.Clear();
            items.Add("Auto scale", null, (sender, e) => AutoScale());
            items.Add(new ToolStripSeparator());
            for (int i = 0; i < zoomRanges.Length; i++)
            {
                int index = i;
                items.Add(zoomRanges[i].Name, null, (sender, e) => SetZoomPreset(index));
            }
            items.Add("Manual zoom...", null, (sender, e) =>
            {
                if (zoomInput == null)
                    zoomInput = new ZoomInput(this);
                zoomInput.Show();
            });
            items.Add("Cursor...", null, (sender, e) =>
            {
                if (cursorInput == null)
                    cursorInput = new CursorInput(this);
                cursorInput.Show();
            });
            items.Add(new ToolStripSeparator());
            AddOptionItem("Show boxes", showBoxes, () => ShowBoxes = !showBoxes);
            AddOptionItem("Show grid", showGrid, () => ShowGrid = !showGrid);
            AddOptionItem("Show scale", showScales, () => { ShowScales = !showScales; DrawTitle = showScales; });
            AddOptionItem("Show legend", showLegend, () => ShowLegend = !showLegend);
            AddOptionItem("Separate graphs", !allChannelsInOneGraph, () => AllChannelsInOneGraph = !allChannelsInOneGraph);
        }

        private void AddOptionItem(string text, bool check, Action toggle)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, (sender, e) =>
            {
                toggle();
                if (OnShowOptions != null)
                    OnShowOptions(this, new EventArgs());
            });
            item.Checked = check;
            ContextMenuStrip.Items.Add(item);
        }

        /// <summary>
        /// An all-zero data or scale range and an empty unit keep the current ones; the view
        /// range applies to every channel.
        /// </summary>
        private void SetZoomPreset(int index)
        {
            ZoomRanges range = zoomRanges[index];
            if (range.AmplitudeMinimum != 0.0 || range.AmplitudeMaximum != 0.0)
            {
                amplitudeMinimum = range.AmplitudeMinimum;
                amplitudeMaximum = range.AmplitudeMaximum;
            }
            if (range.AmplitudeScaleMinimum != 0.0 || range.AmplitudeScaleMaximum != 0.0)
            {
                amplitudeScaleMinimum = range.AmplitudeScaleMinimum;
                amplitudeScaleMaximum = range.AmplitudeScaleMaximum;
            }
            for (int i = 0; i < amplitudeViewMinimum.Length; i++)
                amplitudeViewMinimum[i] = range.Minimum;
            for (int i = 0; i < amplitudeViewMaximum.Length; i++)
                amplitudeViewMaximum[i] = range.Maximum;
            if (range.Unit != string.Empty)
                amplitudeUnit = range.Unit;
            logAmplitude = range.LogAmplitude;
            UpdateZoomInput();
            RaiseOnZoom(new EventArgs());
            Invalidate();
        }

        #region Painting

        private void DataDisplayPaint(object sender, PaintEventArgs e)
        {
            // As in XyDataDisplay, a failing paint (e.g. a zero range) leaves a message.
            try
            {
                PaintAll(e.Graphics, ClientRectangle);
                if (zoomActive)
                {
                    HatchBrush brush = new HatchBrush(HatchStyle.Percent50, Color.White, Color.Black);
                    e.Graphics.DrawRectangle(new Pen(brush), Math.Min(mouseDownPoint.X, mouseMovePoint.X), Math.Min(mouseDownPoint.Y, mouseMovePoint.Y),
                        Math.Abs(mouseDownPoint.X - mouseMovePoint.X), Math.Abs(mouseDownPoint.Y - mouseMovePoint.Y));
                }
            }
            catch
            {
                e.Graphics.DrawString("no data to draw", Control.DefaultFont, new SolidBrush(Color.Red), 10, 10);
            }
        }

        /// <summary>
        /// Layering order as in XyDataDisplay: grid, labels, curves, cursors and trigger, boxes.
        /// </summary>
        private void PaintAll(Graphics graphics, RectangleF rectangle)
        {
            graphics.SmoothingMode = smoothingMode;
            if (drawTitle)
            {
                StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                graphics.DrawString(title, scaleFont, new SolidBrush(titleColor), rectangle.Width / 2, (float)(scaleSpaceMinimum / 2), format);
            }
            int boxes = Math.Max(1, data.Channels);
            for (int c = 0; c < boxes; c++)
            {
                RectangleF box = GetBox(rectangle, c);
                if (showGrid)
                    PaintGrid(graphics, box, c);
                if (showScales && (c == 0 || !allChannelsInOneGraph))
                    PaintScales(graphics, box, c);
            }
            for (int c = 0; c < data.Channels; c++)
                PaintData(graphics, GetBox(rectangle, c), c);
            for (int c = 0; c < boxes; c++)
            {
                RectangleF box = GetBox(rectangle, c);
                Pen cursorPen = new Pen(cursorColor, cursorLineWidth);
                PaintTimeLine(graphics, cursorPen, box, TimeOfPoint(cursor1));
                PaintTimeLine(graphics, cursorPen, box, TimeOfPoint(cursor2));
                if (showTrigger)
                {
                    Pen triggerPen = new Pen(triggerColor, triggerLineWidth);
                    PaintTimeLine(graphics, triggerPen, box, triggerPoint);
                    graphics.DrawLine(triggerPen, box.Left, AmplitudeToY(box, c, lowerTrigger), box.Right, AmplitudeToY(box, c, lowerTrigger));
                    graphics.DrawLine(triggerPen, box.Left, AmplitudeToY(box, c, upperTrigger), box.Right, AmplitudeToY(box, c, upperTrigger));
                }
                if (showBoxes)
                    graphics.DrawRectangle(new Pen(boxColor, boxLineWidth), box.X, box.Y, box.Width, box.Height);
            }
        }

        /// <summary>
        /// The graph of a channel: one shared graph with the margin on every side, or stacked
        /// graphs with one margin above each and one below the last.
        /// </summary>
        private RectangleF GetBox(RectangleF rectangle, int channel)
        {
            float margin = (float)scaleSpaceMinimum;
            if (allChannelsInOneGraph)
                return new RectangleF(margin, margin, rectangle.Width - 2 * margin, rectangle.Height - 2 * margin);
            int boxes = Math.Max(1, data.Channels);
            float height = (int)((rectangle.Height - margin * (boxes + 1)) / boxes);
            return new RectangleF(margin, margin + channel * (margin + height), rectangle.Width - 2 * margin, height);
        }

        private double TimeOfPoint(int point)
        {
            return timeScaleMinimum + (timeScaleMaximum - timeScaleMinimum) * point / data.Points;
        }

        private float TimeToX(RectangleF box, double time)
        {
            return (float)(box.Left + (time - timeViewMinimum) / (timeViewMaximum - timeViewMinimum) * box.Width);
        }

        /// <summary>
        /// Screen Y grows downward, so the view minimum lands on the bottom edge; values outside
        /// the view are drawn on the border.
        /// </summary>
        private float AmplitudeToY(RectangleF box, int channel, double value)
        {
            double min = amplitudeViewMinimum[channel % amplitudeViewMinimum.Length];
            double max = amplitudeViewMaximum[channel % amplitudeViewMaximum.Length];
            return (float)Math.Max(box.Top, Math.Min(box.Bottom, box.Bottom - (value - min) / (max - min) * box.Height));
        }

        private void PaintTimeLine(Graphics graphics, Pen pen, RectangleF box, double time)
        {
            float x = TimeToX(box, time);
            if (x >= box.Left && x <= box.Right)
                graphics.DrawLine(pen, x, box.Top, x, box.Bottom);
        }

        private void PaintGrid(Graphics graphics, RectangleF box, int channel)
        {
            Pen pen = new Pen(gridColor, gridLineWidth);
            int lines = horicontalGridLines[channel % horicontalGridLines.Length];
            for (int line = 1; line <= lines; line++)
                graphics.DrawLine(pen, box.Left, box.Top + box.Height * line / (lines + 1), box.Right, box.Top + box.Height * line / (lines + 1));
            lines = verticalGridLines[channel % verticalGridLines.Length];
            for (int line = 1; line <= lines; line++)
                graphics.DrawLine(pen, box.Left + box.Width * line / (lines + 1), box.Top, box.Left + box.Width * line / (lines + 1), box.Bottom);
        }

        /// <summary>
        /// Amplitude labels left of the graph from the view maximum down, time labels under it
        /// from the view minimum on, each on every step-width-th grid line, both edges included.
        /// </summary>
        private void PaintScales(Graphics graphics, RectangleF box, int channel)
        {
            double min = amplitudeViewMinimum[channel % amplitudeViewMinimum.Length];
            double max = amplitudeViewMaximum[channel % amplitudeViewMaximum.Length];
            // Fewer decimals the more integer digits the larger view end has, like XyDataDisplay.
            string format = "0.".PadRight(2 + amplitudeFormatDigits - ((int)Math.Log10(Math.Max(Math.Abs(max), Math.Abs(min))) + 1), '0');
            Brush brush = new SolidBrush(horicontalScaleColor);
            StringFormat drawFormat = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            int lines = horicontalGridLines[channel % horicontalGridLines.Length];
            for (int y = 0; y < lines + 2; y += horicontalScaleStepWidth)
            {
                if (hideHoricontalScaleStartAndStop && (y == 0 || y == lines + 1))
                    continue;
                double value = max - (max - min) * y / (lines + 1d);
                graphics.DrawString(value.ToString(format), scaleFont, brush, box.Left - 5, box.Top + box.Height * y / (lines + 1), drawFormat);
            }
            drawFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near };
            graphics.DrawString(amplitudeUnit, scaleFont, brush, box.Left - (float)scaleSpaceMinimum / 2, box.Bottom + 7, drawFormat);
            brush = new SolidBrush(verticalScaleColor);
            lines = verticalGridLines[channel % verticalGridLines.Length];
            for (int x = 0; x < lines + 2; x += verticalScaleStepWidth)
            {
                double time = timeViewMinimum + (timeViewMaximum - timeViewMinimum) * x / (lines + 1d);
                graphics.DrawString(time.ToString(timeFormat), scaleFont, brush, box.Left + box.Width * x / (lines + 1), box.Bottom + 5, drawFormat);
            }
            drawFormat.Alignment = StringAlignment.Near;
            graphics.DrawString(timeUnit, scaleFont, brush, box.Right + 10, box.Bottom + 5 + scaleFont.Height, drawFormat);
        }

        /// <summary>
        /// Draws the points inside the time view, at most about two per pixel column, and the
        /// channel's name in the legend.
        /// </summary>
        private void PaintData(Graphics graphics, RectangleF box, int channel)
        {
            Color color = dataColor[channel % dataColor.Length];
            if (showLegend && channel < dataNames.Length)
                graphics.DrawString(dataNames[channel], scaleFont, new SolidBrush(color), box.Left + 5,
                    box.Top + 5 + (allChannelsInOneGraph ? channel * scaleFont.Height : 0));
            int points = data.Points;
            double span = timeScaleMaximum - timeScaleMinimum;
            int first = Math.Max(0, (int)Math.Floor((timeViewMinimum - timeScaleMinimum) / span * points));
            int last = Math.Min(points - 1, (int)Math.Ceiling((timeViewMaximum - timeScaleMinimum) / span * points));
            int step = Math.Max(1, (int)((last - first) / (2 * box.Width)));
            PointF[] line = new PointF[Math.Max(0, (last - first) / step + 1)];
            for (int i = 0; i < line.Length; i++)
            {
                int point = first + i * step;
                line[i] = new PointF(Math.Max(box.Left, Math.Min(box.Right, TimeToX(box, TimeOfPoint(point)))),
                    AmplitudeToY(box, channel, ScaledValue(channel, data[channel, point])));
            }
            if (line.Length > 1)
                graphics.DrawLines(new Pen(color, dataColorWidth), line);
        }

        #endregion Painting

        #region Mouse zoom

        private void DataDisplayMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseDownPoint = e.Location;
                mouseMovePoint = mouseDownPoint;
                zoomActive = true;
                MouseDownChannel = 0;
                for (int c = 0; c < data.Channels && !allChannelsInOneGraph; c++)
                {
                    if (GetBox(ClientRectangle, c).Bottom + scaleSpaceMinimum > e.Y)
                    {
                        MouseDownChannel = c;
                        break;
                    }
                }
            }
        }

        private void DataDisplayMouseMove(object sender, MouseEventArgs e)
        {
            if (zoomActive)
            {
                mouseMovePoint = e.Location;
                Invalidate();
            }
        }

        private void DataDisplayMouseLeave(object sender, EventArgs e)
        {
            if (zoomActive)
            {
                zoomActive = false;
                Invalidate();
            }
        }

        /// <summary>
        /// The dragged box, clipped to the graph, becomes the time view and the amplitude view of
        /// the channel it started in (of all channels in a shared graph). A plain click keeps the
        /// view.
        /// </summary>
        private void DataDisplayMouseUp(object sender, MouseEventArgs e)
        {
            if (!zoomActive)
                return;
            zoomActive = false;
            Invalidate();
            RectangleF box = GetBox(ClientRectangle, MouseDownChannel);
            double left = (Math.Max(box.Left, Math.Min(mouseDownPoint.X, mouseMovePoint.X)) - box.Left) / box.Width;
            double right = (Math.Min(box.Right, Math.Max(mouseDownPoint.X, mouseMovePoint.X)) - box.Left) / box.Width;
            double top = (box.Bottom - Math.Max(box.Top, Math.Min(mouseDownPoint.Y, mouseMovePoint.Y))) / box.Height;
            double bottom = (box.Bottom - Math.Min(box.Bottom, Math.Max(mouseDownPoint.Y, mouseMovePoint.Y))) / box.Height;
            if (right <= left || top <= bottom)
                return;
            double span = timeViewMaximum - timeViewMinimum;
            timeViewMaximum = timeViewMinimum + span * right;
            timeViewMinimum += span * left;
            for (int i = 0; i < amplitudeViewMaximum.Length; i++)
            {
                if (allChannelsInOneGraph || i == MouseDownChannel % amplitudeViewMaximum.Length)
                {
                    span = amplitudeViewMaximum[i] - amplitudeViewMinimum[i];
                    amplitudeViewMaximum[i] = amplitudeViewMinimum[i] + span * top;
                    amplitudeViewMinimum[i] += span * bottom;
                }
            }
            UpdateZoomInput();
            RaiseOnZoom(new EventArgs());
        }

        #endregion Mouse zoom

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ContextMenuStrip.Dispose();
                data.Close();
            }
            base.Dispose(disposing);
            // The zoom and cursor windows are not children of this control.
            if (zoomInput != null)
                zoomInput.ForceClose();
            if (cursorInput != null)
                cursorInput.ForceClose();
        }
    }
}
