/*
 * Draws one or more X-Y curves from a three-dimensional array [channel, point, 0 = X | 1 = Y] as a
 * Windows Forms control. The channels are either overlaid in one panel or stacked one panel per
 * channel. Each axis has three ranges: the raw data range (XMinimum/XMaximum), the scale range it
 * is mapped onto (XScaleMinimum/XScaleMaximum), and the view range (XViewMinimum/XViewMaximum),
 * which is the part of the scale on screen. Screen paint, printing, clipboard copy and picture
 * export all go through PaintAll, and each painter gets its panel geometry from
 * CalculateTransormValues. Dragging with the left button draws a hatched rectangle; on release,
 * ExecuteZoom snaps it to the grid and sets the view. A context menu offers autoscale, up to
 * twelve presets, a manual zoom dialog, copy, print, export and display toggles. The OnZoom,
 * OnShowOptions and OnAutoScale events report these changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LORREVEX.Framework.Visualization
{
	/// <summary>
	/// Zeigt Daten als X-Y-Graph an als einzelne Kurve oder als Kurven eines Array.
	/// Die Datenstruktur ergibt sich somit aus dem dreidimensionalen Array [channel, data, xy].
	/// </summary>
	public class XyDataDisplay : System.Windows.Forms.UserControl
    {
        #region Declarations and Constructor

        /// <summary>
        /// False by default, so each channel gets its own stacked panel. The "double graph" menu
        /// item shows the inverse of this flag.
        /// </summary>
        private bool allChannelsInOneGraph;
        /// <summary>
        /// Every painter reads the channel count from dimension 0 and the point count from
        /// dimension 1, so all channels share one point count.
        /// </summary>
        private double[, ,] data;
        private Color boxColor = Color.LightGray;
        private float boxLineWidth = 2;
        private Font scaleFont = SystemFonts.DefaultFont;
        /// <summary>
        /// Painted channels pick their colour as channelIndex modulo the array length, so a single
        /// entry colours every channel.
        /// </summary>
        private Color[] dataColor = { Color.LightGreen };
        private float dataColorWidth = 1;
        private bool drawTitle = true;
        private Color gridColor = Color.Gray;
        private float gridLineWidth = 1;
        /// <summary>
        /// The drag corners are in client pixels. MouseDown sets both to the same point, so a click
        /// without movement is not taken as a zoom.
        /// </summary>
        private PointF mouseDownPoint;
        private PointF mouseMovePoint;
        /// <summary>
        /// Holds one entry per channel; PaintDataAsLine, AutoScale and GetData multiply a channel's
        /// raw X and Y by its entry before the data-range mapping. A null array or a null entry
        /// means a factor of 1.
        /// </summary>
        private XyPoint[] scaleFactor;
        /// <summary>
        /// scaleSpace keeps the chosen margin, while scaleSpaceMinimum is the margin the layout
        /// actually uses. The latter drops to 8 pixels when scales are hidden and is restored from
        /// scaleSpace when they are shown.
        /// </summary>
        private double scaleSpace = 35;
        private double scaleSpaceMinimum = 35;
        private bool showBoxes = true;
        private bool showGrid = true;
        private bool showScales = true;
        private SmoothingMode smoothingMode = SmoothingMode.HighQuality;
        private string title = "Curve data";
        private Color titleColor = Color.LightGreen;
        private int xFormatDigits = 3;
        private int xGridLines = 7;
        /// <summary>
        /// Raw X data range. A raw xMinimum lands on xScaleMinimum and a raw xMaximum on
        /// xScaleMaximum.
        /// </summary>
        private double xMaximum = 1;
        private double xMinimum = -1;
        private Color xScaleColor = Color.LightSkyBlue;
        /// <summary>
        /// X scale range in displayed units. The view setters keep the view edges inside it.
        /// </summary>
        private double xScaleMaximum = 1;
        private double xScaleMinimum = -1;
        private int xScaleStepWidth = 2;
        private string xUnit = "V";
        /// <summary>
        /// X view range, the visible part of the scale. Drag zoom, presets, autoscale and the view
        /// setters change it.
        /// </summary>
        private double xViewMaximum = 1;
        private double xViewMinimum = -1;
        /// <summary>
        /// Zoom presets shown in the context menu. The empty default hides every preset item and
        /// their separator.
        /// </summary>
        private XyZoomRanges[] xyZoomRanges = new XyZoomRanges[0];
        /// <summary>
        /// Created on first use of the manual zoom item and kept afterwards, so UpdateZoomInput can
        /// refresh it after each range change.
        /// </summary>
        private XyZoomInput xyZoomInput;
        private int yFormatDigits = 3;
        private int yGridLines = 7;
        private double yMaximum = 1;
        private double yMinimum = -1;
        private Color yScaleColor = Color.LightYellow;
        private double yScaleMaximum = 1;
        private double yScaleMinimum = -1;
        private int yScaleStepWidth = 2;
        private string yUnit = "V";
        private double yViewMaximum = 1;
        private double yViewMinimum = -1;
        /// <summary>
        /// True from a left-button MouseDown until MouseUp or MouseLeave. While it is set, mouse
        /// moves repaint the drag rectangle.
        /// </summary>
        private bool zoomActive;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem PrintToolStripMenuItem;
        private SaveFileDialog exportXMLFileDialog;
        private SaveFileDialog exportPictureFileDialog;
        private ToolStripMenuItem exportPictureToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem printToolStripMenuItem1;
        private PageSetupDialog pageSetupDialog;
        private PrintDocument printDocument;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem autoScaleToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem showBoxesToolStripMenuItem;
        private ToolStripMenuItem showGridToolStripMenuItem;
        private ToolStripMenuItem showScaleToolStripMenuItem;
        private ToolStripMenuItem doubleGraphToolStripMenuItem;
        private ToolStripMenuItem zoomPreset1ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem zoomPreset2ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset3ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset4ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset5ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset6ToolStripMenuItem;
        private ToolStripMenuItem manualZoomToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem zoomPreset7ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset8ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset9ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset10ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset11ToolStripMenuItem;
        private ToolStripMenuItem zoomPreset12ToolStripMenuItem;
        private ToolStripSeparator zoomLineToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initialisierung aller Instanzvariablen
		/// </summary>
		public XyDataDisplay()
		{
            // Starts with one channel and zero points. Grid, scales and box for one panel are
            // drawn, but PaintData draws no line because it needs more than one point.
            data = new double[1, 0, 2];
			// A single entry with factors 1 covers the default single channel.
			this.scaleFactor = new XyPoint[1];
			this.scaleFactor[0] = new XyPoint();
			this.scaleFactor[0].X = 1;
			this.scaleFactor[0].Y = 1;

			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			// Doppelpufferung (aktiv) für flimmerfreie Darstellung einschalten
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // This must run after InitializeComponent, because it sets the visibility of the menu
            // items created there. With the empty preset array it hides all of them.
            SetZoomPresets();
		}

        #endregion Declarations and Constructor

        #region Public Properties

        /// <summary>
        /// The setter neither repaints nor touches scaleSpace, so a new value is laid out only at
        /// the next paint and is overwritten when ShowScales or ScaleSpace is set.
        /// </summary>
        public double ScaleSpaceMinimum
        {
            get { return this.scaleSpaceMinimum; }
            set { this.scaleSpaceMinimum = value; }
        }

        /// <summary>
        /// Abstand der Achsenbeschriftung
        /// </summary>
        public double ScaleSpace
        {
            get { return this.scaleSpace; }
            // With scales shown the layout margin follows at once. With scales hidden the value is
            // only stored and takes effect when ShowScales becomes true.
            set
            {
                if (this.showScales)
                    this.scaleSpaceMinimum = value;
                this.scaleSpace = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Y Messbereich unten
        /// </summary>
        public double YMinimum
        {
            get { return yMinimum; }
            set
            {
                yMinimum = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Y Messbereich oben
        /// </summary>
        public double YMaximum
        {
            get { return yMaximum; }
            set
            {
                yMaximum = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Y Ansichtsbereich unten
        /// </summary>
        public double YViewMinimum
        {
            get { return yViewMinimum; }
            set
            {
                // The value is raised to at least YScaleMinimum but is not compared with
                // YViewMaximum.
                this.yViewMinimum = value;
                this.yViewMinimum = Math.Max(this.yViewMinimum, this.yScaleMinimum);
                Invalidate();
            }
        }

        /// <summary>
        /// Y Ansichtsbereich oben
        /// </summary>
        public double YViewMaximum
        {
            get { return yViewMaximum; }
            set
            {
                // The value is lowered to at most YScaleMaximum but is not compared with
                // YViewMinimum.
                this.yViewMaximum = value;
                this.yViewMaximum = Math.Min(this.yViewMaximum, this.yScaleMaximum);
                Invalidate();
            }
        }

        /// <summary>
        /// 3D array of points  [channel number, data point, 0 = X | 1 = Y].
        /// The curve (i) = points(i,0 --> n max data point, 1).
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public double[, ,] Data
        {
            get { return data; }
            set
            {
                // The array is stored by reference. Changes made to it later by the caller appear
                // at the next repaint without another set.
                data = value;

                Invalidate();
            }
        }

        /// <summary>
        /// 2D scale factor to 1 volt = 1.0
        /// Curve(i) --> 0 X | 1 Y * scaleFactor(i)
        /// </summary>
        public XyPoint[] ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                // Read per channel by index during painting, autoscale and export, so it is
                // expected to have an entry for each channel in Data.
                scaleFactor = value;
                Invalidate();
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Graphics property for smoothing and antialising
        /// </summary>
        public SmoothingMode SmoothingMode
        {
            get { return smoothingMode; }
            set
            {
                // PaintAll applies this to the target Graphics before drawing, so it also affects
                // printing and image exports.
                smoothingMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Number of vertical grid lines in Y direction
        /// </summary>
        public int YGridLines
        {
            get { return yGridLines; }
            set
            {
                // The panel height is split into yGridLines + 1 bands. The same count sets the
                // horizontal grid lines, the Y label positions and the snap raster of drag zoom.
                this.yGridLines = value;
                Invalidate();
            }
        }

        /// <summary>
        /// X data minimum
        /// </summary>
        public double XMinimum
        {
            get { return xMinimum; }
            set
            {
                xMinimum = value;
                Invalidate();
            }
        }

        /// <summary>
        /// X data maximum
        /// </summary>
        public double XMaximum
        {
            get { return xMaximum; }
            set
            {
                xMaximum = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Number of horizontal grid lines in X direction
        /// </summary>
        public int XGridLines
        {
            get { return xGridLines; }
            set
            {
                // The panel width is split into xGridLines + 1 bands. The count drives the
                // vertical grid lines, the X label positions and the drag-zoom snap raster.
                xGridLines = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Skip values on X axis to show
        /// </summary>
        public int XScaleStepWidth
        {
            get { return xScaleStepWidth; }
            set
            {
                // This is the loop step over label positions 0 to xGridLines + 1. With 7 grid
                // lines and step 2, labels appear at positions 0, 2, 4, 6 and 8.
                xScaleStepWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Skip values on Y axis to show
        /// </summary>
        public int YScaleStepWidth
        {
            get { return yScaleStepWidth; }
            set
            {
                yScaleStepWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Y scale minimum
        /// </summary>
        public double YScaleMinimum
        {
            get { return this.yScaleMinimum; }
            set
            {
                this.yScaleMinimum = value;
                // Both view edges are kept on the scale, so the view never turns over.
                this.yViewMinimum = Math.Max(this.yViewMinimum, this.yScaleMinimum);
                this.yViewMaximum = Math.Max(this.yViewMaximum, this.yScaleMinimum);
                // Lets an open manual zoom dialog show the clamped view edges.
                this.UpdateZoomInput();
                Invalidate();
            }
        }

        /// <summary>
        /// Y scale maximum
        /// </summary>
        public double YScaleMaximum
        {
            get { return yScaleMaximum; }
            set
            {
                yScaleMaximum = value;
                // Both view edges are lowered to the new maximum, so a view above the scale
                // collapses onto its top.
                yViewMaximum = Math.Min(yViewMaximum, yScaleMaximum);
                yViewMinimum = Math.Min(yViewMinimum, yScaleMaximum);
                this.UpdateZoomInput();
                Invalidate();
            }
        }

        /// <summary>
        /// X scale minimum
        /// </summary>
        public double XScaleMinimum
        {
            get { return this.xScaleMinimum; }
            set
            {
                xScaleMinimum = value;
                xViewMinimum = Math.Max(xViewMinimum, xScaleMinimum);
                // Both view edges are raised to the new minimum, the X counterpart of
                // YScaleMinimum.
                xViewMaximum = Math.Max(xViewMaximum, xScaleMinimum);
                this.UpdateZoomInput();
                Invalidate();
            }
        }

        /// <summary>
        /// X scale maximum
        /// </summary>
        public double XScaleMaximum
        {
            get { return this.xScaleMaximum; }
            set
            {
                // An equal value returns early, so no clamp, dialog update or repaint happens.
                if (this.xScaleMaximum != value)
                {
                    xScaleMaximum = value;
                    xViewMaximum = Math.Min(xViewMaximum, xScaleMaximum);
                    xViewMinimum = Math.Min(xViewMinimum, xScaleMaximum);
                    this.UpdateZoomInput();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// X view maximum
        /// </summary>
        public double XViewMaximum
        {
            get { return this.xViewMaximum; }
            set
            {
                // The comparison uses the value before clamping, so setting a value above the
                // scale again still runs the clamp and repaint.
                if (this.xViewMaximum != value)
                {
                    xViewMaximum = value;
                    xViewMaximum = Math.Min(xViewMaximum, xScaleMaximum);
                    this.UpdateZoomInput();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// X view minimum
        /// </summary>
        public double XViewMinimum
        {
            get { return this.xViewMinimum; }
            set
            {
                if (this.xViewMinimum != value)
                {
                    this.xViewMinimum = value;
                    // The new minimum is raised to at least XScaleMinimum but not compared with
                    // XViewMaximum.
                    this.xViewMinimum = Math.Max(this.xViewMinimum, this.xScaleMinimum);
                    this.UpdateZoomInput();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Unit of Y direction
        /// </summary>
        public string YUnit
        {
            get { return this.yUnit; }
            set
            {
                this.yUnit = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Number of digits on Y axis
        /// </summary>
        public int YFormatDigits
        {
            get { return this.yFormatDigits; }
            // There is no repaint here. BuildYUnitFormat reads the field at the next paint.
            set { this.yFormatDigits = value; }
        }

        /// <summary>
        /// Unit of X direction
        /// </summary>
        public string XUnit
        {
            get { return this.xUnit; }
            set
            {
                this.xUnit = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Number of digits on X axis
        /// </summary>
        public int XFormatDigits
        {
            get { return this.xFormatDigits; }
            // There is no repaint here. BuildXUnitFormat reads the field at the next paint.
            set { this.xFormatDigits = value; }
        }

        /// <summary>
        /// Font on Y axis
        /// </summary>
        public Font ScaleFont
        {
            get { return this.scaleFont; }
            set
            {
                // PaintTitle uses the same font as the axis labels.
                this.scaleFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of Y axis display
        /// </summary>
        public Color YScaleColor
        {
            get { return yScaleColor; }
            set
            {
                yScaleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of X axis display
        /// </summary>
        public Color XScaleColor
        {
            get { return xScaleColor; }
            set
            {
                xScaleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of Title display
        /// </summary>
        public Color TitleColor
        {
            get { return titleColor; }
            set
            {
                titleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Border color of graph panel
        /// </summary>
        public Color BoxColor
        {
            get { return boxColor; }
            set
            {
                boxColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Border line width of graph panel
        /// </summary>
        public float BoxLineWidth
        {
            get { return boxLineWidth; }
            set
            {
                boxLineWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color of grid lines
        /// </summary>
        public Color GridColor
        {
            get { return gridColor; }
            set
            {
                gridColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Line width of grid lines
        /// </summary>
        public float GridLineWidth
        {
            get { return gridLineWidth; }
            set
            {
                gridLineWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Colors of data lines (one for each channel)
        /// </summary>
        public Color[] DataColor
        {
            get { return dataColor; }
            set
            {
                // PaintDataAsLine indexes this array by channel modulo its length.
                dataColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Line width of data lines
        /// (only one possible)
        /// </summary>
        public float DataColorWidth
        {
            get { return dataColorWidth; }
            set
            {
                // This width applies to every channel on screen. Printing uses a 1-pixel black pen
                // instead.
                dataColorWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// draw all channels in one or more channels views.
        /// With more channels two or more graph views are drawn.
        /// </summary>
        public bool AllChannelsInOneGraph
        {
            get { return allChannelsInOneGraph; }
            set
            {
                allChannelsInOneGraph = value;
                // The menu check stands for the stacked mode, so it is the inverse of the flag.
                this.doubleGraphToolStripMenuItem.Checked = !value;
                Invalidate();
            }
        }

        public bool ShowBoxes
        {
            get { return showBoxes; }
            set
            {
                showBoxes = value;
                // Keeps the menu check in step, so setting the property from code and toggling it
                // from the menu share one state.
                this.showBoxesToolStripMenuItem.Checked = value;
                Invalidate();
            }
        }

        public bool ShowGrid
        {
            get { return showGrid; }
            set
            {
                showGrid = value;
                this.showGridToolStripMenuItem.Checked = value;
                Invalidate();
            }
        }

        public bool DrawTitle
        {
            get { return drawTitle; }
            set
            {
                drawTitle = value;
                Invalidate();
            }
        }

        public bool ShowScales
        {
            get { return showScales; }
            set
            {
                showScales = value;
                this.showScaleToolStripMenuItem.Checked = value;
                // Hiding scales shrinks the margin to 8 pixels so the panels grow. Showing them
                // restores the margin from scaleSpace.
                this.scaleSpaceMinimum = this.showScales ? this.scaleSpace : 8.0;
                Invalidate();
            }
        }

        public XyZoomRanges[] XyZoomRanges
        {
            get { return xyZoomRanges; }
            set
            {
                // Rebuilds the preset menu items but does not repaint. Only the first twelve
                // entries get a menu item.
                xyZoomRanges = value;
                this.SetZoomPresets();
            }
        }

        #endregion Public Properties

        #region Public Event Definition

        /// <summary>
        /// Raised after drag zoom, presets and autoscale change the view.
        /// </summary>
        public delegate void ZoomEventHandler(object sender, System.EventArgs e);

        private ZoomEventHandler onZoomHandler;

        public event ZoomEventHandler OnZoom
        {
            // Synchronized accessors lock on the control instance while a handler is added or
            // removed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.onZoomHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.onZoomHandler -= value; }
        }

        /// <summary>
        /// Raised after a display toggle is switched from the context menu.
        /// </summary>
        public delegate void ShowOptionsEventHandler(object sender, System.EventArgs e);

        private ShowOptionsEventHandler onShowOptionsHandler;

        public event ShowOptionsEventHandler OnShowOptions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.onShowOptionsHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.onShowOptionsHandler -= value; }
        }

        /// <summary>
        /// Raised by the autoscale menu item after AutoScale has run.
        /// </summary>
        public delegate void AutoScaleEventHandler(object sender, System.EventArgs e);

        private AutoScaleEventHandler onAutoScaleHandler;

        public event AutoScaleEventHandler OnAutoScale
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.onAutoScaleHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.onAutoScaleHandler -= value; }
        }

        #endregion Public Event Definition

        #region Public Methods

        /// <summary>
        /// Maps every sample of every channel to scale units the way GetData does, and finds the
        /// extremes per axis. It then rounds them outward to a step one decade below the larger
        /// magnitude and adds one step of margin. Example: Y extremes 3.7 and -1.2 give exponents 1
        /// and 0, so the step is 10^0 = 1. yMax becomes ceil(3.7) + 1 = 5 and yMin becomes
        /// floor(-1.2) - 1 = -3. The view is set through the properties, so it is still clamped to
        /// the scale range.
        /// </summary>
        public void AutoScale()
        {
            double yMax = double.MinValue;
            double yMin = double.MaxValue;
            double xMax = double.MinValue;
            double xMin = double.MaxValue;
            int channels = data.GetLength(0);
            int points = data.GetLength(1);
            // Where a raw zero lands on each scale, as the export maps it.
            double yZero = this.yScaleMinimum - this.yMinimum * (this.yScaleMaximum - this.yScaleMinimum) / (this.yMaximum - this.yMinimum);
            double xZero = this.xScaleMinimum - this.xMinimum * (this.xScaleMaximum - this.xScaleMinimum) / (this.xMaximum - this.xMinimum);

            if (channels > 0)
            {
                for (int c = 0; c < channels; c++)
                {
                    // Scale span over data span converts raw values to scale units. It is then
                    // multiplied by the channel's scale factor, which is why it is computed inside
                    // the channel loop.
                    double yFac = (this.yScaleMaximum - this.yScaleMinimum) / (this.yMaximum - this.yMinimum);
                    double xFac = (this.xScaleMaximum - this.xScaleMinimum) / (this.xMaximum - this.xMinimum);

                    if (scaleFactor != null)
                    {
                        if (scaleFactor[c] != null)
                        {
                            yFac *= scaleFactor[c].Y;
                            xFac *= scaleFactor[c].X;
                        }
                    }

                    for (int p = 0; p < points; p++)
                    {
                        // raw * yFac + yZero equals the GetData mapping (raw * factor - yMinimum)
                        // / dataSpan * scaleSpan + yScaleMinimum, so the autoscale fits the
                        // exported values.
                        double value = data[c, p, 1] * yFac + yZero;

                        yMax = Math.Max(yMax, value);
                        yMin = Math.Min(yMin, value);

                        value = data[c, p, 0] * xFac + xZero;

                        xMax = Math.Max(xMax, value);
                        xMin = Math.Min(xMin, value);
                    }
                }
                // With zero points the extremes keep their start values, and after rounding yMax
                // stays below yMin, so the guard below leaves the view unchanged. If both extremes
                // are zero, the step becomes 0 and the results are NaN, which also fails the
                // guard.
                double exp1 = Math.Round(Math.Log10(Math.Abs(yMax)));
                double exp2 = Math.Round(Math.Log10(Math.Abs(yMin)));
                double exp = Math.Max(exp1, exp2);

                exp = Math.Pow(10, exp - 1);
                yMax = Math.Ceiling(yMax / exp) * exp + exp;
                yMin = Math.Floor(yMin / exp) * exp - exp;

                if (yMax > yMin)
                {
                    // Maximum is set before minimum. Each setter clamps only against the scale
                    // edge on its own side.
                    this.YViewMaximum = yMax;
                    this.YViewMinimum = yMin;

                    // OnZoom is raised once per accepted axis, so one autoscale can raise it
                    // twice.
                    this.RaiseOnZoom(new EventArgs());
                    this.UpdateZoomInput();
                }

                exp1 = Math.Round(Math.Log10(Math.Abs(xMax)));
                exp2 = Math.Round(Math.Log10(Math.Abs(xMin)));
                exp = Math.Max(exp1, exp2);

                exp = Math.Pow(10, exp - 1);
                xMax = Math.Ceiling(xMax / exp) * exp + exp;
                xMin = Math.Floor(xMin / exp) * exp - exp;

                if (xMax > xMin)
                {
                    this.XViewMaximum = xMax;
                    this.XViewMinimum = xMin;

                    this.RaiseOnZoom(new EventArgs());
                    this.UpdateZoomInput();
                }
            }
        }

        /// <summary>
        /// One preset is applied to both axes alike. A zero/zero data or scale pair means that pair
        /// is kept, while the view pair is always applied. The scale is set before the view so the
        /// view setters clamp against the new scale. An empty unit keeps the current units. The
        /// index is not range-checked here; the menu only shows items for existing presets.
        /// </summary>
        public void SetZoomPreset(int index)
        {
            if (this.xyZoomRanges[index].Minimum != 0.0 || this.xyZoomRanges[index].Maximum != 0.0)
            {
                this.YMinimum = this.xyZoomRanges[index].Minimum;
                this.YMaximum = this.xyZoomRanges[index].Maximum;
                this.XMinimum = this.xyZoomRanges[index].Minimum;
                this.XMaximum = this.xyZoomRanges[index].Maximum;
            }
            if (this.xyZoomRanges[index].ScaleMinimum != 0.0 || this.xyZoomRanges[index].ScaleMaximum != 0.0)
            {
                this.YScaleMinimum = this.xyZoomRanges[index].ScaleMinimum;
                this.YScaleMaximum = this.xyZoomRanges[index].ScaleMaximum;
                this.XScaleMinimum = this.xyZoomRanges[index].ScaleMinimum;
                this.XScaleMaximum = this.xyZoomRanges[index].ScaleMaximum;
            }
            // After the scale setters have already clamped the old view, these lines set the
            // preset view edges and clamp them again against the new scale.
            this.YViewMinimum = this.xyZoomRanges[index].ViewMinimum;
            this.YViewMaximum = this.xyZoomRanges[index].ViewMaximum;
            this.XViewMinimum = this.xyZoomRanges[index].ViewMinimum;
            this.XViewMaximum = this.xyZoomRanges[index].ViewMaximum;
            if (this.xyZoomRanges[index].Unit != String.Empty)
            {
                this.YUnit = this.xyZoomRanges[index].Unit;
                this.XUnit = this.xyZoomRanges[index].Unit;
            }
            this.RaiseOnZoom(new EventArgs());
            this.UpdateZoomInput();
        }

        /// <summary>
        /// A chosen file with extension .xml gets the XyDataDisplayData XML form. Any other
        /// extension gets semicolon-separated text: one block per channel, each with a header row
        /// of index, X and Y columns with units. The values are the scale-unit values from GetData,
        /// not the raw samples.
        /// </summary>
        public void Export()
        {
            if (this.exportXMLFileDialog.ShowDialog() == DialogResult.OK)
            {
                XyDataDisplayData displayData = this.GetData();
                if (Path.GetExtension(this.exportXMLFileDialog.FileName).ToLower() == ".xml")
                    displayData.WriteXml(this.exportXMLFileDialog.FileName);
                else
                    using (StreamWriter outputFile = new StreamWriter(this.exportXMLFileDialog.FileName))
                    {
                        int channels = displayData.ChannelData.GetLength(0);
                        // The point count is read from channel 0 and used for every channel, which
                        // matches because all channels share dimension 1 of the array.
                        int points = displayData.ChannelData[0].XyPoint.GetLength(0);

                        for (int c = 0; c < channels; c++)
                        {
                            outputFile.Write("Index; ");
                            outputFile.Write("X Channel " + (c + 1) + " [" + this.xUnit + "]; ");
                            outputFile.Write("Y Channel " + (c + 1) + " [" + this.yUnit + "]; ");
                            outputFile.WriteLine();

                            for (int p = 0; p < points; p++)
                            {
                                // Each row is index, X and Y, each followed by "; ", including the
                                // last field.
                                outputFile.Write(p + "; ");
                                outputFile.Write(displayData.ChannelData[c].XyPoint[p].X);
                                outputFile.Write("; ");
                                outputFile.Write(displayData.ChannelData[c].XyPoint[p].Y);
                                outputFile.Write("; ");
                                outputFile.WriteLine();
                            }
                        }
                    }
            }
        }

        public void ExportPicture(string filename)
        {
            // The image export always uses a fixed 1024x768 bitmap, independent of the control
            // size. A .bmp file gets a bitmap, any other a PNG image.
            using (Bitmap bmp = new Bitmap(1024, 768))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(this.BackColor))
            {
                RectangleF rect = new RectangleF(0, 0, bmp.Width, bmp.Height);

                g.FillRectangle(brush, rect);
                // print = false keeps the screen colours in the image, unlike printing.
                this.PaintAll(g, rect, false);
                bmp.Save(filename, string.Equals(Path.GetExtension(filename), ".bmp", StringComparison.OrdinalIgnoreCase)
                    ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        #endregion Public Methods

        /// <summary>
        /// Any exception thrown while painting is caught and replaced by a red message, so a
        /// mismatched array, scale factor or colour setting shows text instead of breaking the
        /// paint loop.
        /// </summary>
        private void DataDisplay_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                this.PaintAll(e.Graphics, this.ClientRectangle, false);
                // The drag rectangle is drawn after the graph so it lies on top.
                PaintZoom(e.Graphics);
            }
            catch
            {
                using (Brush brush = new SolidBrush(Color.Red))
                    e.Graphics.DrawString("no data to draw", Control.DefaultFont, brush, 10, 10);
            }
        }

        /// <summary>
        /// First hides the separator and all twelve preset items. Then it shows one item per
        /// existing preset, up to twelve, with the preset's Name as text. The separator is shown
        /// whenever at least one preset exists.
        /// </summary>
        private void SetZoomPresets()
        {
            this.zoomLineToolStripMenuItem.Visible = false;
            this.zoomPreset1ToolStripMenuItem.Visible = false;
            this.zoomPreset2ToolStripMenuItem.Visible = false;
            this.zoomPreset3ToolStripMenuItem.Visible = false;
            this.zoomPreset4ToolStripMenuItem.Visible = false;
            this.zoomPreset5ToolStripMenuItem.Visible = false;
            this.zoomPreset6ToolStripMenuItem.Visible = false;
            this.zoomPreset7ToolStripMenuItem.Visible = false;
            this.zoomPreset8ToolStripMenuItem.Visible = false;
            this.zoomPreset9ToolStripMenuItem.Visible = false;
            this.zoomPreset10ToolStripMenuItem.Visible = false;
            this.zoomPreset11ToolStripMenuItem.Visible = false;
            this.zoomPreset12ToolStripMenuItem.Visible = false;
            if (this.xyZoomRanges.GetLength(0) > 0)
            {
                this.zoomPreset1ToolStripMenuItem.Text = this.xyZoomRanges[0].Name;
                this.zoomPreset1ToolStripMenuItem.Visible = true;
                this.zoomLineToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 1)
            {
                this.zoomPreset2ToolStripMenuItem.Text = this.xyZoomRanges[1].Name;
                this.zoomPreset2ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 2)
            {
                this.zoomPreset3ToolStripMenuItem.Text = this.xyZoomRanges[2].Name;
                this.zoomPreset3ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 3)
            {
                this.zoomPreset4ToolStripMenuItem.Text = this.xyZoomRanges[3].Name;
                this.zoomPreset4ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 4)
            {
                this.zoomPreset5ToolStripMenuItem.Text = this.xyZoomRanges[4].Name;
                this.zoomPreset5ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 5)
            {
                this.zoomPreset6ToolStripMenuItem.Text = this.xyZoomRanges[5].Name;
                this.zoomPreset6ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 6)
            {
                this.zoomPreset7ToolStripMenuItem.Text = this.xyZoomRanges[6].Name;
                this.zoomPreset7ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 7)
            {
                this.zoomPreset8ToolStripMenuItem.Text = this.xyZoomRanges[7].Name;
                this.zoomPreset8ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 8)
            {
                this.zoomPreset9ToolStripMenuItem.Text = this.xyZoomRanges[8].Name;
                this.zoomPreset9ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 9)
            {
                this.zoomPreset10ToolStripMenuItem.Text = this.xyZoomRanges[9].Name;
                this.zoomPreset10ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 10)
            {
                this.zoomPreset11ToolStripMenuItem.Text = this.xyZoomRanges[10].Name;
                this.zoomPreset11ToolStripMenuItem.Visible = true;
            }
            if (this.xyZoomRanges.GetLength(0) > 11)
            {
                this.zoomPreset12ToolStripMenuItem.Text = this.xyZoomRanges[11].Name;
                this.zoomPreset12ToolStripMenuItem.Visible = true;
            }
        }

        /// <summary>
        /// Later painters draw over earlier ones: grid, title, scales, data and finally boxes, so
        /// curves cover the grid and the box frames cover curve points clamped to the panel edge.
        /// print = true makes each painter use black pens and brushes.
        /// </summary>
        private void PaintAll(Graphics graphics, RectangleF rectangle, bool print)
        {
            graphics.SmoothingMode = this.smoothingMode;

            // order is important, to avoid overlapping
            if (this.showGrid)
                this.PaintGrids(graphics, rectangle, print);
            if (this.drawTitle)
                this.PaintTitle(graphics, rectangle, print);
            if (showScales)
                this.PaintScales(graphics, rectangle, print);
            this.PaintData(graphics, rectangle, print);
            if (this.showBoxes)
                this.PaintBoxes(graphics, rectangle, print);
        }

        private void PaintZoom(Graphics graphics)
        {
            if (this.zoomActive)
            {
                // Taking the minimum corner and absolute sizes gives a positive rectangle whatever
                // direction the mouse was dragged.
                float x = Math.Min(this.mouseDownPoint.X, this.mouseMovePoint.X);
                float y = Math.Min(this.mouseDownPoint.Y, this.mouseMovePoint.Y);
                float width = Math.Abs(this.mouseDownPoint.X - this.mouseMovePoint.X);
                float hight = Math.Abs(this.mouseDownPoint.Y - this.mouseMovePoint.Y);
                // A 50 % white/black hatch keeps the rectangle visible on light and dark graphs.
                using (HatchBrush brush = new HatchBrush(HatchStyle.Percent50, Color.White, Color.Black))
                using (Pen pen = new Pen(brush))
                    graphics.DrawRectangle(pen, x, y, width, hight);
            }
        }

        /// <summary>
        /// For each panel it draws the Y labels right-aligned 5 pixels left of the panel at every
        /// yScaleStepWidth-th grid row, with the view maximum at the top. The Y unit goes under
        /// that label column. The X labels are written vertically below the panel, and the X unit
        /// is placed to the right of it. In one-graph mode every channel gets the same geometry, so
        /// the labels are drawn over each other.
        /// </summary>
        private void PaintScales(Graphics graphics, RectangleF rectangle, bool print)
        {
            int channelCount = data.GetLength(0);

            if (channelCount > 0)
            {
                for (int c = 0; c < channelCount; c++)
                {
                    double curveOffsetX, curveOffsetY;
                    double curveHight;
                    double curveWidth;
                    double curveTop;
                    double curveBottom;
                    double curveLeft;
                    double curveRight;

                    this.CalculateTransormValues(rectangle, channelCount, c, out curveOffsetX, out curveOffsetY, out curveHight,
                        out curveWidth, out curveTop, out curveBottom, out curveLeft, out curveRight);

                    Brush drawBrush;

                    if (print)
                        drawBrush = new SolidBrush(Color.Black);
                    else
                        drawBrush = new SolidBrush(this.yScaleColor);

                    StringFormat drawFormat = new StringFormat();

                    drawFormat.LineAlignment = StringAlignment.Center;
                    drawFormat.Alignment = StringAlignment.Far;

                    string unitPreFix;
                    double unitFactor;
                    string format;
                    // Prefix, factor and number format depend only on the view range, so every Y
                    // label of the panel shares them.
                    this.BuildYUnitFormat(out unitPreFix, out unitFactor, out format);

                    for (int y = 0; y < yGridLines + 2; y +=  this.yScaleStepWidth)
                    {
                        // Row y of yGridLines + 1 bands. With view -1 to 1 and 7 grid lines, row 2
                        // gives 1 - 2 * 2 / 8 = 0.5.
                        double value = this.yViewMaximum - (this.yViewMaximum - this.yViewMinimum) * y / (yGridLines + 1d);

                        // Scaling by the prefix factor means 0.005 shown with the m prefix reads
                        // 5.
                        value *= unitFactor;
                        graphics.DrawString(value.ToString(format), this.scaleFont, drawBrush,
                            (float)(curveOffsetX - 5), (float)(curveOffsetY + curveHight * y / (yGridLines + 1d)), drawFormat);
                    }

                    drawFormat.LineAlignment = StringAlignment.Near;
                    drawFormat.Alignment = StringAlignment.Center;
                    graphics.DrawString(unitPreFix + this.yUnit, this.scaleFont, drawBrush,
                        (float)(curveOffsetX - this.scaleSpaceMinimum / 2), (float)(curveOffsetY + curveHight + 7), drawFormat);
                    drawBrush.Dispose();
                    drawFormat.Dispose();

                    if (print)
                        drawBrush = new SolidBrush(Color.Black);
                    else
                        drawBrush = new SolidBrush(this.xScaleColor);

                    drawFormat = new StringFormat();
                    drawFormat.LineAlignment = StringAlignment.Center;
                    drawFormat.Alignment = StringAlignment.Near;
                    // Vertical text lets long X labels sit under narrow grid columns without
                    // overlapping.
                    drawFormat.FormatFlags = StringFormatFlags.DirectionVertical;

                    this.BuildXUnitFormat(out unitPreFix, out unitFactor, out format);

                    for (int x = 0; x < xGridLines + 2; x +=  this.xScaleStepWidth)
                    {
                        // X labels run from the view minimum at the left edge to the view maximum
                        // at the right.
                        double value = this.xViewMinimum + (this.xViewMaximum - this.xViewMinimum) * x / (xGridLines + 1d);

                        value *= unitFactor;
                        graphics.DrawString(value.ToString(format), this.scaleFont, drawBrush,
                            (float)(curveOffsetX + curveWidth * x / (xGridLines + 1d)), (float)(curveOffsetY + curveHight + 5), drawFormat);
                    }

                    drawFormat.LineAlignment = StringAlignment.Center;
                    drawFormat.Alignment = StringAlignment.Near;
                    drawFormat.FormatFlags = 0;
                    graphics.DrawString(unitPreFix + this.xUnit, this.scaleFont, drawBrush,
                        (float)(curveOffsetX + curveWidth + 10), (float)(curveOffsetY + curveHight + this.scaleSpaceMinimum / 2), drawFormat);
                    drawBrush.Dispose();
                    drawFormat.Dispose();
                }
            }
        }

        /// <summary>
        /// Picks the µ prefix when the larger absolute Y view edge is below 0.001 and the m prefix
        /// when it is below 1, otherwise none. The number of decimals follows the comment further
        /// down.
        /// </summary>
        private void BuildYUnitFormat(out string unitPreFix, out double unitFactor, out string format)
        {
            double max = Math.Max(Math.Abs(this.yViewMaximum), Math.Abs(this.yViewMinimum));
            
            unitPreFix = String.Empty;
            unitFactor = 1;

            if (max < 0.001)
            {
                unitPreFix = "µ";
                unitFactor = 1000000;
            }
            else if (max < 1)
            {
                unitPreFix = "m";
                unitFactor = 1000;
            }

            format = "0.";

            // The number of integer digits of the largest view value after the prefix scaling sets
            // how many decimals remain, so the total stays near yFormatDigits significant digits.
            // Example: max 0.25 becomes the m prefix with 250, digit 3 and 3 digits, so the pad
            // length is 2 and the format "0." gives no decimals. Values of 1000 or more give a
            // length below 2, kept at zero or more, and PadRight then leaves "0." unchanged.
            int digit = (int)Math.Log10(max * unitFactor) + 1;
            
            format = format.PadRight(Math.Max(0, 2 + this.yFormatDigits - digit), '0');
        }

        /// <summary>
        /// Same rule as BuildYUnitFormat for the X view range and xFormatDigits. Example: a maximum
        /// of 5 keeps no prefix, has 1 digit and pads to length 2 + 3 - 1 = 4, giving the format
        /// "0.00" with two decimals.
        /// </summary>
        private void BuildXUnitFormat(out string unitPreFix, out double unitFactor, out string format)
        {
            double max = Math.Max(Math.Abs(this.xViewMaximum), Math.Abs(this.xViewMinimum));

            unitPreFix = String.Empty;
            unitFactor = 1;

            if (max < 0.001)
            {
                unitPreFix = "µ";
                unitFactor = 1000000;
            }
            else if (max < 1)
            {
                unitPreFix = "m";
                unitFactor = 1000;
            }

            format = "0.";

            int digit = (int)Math.Log10(max * unitFactor) + 1;

            format = format.PadRight(Math.Max(0, 2 + this.xFormatDigits - digit), '0');
        }

        /// <summary>
        /// Returns the pixel rectangle of one channel's panel. In one-graph mode the index is
        /// ignored and every channel gets the whole area minus a margin on each side. Stacked, the
        /// height is shared with margins above, between and below. Example: height 400, margin 35
        /// and 2 channels give (400 - 105) / 2 = 147.5, cut to 147, so channel 1 starts at 35 + 182
        /// = 217.
        /// </summary>
        private void CalculateTransormValues(
            RectangleF clientRectangle, int channelCount, int channelIndex,
            out double offsetX, out double offsetY,
            out double curveHight, out double curveWidth,
            out double curveTop, out double curveBottom,
            out double curveLeft, out double curveRight)
        {
            if (this.allChannelsInOneGraph)
            {
                // The cast drops fractional pixels, so the panels can end slightly above the
                // bottom margin.
                curveHight = (int)((clientRectangle.Height - this.scaleSpaceMinimum * 2));
                curveWidth = clientRectangle.Width - 2 * this.scaleSpaceMinimum;

                offsetY = this.scaleSpaceMinimum;
                offsetX = this.scaleSpaceMinimum;
            }
            else
            {
                curveHight = (int)((clientRectangle.Height - this.scaleSpaceMinimum * (channelCount + 1)) / channelCount);
                curveWidth = clientRectangle.Width - 2 * this.scaleSpaceMinimum;

                offsetY = this.scaleSpaceMinimum + channelIndex * (this.scaleSpaceMinimum + curveHight);
                offsetX = this.scaleSpaceMinimum;
            }

            // curveBottom holds the smaller pixel Y, the panel's upper edge on screen, and
            // curveTop the larger one. PaintDataAsLine clamps between them in that order.
            curveBottom = offsetY;
            curveTop = offsetY + curveHight;
            curveLeft = offsetX;
            curveRight = offsetX + curveWidth;
        }

        /// <summary>
        /// Centres the title horizontally in the target rectangle and vertically in the top half of
        /// the margin, so it stays clear of the first panel.
        /// </summary>
        private void PaintTitle(Graphics graphics, RectangleF rectangle, bool print)
        {
            double offsetX = rectangle.Width / 2;
            double offsetY = this.scaleSpaceMinimum / 2;

            Brush drawBrush;

            if (print)
                drawBrush = new SolidBrush(Color.Black);
            else
                drawBrush = new SolidBrush(this.titleColor);

            StringFormat drawFormat = new StringFormat();

            drawFormat.LineAlignment = StringAlignment.Center;
            drawFormat.Alignment = StringAlignment.Center;

            graphics.DrawString(this.title, this.scaleFont, drawBrush, (float)offsetX, (float)offsetY, drawFormat);
            drawBrush.Dispose();
            drawFormat.Dispose();
        }

        /// <summary>
        /// Frames each panel once per channel. In one-graph mode the same frame is drawn
        /// channelCount times. Printing uses a 1-pixel black pen instead of the box colour and
        /// width.
        /// </summary>
        private void PaintBoxes(Graphics graphics, RectangleF rectangle, bool print)
        {
            int channelCount = data.GetLength(0);

            if (channelCount > 0)
            {
                Pen pen;

                if (print)
                    pen = new Pen(Color.Black, 1);
                else
                    pen = new Pen(this.boxColor, this.boxLineWidth);

                for (int c = 0; c < channelCount; c++)
                {
                    double curveOffsetX, curveOffsetY;
                    double curveHight;
                    double curveWidth;
                    double curveTop;
                    double curveBottom;
                    double curveLeft;
                    double curveRight;

                    CalculateTransormValues(rectangle, channelCount, c, out curveOffsetX, out curveOffsetY, out curveHight,
                        out curveWidth, out curveTop, out curveBottom, out curveLeft, out curveRight);

                    graphics.DrawRectangle(pen, (float)curveOffsetX, (float)curveOffsetY, (float)curveWidth, (float)curveHight);
                }
                pen.Dispose();
            }
        }

        /// <summary>
        /// Draws yGridLines horizontal and xGridLines vertical lines at the inner band borders of
        /// each panel, leaving the edges to the boxes. Printing uses a 0.5-pixel black pen.
        /// </summary>
        private void PaintGrids(Graphics graphics, RectangleF rectangle, bool print)
        {
            int channelCount = data.GetLength(0);

            if (channelCount > 0)
            {
                for (int c = 0; c < channelCount; c++)
                {
                    double curveOffsetX, curveOffsetY;
                    double curveHight;
                    double curveWidth;
                    double curveTop;
                    double curveBottom;
                    double curveLeft;
                    double curveRight;

                    CalculateTransormValues(rectangle, channelCount, c, out curveOffsetX, out curveOffsetY, out curveHight,
                        out curveWidth, out curveTop, out curveBottom, out curveLeft, out curveRight);

                    Pen pen;

                    if (print)
                        pen = new Pen(Color.Black, .5f);
                    else
                        pen = new Pen(this.gridColor, this.gridLineWidth);

                    // line runs from 1 to yGridLines, so the panel's top and bottom edges get no
                    // grid line.
                    for (int line = 1; line < yGridLines + 1; line++)
                        graphics.DrawLine(pen, (float)curveOffsetX, (float)(curveOffsetY + curveHight * line / (yGridLines + 1d)),
                            (float)(curveOffsetX + curveWidth), (float)(curveOffsetY + curveHight * line / (yGridLines + 1d)));

                    for (int line = 1; line < xGridLines + 1; line++)
                    {
                        double offset = line / ((double)xGridLines + 1);

                        graphics.DrawLine(pen, (float)(curveOffsetX + curveWidth * offset), (float)(curveOffsetY),
                            (float)(curveOffsetX + curveWidth * offset), (float)(curveOffsetY + curveHight));
                    }
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Computes the view magnification and offset per axis and hands them to PaintDataAsLine
        /// for each panel. A channel is drawn only with more than one point, because DrawLines
        /// needs at least two.
        /// </summary>
        private void PaintData(Graphics graphics, RectangleF rectangle, bool print)
        {
            int channelCount = data.GetLength(0);
            int dataCount = data.GetLength(1);

            if (channelCount > 0)
            {
                for (int c = 0; c < channelCount; c++)
                {
                    double offsetX, offsetY;
                    double curveHight;
                    double curveWidth;
                    double curveTop;
                    double curveBottom;
                    double curveLeft;
                    double curveRight;

                    CalculateTransormValues(rectangle, channelCount, c, out offsetX, out offsetY, out curveHight,
                        out curveWidth, out curveTop, out curveBottom, out curveLeft, out curveRight);

                    // Scale span over view span is the zoom magnification. With scale -1 to 1 and
                    // view 0 to 1 it is 2.
                    double yFac = (this.yScaleMaximum - this.yScaleMinimum) / (this.yViewMaximum - this.yViewMinimum);
                    // yMin and xMin carry the offsets of the data and scale ranges, so a sample
                    // lands where the export puts it.
                    double yMin = (this.yViewMinimum - this.yScaleMinimum) / (this.yScaleMaximum - this.yScaleMinimum) + this.yMinimum / (this.yMaximum - this.yMinimum);
                    double xFac = (this.xScaleMaximum - this.xScaleMinimum) / (this.xViewMaximum - this.xViewMinimum);
                    double xMin = (this.xViewMinimum - this.xScaleMinimum) / (this.xScaleMaximum - this.xScaleMinimum) + this.xMinimum / (this.xMaximum - this.xMinimum);

                    if (dataCount > 1)
                        PaintDataAsLine(graphics, dataCount, c, curveHight, curveWidth, offsetX, offsetY, curveTop, curveBottom,
                            yFac, yMin, xFac, xMin, print, curveLeft, curveRight);
                }
            }
        }

        /// <summary>
        /// Builds one polyline per channel. With the factors folded together, pixel X is offsetX +
        /// curveWidth * (scaled - viewMin) / viewSpan and pixel Y is offsetY + curveHight * (1 -
        /// fraction), where scaled is the GetData value of a sample. Example with default ranges,
        /// width 100 and offset 35: xFac 1, xMin -0.5, xAmpFac 0.5, xOffset -85, xFactor 50, so a
        /// raw 0 lands at 85, mid-panel.
        /// </summary>
        private void PaintDataAsLine(Graphics graphics, int dataCount, int channelIndex, double curveHight, double curveWidth,
            double offsetX, double offsetY, double curveTop, double curveBottom, double yFac, double yMin, double xFac, double xMin,
            bool print, double curveLeft, double curveRight)
        {
            PointF[] points = new PointF[dataCount];
            double yAmpFac = 1 / (this.yMaximum - this.yMinimum);
            double xAmpFac = 1 / (this.xMaximum - this.xMinimum);

            // A missing array or entry leaves the per-channel factors at 1 over the data span.
            if (scaleFactor != null)
            {
                if (scaleFactor[channelIndex] != null)
                {
                    yAmpFac *= scaleFactor[channelIndex].Y;
                    xAmpFac *= scaleFactor[channelIndex].X;
                }
            }

            double xOffset = xFac * curveWidth * xMin - offsetX;
            double xFactor = xFac * curveWidth * xAmpFac;
            double yOffset = offsetY + curveHight + yFac * curveHight * yMin;
            double yFactor = yFac * curveHight * yAmpFac;

            // Each point is clamped into the panel, so samples outside the view are drawn flat
            // along the panel edge rather than left out.
            for (int i = 0; i < dataCount; i++)
                points[i] = new PointF(
                    (float)Math.Max(curveLeft, Math.Min(curveRight, data[channelIndex, i, 0] * xFactor - xOffset)), // X value
                    (float)Math.Max(curveBottom, Math.Min(curveTop, yOffset - yFactor * data[channelIndex, i, 1]))); // Y value

            // Channel colours repeat when there are fewer colours than channels.
            int colors = this.dataColor.GetLength(0);
            Pen pen;

            if (print)
                pen = new Pen(Color.Black, 1);
            else
                pen = new Pen(this.dataColor[channelIndex % colors], this.dataColorWidth);

            graphics.DrawLines(pen, points);
            pen.Dispose();
        }


        /// <summary>
        /// Only the left button starts a drag, which leaves the right button free for the context
        /// menu.
        /// </summary>
        private void DataDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseDownPoint = e.Location;
                mouseMovePoint = mouseDownPoint;
                zoomActive = true;
            }
        }

        /// <summary>
        /// Does nothing until the manual zoom dialog has been opened once.
        /// </summary>
        private void UpdateZoomInput()
        {
            if (this.xyZoomInput != null)
                this.xyZoomInput.UpdateZoom();
        }

        /// <summary>
        /// Each move stores the new corner and repaints, so PaintZoom redraws the rectangle.
        /// </summary>
        private void DataDisplay_MouseMove(object sender, MouseEventArgs e)
        {
            if (zoomActive)
            {
                mouseMovePoint = e.Location;
                Invalidate();
            }
        }

        /// <summary>
        /// Leaving the control cancels the drag without zooming, and the repaint removes the
        /// rectangle.
        /// </summary>
        private void DataDisplay_MouseLeave(object sender, EventArgs e)
        {
            if (zoomActive)
            {
                zoomActive = false;
                Invalidate();
            }
        }

        private void DataDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            if (zoomActive)
            {
                // The flag is cleared before zooming, so the repaint that ExecuteZoom triggers no
                // longer draws the rectangle.
                zoomActive = false;

                // In stacked mode each channel has its own panel. The channel-0 mapping is tried
                // first and channel 1 is the fallback, so a drag on any third or later panel is
                // mapped as if it lay on one of the first two.
                // When both are rejected, a repaint still clears the drag box.
                if (!ExecuteZoom(0))
                    if (!ExecuteZoom(1))
                        Invalidate();
            }
        }

        /// <summary>
        /// Turns the drag rectangle into a new view for the given channel's panel. Corners are made
        /// panel-relative and clamped to the panel, then left and top are snapped down and right
        /// and bottom up to grid bands. Example: width 280 and 7 grid lines give 35-pixel bands; a
        /// drag from 50 to 120 snaps to 35 and 140. With view -1 to 1 the new X view is -0.75 to 0.
        /// </summary>
        private bool ExecuteZoom(int channelIndex)
        {
            double curveOffsetX, curveOffsetY;
            double curveHight;
            double curveWidth;
            double curveTop;
            double curveBottom;
            double curveLeft;
            double curveRight;

            // A drag of zero size in both directions is no zoom and returns false.
            if ((mouseDownPoint.X != mouseMovePoint.X) || (mouseDownPoint.Y != mouseMovePoint.Y))
            {
                this.CalculateTransormValues(this.ClientRectangle, data.GetLength(0), channelIndex, out curveOffsetX, out curveOffsetY, out curveHight,
                        out curveWidth, out curveTop, out curveBottom, out curveLeft, out curveRight);

                double x1 = Math.Min(mouseDownPoint.X, mouseMovePoint.X) - curveOffsetX;
                double y1 = Math.Min(mouseDownPoint.Y, mouseMovePoint.Y) - curveOffsetY;
                double xWidth = Math.Abs(mouseDownPoint.X - mouseMovePoint.X);
                double yHight = Math.Abs(mouseDownPoint.Y - mouseMovePoint.Y);

                double left = x1;
                double right = x1 + xWidth;

                left = Math.Max(0, left);
                left = Math.Min(curveWidth, left);
                double xRaster = this.xGridLines + 1;
                left = Math.Floor(left / curveWidth * xRaster) * curveWidth / xRaster;
                right = Math.Max(0, right);
                right = Math.Min(curveWidth, right);
                right = Math.Ceiling(right / curveWidth * xRaster) * curveWidth / xRaster;

                double newXViewMinimum = (this.xViewMinimum + ((this.xViewMaximum - this.xViewMinimum) / curveWidth) * (left));
                double newXViewMaximum = (this.xViewMinimum + ((this.xViewMaximum - this.xViewMinimum) / curveWidth) * (right));

                double top = y1;
                double bottom = y1 + yHight;

                top = Math.Max(0, top);
                top = Math.Min(curveHight, top);
                double yRaster = this.yGridLines + 1;
                top = Math.Floor(top / curveHight * yRaster) * curveHight / yRaster;
                bottom = Math.Max(0, bottom);
                bottom = Math.Min(curveHight, bottom);
                bottom = Math.Ceiling(bottom / curveHight * yRaster) * curveHight / yRaster;

                // Pixel Y grows downward. The lower pixel edge (bottom) gives the new minimum and
                // the upper edge (top) gives the new maximum.
                double newYViewMinimum = (this.yViewMinimum + ((this.yViewMaximum - this.yViewMinimum) / curveHight) * (curveHight - bottom));
                double newYViewMaximum = (this.yViewMinimum + ((this.yViewMaximum - this.yViewMinimum) / curveHight) * (curveHight - top));

                // A drag wholly outside the panel clamps both edges to the same border and gives a
                // zero span. It is rejected here, so the caller can try the next panel.
                if ((newXViewMaximum > newXViewMinimum) && (newYViewMaximum > newYViewMinimum))
                {
                    // Writing the fields directly skips the setters' clamping and their separate
                    // updates. One dialog update, one event and one repaint follow.
                    this.xViewMinimum = newXViewMinimum;
                    this.xViewMaximum = newXViewMaximum;
                    this.yViewMinimum = newYViewMinimum;
                    this.yViewMaximum = newYViewMaximum;
                    this.UpdateZoomInput();
                    this.RaiseOnZoom(new EventArgs());
                    Invalidate();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This menu item opens the data export. Printing is on printToolStripMenuItem1.
        /// </summary>
        private void PrintToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Export();
        }

        /// <summary>
        /// Snapshots the ranges, units and scale factors and converts every sample to scale units
        /// as ((raw * factor - min) / dataSpan) * scaleSpan + scaleMin. Example: raw 0.5 with
        /// factor 1, data -1 to 1 and scale 0 to 10 gives 1.5 / 2 * 10 = 7.5. Of the data ranges
        /// only the Y pair is copied into the result, and the scale factor array is passed by
        /// reference.
        /// </summary>
        private XyDataDisplayData GetData()
        {
            XyDataDisplayData data = new XyDataDisplayData();
            int channelCount = this.data.GetLength(0);
            int dataCount = this.data.GetLength(1);
 
            data.YMaximum = this.yMaximum;
            data.YMinimum = this.yMinimum;
            data.YScaleMaximum = this.yScaleMaximum;
            data.YScaleMinimum = this.yScaleMinimum;
            data.XScaleMaximum = this.xScaleMaximum;
            data.XScaleMinimum = this.xScaleMinimum;
            data.YViewMaximum = this.yViewMaximum;
            data.YViewMinimum = this.yViewMinimum;
            data.XViewMaximum = this.xViewMaximum;
            data.XViewMinimum = this.xViewMinimum;
            data.YUnit = this.yUnit;
            data.XUnit = this.xUnit;
            data.ScaleFactor = this.scaleFactor;
            data.ChannelData = new XyDataDisplayChannelData[channelCount];

            for (int c = 0; c < channelCount; c++)
            {
                // Factors of 1 apply when no array or no entry exists for the channel.
                double yFac = 1;
                double xFac = 1;

                if (scaleFactor != null)
                {
                    if (scaleFactor[c] != null)
                    {
                        yFac *= scaleFactor[c].Y;
                        xFac *= scaleFactor[c].X;
                    }
                }
                data.ChannelData[c] = new XyDataDisplayChannelData();
                data.ChannelData[c].XyPoint = new XyPoint[dataCount];

                for (int p = 0; p < dataCount; p++)
                {
                    data.ChannelData[c].XyPoint[p] = new XyPoint();

                    double yValue = ((this.data[c, p, 1] * yFac - this.yMinimum) / (this.yMaximum - this.yMinimum)) * (this.yScaleMaximum - this.yScaleMinimum) + this.yScaleMinimum;
                    double xValue = ((this.data[c, p, 0] * xFac - this.xMinimum) / (this.xMaximum - this.xMinimum)) * (this.xScaleMaximum - this.xScaleMinimum) + this.xScaleMinimum;

                    data.ChannelData[c].XyPoint[p].Y = yValue;
                    data.ChannelData[c].XyPoint[p].X = xValue;
                }
            }

            return data;

        }

        /// <summary>
        /// The picture is written only after the dialog is confirmed. The format follows the
        /// extension as ExportPicture decides it.
        /// </summary>
        private void ExportPictureToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.exportPictureFileDialog.ShowDialog() == DialogResult.OK)
                ExportPicture(this.exportPictureFileDialog.FileName);
        }

        private void PrintToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            this.Print();
        }

        /// <summary>
        /// Forces landscape before the page setup dialog and shares its printer and page settings
        /// with the document, so the user's choices reach the print job. Nothing is printed when
        /// the dialog is cancelled.
        /// </summary>
        private void Print()
        {
            this.printDocument.DefaultPageSettings.Landscape = true;
            this.pageSetupDialog.PrinterSettings = this.printDocument.PrinterSettings;
            this.pageSetupDialog.PageSettings = this.printDocument.DefaultPageSettings;
            DialogResult result = this.pageSetupDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                this.printDocument.DocumentName = "MEphistoLab2";
                this.printDocument.Print();
            }
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The page is painted with print = true, so every element is black, sized to the
            // printable clip area.
            this.PaintAll(e.Graphics, e.Graphics.VisibleClipBounds, true);
        }

        private void CopyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The clipboard owns the bitmap from here on and may render it only when it is read,
            // so it is not disposed here.
            Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(this.BackColor))
            {
                RectangleF rect = new RectangleF(0, 0, bmp.Width, bmp.Height);

                g.FillRectangle(brush, rect);
                this.PaintAll(g, rect, false);

                // The bitmap matches the control's current client size, unlike the fixed-size
                // picture export.
                Clipboard.SetImage(bmp);
            }
        }

        private void AutoScaleToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // AutoScale itself raises OnZoom when it changes the view. OnAutoScale follows
            // afterwards.
            this.AutoScale();
            this.RaiseOnAutoScale(new EventArgs());
        }

        private void ShowBoxesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.ShowBoxes = !this.ShowBoxes;
            this.RaiseOnShowOptions(new EventArgs());
        }

        private void ShowGridToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.ShowGrid = !this.ShowGrid;
            this.RaiseOnShowOptions(new EventArgs());
        }

        private void ShowScaleToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            this.ShowScales = !this.ShowScales;
            // The title is switched together with the scales, because both live in the margin that
            // shrinks when scales are hidden.
            this.DrawTitle = this.ShowScales;
            this.RaiseOnShowOptions(new EventArgs());
        }

        private void DoubleGraphToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
           // Toggles between overlaid and stacked panels through the property, which also keeps
           // the menu check in step.
           this.AllChannelsInOneGraph = !this.AllChannelsInOneGraph;
           this.RaiseOnShowOptions(new EventArgs());
        }

        /// <summary>
        /// This is public, so other code can report a zoom it made through the view properties,
        /// which raise no event themselves.
        /// </summary>
        public void RaiseOnZoom(System.EventArgs e)
        {
            if (onZoomHandler != null)
                onZoomHandler(this, e);
        }

        protected void RaiseOnShowOptions(System.EventArgs e)
        {
            if (this.onShowOptionsHandler != null)
                this.onShowOptionsHandler(this, e);
        }

        protected void RaiseOnAutoScale(System.EventArgs e)
        {
            if (this.onAutoScaleHandler != null)
                this.onAutoScaleHandler(this, e);
        }

        /// <summary>
        /// Preset item n applies xyZoomRanges[n - 1]. Items without a preset stay hidden, so their
        /// index is not reached from the menu.
        /// </summary>
        private void ZoomPreset1ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(0);
        }

        private void ZoomPreset2ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(1);
        }

        private void ZoomPreset3ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(2);
        }

        private void ZoomPreset4ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(3);
        }

        private void ZoomPreset5ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(4);
        }

        private void ZoomPreset6ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(5);
        }

        /// <summary>
        /// One dialog instance is created with this control and reused. Later clicks only show it
        /// again.
        /// </summary>
        private void ManualZoomToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (this.xyZoomInput == null)
                this.xyZoomInput = new XyZoomInput(this);
            this.xyZoomInput.Show();
        }

        private void ZoomPreset7ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(6);
        }

        private void ZoomPreset8ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(7);
        }

        private void ZoomPreset9ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(8);
        }

        private void ZoomPreset10ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(9);
        }

        private void ZoomPreset11ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(10);
        }

        private void ZoomPreset12ToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.SetZoomPreset(11);
        }

  		/// <summary>
  		/// The manual zoom dialog is force-closed after the base dispose, whatever the value of
  		/// disposing.
  		/// </summary>
  		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
                    components.Dispose();
			}
			base.Dispose(disposing);

            if (xyZoomInput != null)
                xyZoomInput.ForceClose();
        }

        /// <summary>
        /// Builds the context menu in display order, takes item texts and dialog settings from the
        /// resources, and wires the click, paint and mouse handlers. The checked states of the
        /// toggle items match the default field values, the XML export dialog defaults to "xml",
        /// the picture dialog to "bmp", and the background starts black.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XyDataDisplay));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.autoScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomLineToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.zoomPreset1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomPreset12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.manualZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.PrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPictureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.showBoxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doubleGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportXMLFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.exportPictureFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoScaleToolStripMenuItem,
            this.zoomLineToolStripMenuItem,
            this.zoomPreset1ToolStripMenuItem,
            this.zoomPreset2ToolStripMenuItem,
            this.zoomPreset3ToolStripMenuItem,
            this.zoomPreset4ToolStripMenuItem,
            this.zoomPreset5ToolStripMenuItem,
            this.zoomPreset6ToolStripMenuItem,
            this.zoomPreset7ToolStripMenuItem,
            this.zoomPreset8ToolStripMenuItem,
            this.zoomPreset9ToolStripMenuItem,
            this.zoomPreset10ToolStripMenuItem,
            this.zoomPreset11ToolStripMenuItem,
            this.zoomPreset12ToolStripMenuItem,
            this.toolStripMenuItem8,
            this.manualZoomToolStripMenuItem,
            this.toolStripMenuItem5,
            this.copyToolStripMenuItem,
            this.toolStripMenuItem3,
            this.printToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.PrintToolStripMenuItem,
            this.exportPictureToolStripMenuItem,
            this.toolStripMenuItem4,
            this.showBoxesToolStripMenuItem,
            this.showGridToolStripMenuItem,
            this.showScaleToolStripMenuItem,
            this.doubleGraphToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // autoScaleToolStripMenuItem
            // 
            resources.ApplyResources(this.autoScaleToolStripMenuItem, "autoScaleToolStripMenuItem");
            this.autoScaleToolStripMenuItem.Name = "autoScaleToolStripMenuItem";
            this.autoScaleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.autoScaleToolStripMenuItem.Click += new System.EventHandler(this.AutoScaleToolStripMenuItem_Click);
            // 
            // zoomLineToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomLineToolStripMenuItem, "zoomLineToolStripMenuItem");
            this.zoomLineToolStripMenuItem.Name = "zoomLineToolStripMenuItem";
            // 
            // zoomPreset1ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset1ToolStripMenuItem, "zoomPreset1ToolStripMenuItem");
            this.zoomPreset1ToolStripMenuItem.Name = "zoomPreset1ToolStripMenuItem";
            this.zoomPreset1ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset1ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset1ToolStripMenuItemClick);
            // 
            // zoomPreset2ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset2ToolStripMenuItem, "zoomPreset2ToolStripMenuItem");
            this.zoomPreset2ToolStripMenuItem.Name = "zoomPreset2ToolStripMenuItem";
            this.zoomPreset2ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset2ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset2ToolStripMenuItemClick);
            // 
            // zoomPreset3ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset3ToolStripMenuItem, "zoomPreset3ToolStripMenuItem");
            this.zoomPreset3ToolStripMenuItem.Name = "zoomPreset3ToolStripMenuItem";
            this.zoomPreset3ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset3ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset3ToolStripMenuItemClick);
            // 
            // zoomPreset4ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset4ToolStripMenuItem, "zoomPreset4ToolStripMenuItem");
            this.zoomPreset4ToolStripMenuItem.Name = "zoomPreset4ToolStripMenuItem";
            this.zoomPreset4ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset4ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset4ToolStripMenuItemClick);
            // 
            // zoomPreset5ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset5ToolStripMenuItem, "zoomPreset5ToolStripMenuItem");
            this.zoomPreset5ToolStripMenuItem.Name = "zoomPreset5ToolStripMenuItem";
            this.zoomPreset5ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset5ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset5ToolStripMenuItemClick);
            // 
            // zoomPreset6ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset6ToolStripMenuItem, "zoomPreset6ToolStripMenuItem");
            this.zoomPreset6ToolStripMenuItem.Name = "zoomPreset6ToolStripMenuItem";
            this.zoomPreset6ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset6ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset6ToolStripMenuItemClick);
            // 
            // zoomPreset7ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset7ToolStripMenuItem, "zoomPreset7ToolStripMenuItem");
            this.zoomPreset7ToolStripMenuItem.Name = "zoomPreset7ToolStripMenuItem";
            this.zoomPreset7ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset7ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset7ToolStripMenuItemClick);
            // 
            // zoomPreset8ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset8ToolStripMenuItem, "zoomPreset8ToolStripMenuItem");
            this.zoomPreset8ToolStripMenuItem.Name = "zoomPreset8ToolStripMenuItem";
            this.zoomPreset8ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset8ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset8ToolStripMenuItemClick);
            // 
            // zoomPreset9ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset9ToolStripMenuItem, "zoomPreset9ToolStripMenuItem");
            this.zoomPreset9ToolStripMenuItem.Name = "zoomPreset9ToolStripMenuItem";
            this.zoomPreset9ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset9ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset9ToolStripMenuItemClick);
            // 
            // zoomPreset10ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset10ToolStripMenuItem, "zoomPreset10ToolStripMenuItem");
            this.zoomPreset10ToolStripMenuItem.Name = "zoomPreset10ToolStripMenuItem";
            this.zoomPreset10ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset10ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset10ToolStripMenuItemClick);
            // 
            // zoomPreset11ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset11ToolStripMenuItem, "zoomPreset11ToolStripMenuItem");
            this.zoomPreset11ToolStripMenuItem.Name = "zoomPreset11ToolStripMenuItem";
            this.zoomPreset11ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset11ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset11ToolStripMenuItemClick);
            // 
            // zoomPreset12ToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomPreset12ToolStripMenuItem, "zoomPreset12ToolStripMenuItem");
            this.zoomPreset12ToolStripMenuItem.Name = "zoomPreset12ToolStripMenuItem";
            this.zoomPreset12ToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.zoomPreset12ToolStripMenuItem.Click += new System.EventHandler(this.ZoomPreset12ToolStripMenuItemClick);
            // 
            // toolStripMenuItem8
            // 
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // manualZoomToolStripMenuItem
            // 
            resources.ApplyResources(this.manualZoomToolStripMenuItem, "manualZoomToolStripMenuItem");
            this.manualZoomToolStripMenuItem.Name = "manualZoomToolStripMenuItem";
            this.manualZoomToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.manualZoomToolStripMenuItem.Click += new System.EventHandler(this.ManualZoomToolStripMenuItemClick);
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // printToolStripMenuItem1
            // 
            resources.ApplyResources(this.printToolStripMenuItem1, "printToolStripMenuItem1");
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.printToolStripMenuItem1.Click += new System.EventHandler(this.PrintToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // PrintToolStripMenuItem
            // 
            resources.ApplyResources(this.PrintToolStripMenuItem, "PrintToolStripMenuItem");
            this.PrintToolStripMenuItem.Name = "PrintToolStripMenuItem";
            this.PrintToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.PrintToolStripMenuItem.Click += new System.EventHandler(this.PrintToolStripMenuItem_Click);
            // 
            // exportPictureToolStripMenuItem
            // 
            resources.ApplyResources(this.exportPictureToolStripMenuItem, "exportPictureToolStripMenuItem");
            this.exportPictureToolStripMenuItem.Name = "exportPictureToolStripMenuItem";
            this.exportPictureToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exportPictureToolStripMenuItem.Click += new System.EventHandler(this.ExportPictureToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // showBoxesToolStripMenuItem
            // 
            resources.ApplyResources(this.showBoxesToolStripMenuItem, "showBoxesToolStripMenuItem");
            this.showBoxesToolStripMenuItem.Checked = true;
            this.showBoxesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showBoxesToolStripMenuItem.Name = "showBoxesToolStripMenuItem";
            this.showBoxesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.showBoxesToolStripMenuItem.Click += new System.EventHandler(this.ShowBoxesToolStripMenuItem_Click);
            // 
            // showGridToolStripMenuItem
            // 
            resources.ApplyResources(this.showGridToolStripMenuItem, "showGridToolStripMenuItem");
            this.showGridToolStripMenuItem.Checked = true;
            this.showGridToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showGridToolStripMenuItem.Name = "showGridToolStripMenuItem";
            this.showGridToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.showGridToolStripMenuItem.Click += new System.EventHandler(this.ShowGridToolStripMenuItem_Click);
            // 
            // showScaleToolStripMenuItem
            // 
            resources.ApplyResources(this.showScaleToolStripMenuItem, "showScaleToolStripMenuItem");
            this.showScaleToolStripMenuItem.Checked = true;
            this.showScaleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showScaleToolStripMenuItem.Name = "showScaleToolStripMenuItem";
            this.showScaleToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.showScaleToolStripMenuItem.Click += new System.EventHandler(this.ShowScaleToolStripMenuItemClick);
            // 
            // doubleGraphToolStripMenuItem
            // 
            resources.ApplyResources(this.doubleGraphToolStripMenuItem, "doubleGraphToolStripMenuItem");
            this.doubleGraphToolStripMenuItem.Checked = true;
            this.doubleGraphToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.doubleGraphToolStripMenuItem.Name = "doubleGraphToolStripMenuItem";
            this.doubleGraphToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.doubleGraphToolStripMenuItem.Click += new System.EventHandler(this.DoubleGraphToolStripMenuItem_Click);
            // 
            // exportXMLFileDialog
            // 
            this.exportXMLFileDialog.DefaultExt = "xml";
            resources.ApplyResources(this.exportXMLFileDialog, "exportXMLFileDialog");
            // 
            // exportPictureFileDialog
            // 
            this.exportPictureFileDialog.DefaultExt = "bmp";
            resources.ApplyResources(this.exportPictureFileDialog, "exportPictureFileDialog");
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            // 
            // XyDataDisplay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "XyDataDisplay";
            this.MouseLeave += new System.EventHandler(this.DataDisplay_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DataDisplay_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataDisplay_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataDisplay_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataDisplay_MouseUp);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
