/*
 * Draws a dial gauge: an arc scale of ScaleAngle degrees centred on straight up, minor and main
 * tick marks, numeric labels, unit and title text, a pointer for the current value, and a border
 * box. Each paint first calls CalculateLimits to work out the centre and radii from the client
 * width and borders. AnalogPaint then draws in coordinates translated to that centre. Most
 * property setters store a field and call Invalidate. SetValue either jumps straight to a value or
 * starts the 25 ms timer, whose ticks call AdjustValue to move the shown value part of the way
 * toward the target each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LORREVEX.Framework.Visualization
{
    [ToolboxBitmap(typeof(Led), "AnalogDisplay.bmp")]
    public class AnalogDisplay : UserControl
    {
        string name;

        public AnalogDisplay()
        {
            InitializeComponent();
            // Painting is done in the Paint handler with double buffering. ResizeRedraw is needed
            // because the whole layout is recomputed from the client width, so any resize has to
            // repaint everything.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer created in InitializeComponent, so disposing it releases
            // the timer too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer starts out disabled; only SetValue with an acceleration other than 1 turns it
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 25;
            this.timer.Tick += new System.EventHandler(this.TimerTick);
            // 
            // AnalogDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "Analog";
            this.Size = new System.Drawing.Size(249, 239);
            this.Paint += new PaintEventHandler(AnalogPaint);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This hides Control.Name, so assignments made through this class, including the one in
        /// InitializeComponent, set only the name field.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The remaining gap is divided by this on each animation step; 1 means SetValue applies
        /// the value at once.
        /// </summary>
        private double acceleration = 1;

        private Color boxColor = Color.Black;
        private double boxWidth = 2;
        private double centerSize = 5;
        private double innerPointerSpace = 5;
        private int mainTicks = 10;
        private Color mainTicksColor = Color.Black;

        private double mainTicksInnerLength = 8;
        private double mainTicksOuterLength = 8;
        private double mainTicksWidth = 2;
        private int minorTicks = 50;
        private Color minorTicksColor = Color.Black;

        private double minorTicksInnerLength = 5;
        private double minorTicksOuterLength = 5;
        private double minorTicksWidth = 2;
        private double outerPointerSpace = 5;
        private Color pointerColor = Color.Red;
        private double pointerWidth = 5;
        /// <summary>
        /// Sweep of the scale arc in degrees, centred on straight up. At 180 or more, AnalogPaint
        /// switches to the arrow pointer with a centre hub.
        /// </summary>
        private double scaleAngle = 90;
        private double scaleBorderX = 20;
        private double scaleBorderY = 20;
        private Color scaleColor = Color.Black;
        private double scaleFactor = 1;
        private Font scaleFont = SystemFonts.DefaultFont;
        private Color scaleFontColor = Color.Black;
        /// <summary>
        /// Numeric format string passed to double.ToString for each scale label.
        /// </summary>
        private string scaleFormat = "0";
        private double scaleMaximum = 100, scaleMinimum;
        private double scaleStringDistance = 20;
        private int scaleTicks = 10;
        private double scaleWidth = 2;
        private SmoothingMode smoothingMode = SmoothingMode.HighQuality;

        private string title = string.Empty;
        private Font titleFont = SystemFonts.DefaultFont;
        private Color titleFontColor = Color.Black;

        /// <summary>
        /// value is what is drawn now; newValue is the target that AdjustValue moves it toward.
        /// </summary>
        private double value;
        private string unit = string.Empty;
        private Timer timer;
        private double newValue;

        /// <summary>
        /// Like most setters below, this stores the field and calls Invalidate so the change shows
        /// on the next paint.
        /// </summary>
        public Color ScaleColor
        {
            get { return scaleColor; }
            set
            {
                scaleColor = value;
                Invalidate();
            }
        }

        public double ScaleWidth
        {
            get { return scaleWidth; }
            set
            {
                scaleWidth = value;
                Invalidate();
            }
        }

        public Color BoxColor
        {
            get { return boxColor; }
            set
            {
                boxColor = value;
                Invalidate();
            }
        }

        public double BoxWidth
        {
            get { return boxWidth; }
            set
            {
                boxWidth = value;
                Invalidate();
            }
        }

        public Color MainTicksColor
        {
            get { return mainTicksColor; }
            set
            {
                mainTicksColor = value;
                Invalidate();
            }
        }

        public double MainTicksWidth
        {
            get { return mainTicksWidth; }
            set
            {
                mainTicksWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// This counts intervals, not marks: the paint loop draws MainTicks + 1 marks, with one at
        /// each end of the arc.
        /// </summary>
        public int MainTicks
        {
            get { return mainTicks; }
            set
            {
                mainTicks = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Number of label intervals. Labels are drawn at ScaleTicks + 1 evenly spaced values from
        /// ScaleMinimum to ScaleMaximum.
        /// </summary>
        public int ScaleTicks
        {
            get { return scaleTicks; }
            set
            {
                scaleTicks = value;
                Invalidate();
            }
        }

        public double MainTicksInnerLength
        {
            get { return mainTicksInnerLength; }
            set
            {
                mainTicksInnerLength = value;
                Invalidate();
            }
        }

        public double MainTicksOuterLength
        {
            get { return mainTicksOuterLength; }
            set
            {
                mainTicksOuterLength = value;
                Invalidate();
            }
        }

        public double ScaleAngle
        {
            get { return scaleAngle; }
            set
            {
                scaleAngle = value;
                Invalidate();
            }
        }

        public Color MinorTicksColor
        {
            get { return minorTicksColor; }
            set
            {
                minorTicksColor = value;
                Invalidate();
            }
        }

        public double MinorTicksWidth
        {
            get { return minorTicksWidth; }
            set
            {
                minorTicksWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Like MainTicks, this is an interval count, so the default 50 gives 51 marks.
        /// </summary>
        public int MinorTicks
        {
            get { return minorTicks; }
            set
            {
                minorTicks = value;
                Invalidate();
            }
        }

        public double MinorTicksInnerLength
        {
            get { return minorTicksInnerLength; }
            set
            {
                minorTicksInnerLength = value;
                Invalidate();
            }
        }

        public double MinorTicksOuterLength
        {
            get { return minorTicksOuterLength; }
            set
            {
                minorTicksOuterLength = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Space kept clear at the left and right; the scale's width is the client width less twice
        /// this.
        /// </summary>
        public double ScaleBorderX
        {
            get { return scaleBorderX; }
            set
            {
                scaleBorderX = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Moves the dial centre down by ScaleBorderY - ScaleBorderX from the middle of a square as
        /// wide as the client area.
        /// </summary>
        public double ScaleBorderY
        {
            get { return scaleBorderY; }
            set
            {
                scaleBorderY = value;
                Invalidate();
            }
        }

        public SmoothingMode SmoothingMode
        {
            get { return smoothingMode; }
            set
            {
                smoothingMode = value;
                Invalidate();
            }
        }

        public double CenterSize
        {
            get { return centerSize; }
            set
            {
                centerSize = value;
                Invalidate();
            }
        }

        public Color ScaleFontColor
        {
            get { return scaleFontColor; }
            set
            {
                scaleFontColor = value;
                Invalidate();
            }
        }

        public Font ScaleFont
        {
            get { return scaleFont; }
            set
            {
                scaleFont = value;
                Invalidate();
            }
        }

        public double ScaleStringDistance
        {
            get { return scaleStringDistance; }
            set
            {
                scaleStringDistance = value;
                Invalidate();
            }
        }

        public double ScaleMinimum
        {
            get { return scaleMinimum; }
            set
            {
                // Repaints only when the value actually changes; unlike ScaleMaximum, the shown
                // value is kept.
                if (scaleMinimum != value)
                {
                    scaleMinimum = value;
                    Invalidate();
                }
            }
        }

        public double ScaleMaximum
        {
            get { return scaleMaximum; }
            set
            {
                // A new maximum resets both the value and the target to 0 through SetValue(0, 1),
                // which also repaints.
                if (scaleMaximum != value)
                {
                    scaleMaximum = value;
                    SetValue(0, 1);
                }
            }
        }

        public double ScaleFactor
        {
            get { return scaleFactor; }
            set { scaleFactor = value; }
        }

        public string ScaleFormat
        {
            get { return scaleFormat; }
            set
            {
                scaleFormat = value;
                Invalidate();
            }
        }

        public double Value
        {
            get { return value; }
            set
            {
                // Sets only the shown value, not the target, so an animation that is still running
                // pulls it back toward the target on the next tick.
                this.value = value;
                Invalidate();
            }
        }

        public double InnerPointerSpace
        {
            get { return innerPointerSpace; }
            set
            {
                innerPointerSpace = value;
                Invalidate();
            }
        }

        public double OuterPointerSpace
        {
            get { return outerPointerSpace; }
            set
            {
                outerPointerSpace = value;
                Invalidate();
            }
        }

        public Color PointerColor
        {
            get { return pointerColor; }
            set
            {
                pointerColor = value;
                Invalidate();
            }
        }

        public double PointerWidth
        {
            get { return pointerWidth; }
            set
            {
                pointerWidth = value;
                Invalidate();
            }
        }

        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value;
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

        public Font TitleFont
        {
            get { return titleFont; }
            set
            {
                titleFont = value;
                Invalidate();
            }
        }

        public Color TitleFontColor
        {
            get { return titleFontColor; }
            set
            {
                titleFontColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// With acceleration 1, the value and the target change together and the dial repaints
        /// once. Any other acceleration stores the target, enables the timer and takes the first
        /// step right away instead of waiting 25 ms.
        /// </summary>
        public void SetValue(double displayValue, double displayAcceleration)
        {
            acceleration = displayAcceleration;
            if (displayAcceleration == 1)
            {
                value = displayValue;
                newValue = displayValue;
                Invalidate();
            }
            else
            {
                newValue = displayValue;
                timer.Enabled = true;
                AdjustValue();
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            AdjustValue();
        }

        /// <summary>
        /// Example with acceleration 4, moving from 0 to 100: 25, 43.75, 57.8 and so on. Once the
        /// gap is at most 1/1000 of the scale span (0.1 for a scale of 0 to 100), the value snaps
        /// to the target and the timer stops, a target of zero included.
        /// </summary>
        private void AdjustValue()
        {
            // Already at the target: nothing moves, no repaint is requested, and the timer is left
            // as it is.
            if (value == newValue)
                return;
            if (Math.Abs(value - newValue) > Math.Abs(scaleMaximum - scaleMinimum) / 1000)
                value += (newValue - value) / acceleration;
            else
            {
                value = newValue;
                timer.Enabled = false;
            }
            Invalidate();
        }

        private void AnalogPaint(object sender, PaintEventArgs e)
        {
            double centerX, centerY, outerRadius, innerRadius, offset;
            CalculateLimits(out centerX, out centerY, out outerRadius, out innerRadius, out offset);
            Graphics graphics = e.Graphics;
            Pen scalePen = new Pen(scaleColor, (float)scaleWidth);
            Pen boxPen = new Pen(boxColor, (float)boxWidth);
            Pen mainTicksPen = new Pen(mainTicksColor, (float)mainTicksWidth);
            Pen minorTicksPen = new Pen(minorTicksColor, (float)minorTicksWidth);
            GraphicsState state = graphics.Save();
            graphics.SmoothingMode = smoothingMode;
            graphics.TranslateTransform((float)centerX, (float)(centerY + offset));
            // GDI+ arc angles run clockwise from the positive x axis, so 270 is straight up. The
            // arc spans 270 - ScaleAngle/2 to 270 + ScaleAngle/2, which is 225 to 315 for 90
            // degrees.
            if (outerRadius > 0)
                graphics.DrawArc(scalePen, (float)(-outerRadius), (float)(-outerRadius), (float)(2 * outerRadius), (float)(2 * outerRadius), (float)(270 - scaleAngle / 2), (float)scaleAngle);
            // Restoring the saved state discards the rotations the loop accumulates, so the next set
            // of ticks starts from the same origin.
            GraphicsState newState = graphics.Save();
            graphics.SmoothingMode = smoothingMode;
            // Each mark is drawn along the negative x axis, at 180 degrees. Rotating first by 90 -
            // ScaleAngle/2 moves it to the arc's start at 270 - ScaleAngle/2. Each step then turns
            // by ScaleAngle / MinorTicks, which is 1.8 degrees for 90 and 50.
            graphics.RotateTransform((float)(90 - scaleAngle / 2));
            for (int i = 0; i <= minorTicks; i++)
            {
                // The mark runs from MinorTicksOuterLength outside the arc to
                // MinorTicksInnerLength inside it.
                graphics.DrawLine(minorTicksPen, (float)(-outerRadius - minorTicksOuterLength), 0, (float)(-outerRadius + minorTicksInnerLength), 0);
                graphics.RotateTransform((float)(scaleAngle / minorTicks));
            }
            graphics.Restore(newState);
            newState = graphics.Save();
            graphics.SmoothingMode = smoothingMode;
            graphics.RotateTransform((float)(90 - scaleAngle / 2));
            for (int i = 0; i <= mainTicks; i++)
            {
                graphics.DrawLine(mainTicksPen, (float)(-outerRadius - mainTicksOuterLength), 0, (float)(-outerRadius + mainTicksInnerLength), 0);
                graphics.RotateTransform((float)(scaleAngle / mainTicks));
            }
            graphics.Restore(newState);
            Brush scaleFontBrush = new SolidBrush(scaleFontColor);
            StringFormat scaleStringFormat = new StringFormat();
            scaleStringFormat.Alignment = scaleStringFormat.LineAlignment = StringAlignment.Center;
            for (int i = 0; i <= scaleTicks; i++)
            {
                // Example: minimum 0, maximum 100 and 10 ticks give labels 0, 10, ..., 100, each
                // formatted with ScaleFormat.
                double scaleValue = scaleMinimum + (scaleMaximum - scaleMinimum) / scaleTicks * i;
                string str = scaleValue.ToString(scaleFormat);
                newState = graphics.Save();
                graphics.SmoothingMode = smoothingMode;
                // Rotate to the label's angle, step out past the arc by ScaleStringDistance, then
                // undo the rotation. The text stays upright while its centre sits on the rotated
                // point.
                graphics.RotateTransform((float)(i * scaleAngle / scaleTicks + (90 - scaleAngle / 2)));
                graphics.TranslateTransform((float)(-(outerRadius + scaleStringDistance)), 0);
                graphics.RotateTransform(-(float)(i * scaleAngle / scaleTicks + (90 - scaleAngle / 2)));
                graphics.DrawString(str, scaleFont, scaleFontBrush, 0, 0, scaleStringFormat);
                graphics.Restore(newState);
            }
            Brush pointerBrush = new SolidBrush(pointerColor);
            double fontOffset;
            // Below 180 degrees, fontOffset is the gap between the outer and inner arcs, and
            // fontOffset - outerRadius equals -innerRadius. The pointer's base therefore sits
            // InnerPointerSpace outside the inner arc. From 180 up, fontOffset is outerRadius, and
            // the base sits InnerPointerSpace from the centre.
            if (scaleAngle < 180)
                fontOffset = outerRadius - innerRadius;
            else
                fontOffset = outerRadius;
            // Near alignment hangs the text below the given y. The title starts a third of
            // fontOffset below the top of the arc and the unit half of it, so the title sits above
            // the unit.
            scaleStringFormat.LineAlignment = StringAlignment.Near;
            graphics.DrawString(unit, scaleFont, scaleFontBrush, 0, (float)(-outerRadius + fontOffset / 2), scaleStringFormat);
            Brush titleFontBrush = new SolidBrush(titleFontColor);
            graphics.DrawString(title, titleFont, titleFontBrush, 0, (float)(-outerRadius + fontOffset / 3), scaleStringFormat);
            newState = graphics.Save();
            graphics.SmoothingMode = smoothingMode;
            if (scaleAngle >= 180)
            {
                // Example: with a scale of 0 to 100, ScaleAngle 90 and value 50, the angle is 50 *
                // 90 / 100 + 45 = 90 degrees, which turns the tip from the left to straight up.
                // Values outside the scale are not clamped and turn the pointer past the ends of
                // the arc.
                graphics.RotateTransform((float)((value - scaleMinimum) * scaleAngle / (scaleMaximum - scaleMinimum) + (90 - scaleAngle / 2)));
                // The tip sits OuterPointerSpace inside the outer arc, with two side points
                // PointerWidth to either side. A fourth point lies PointerWidth toward the tip
                // from the sides, notching the arrow's back.
                graphics.FillPolygon(pointerBrush, new PointF[] { new PointF(-(float)(outerRadius - outerPointerSpace), 0),
                                    new PointF((float)(fontOffset - outerRadius - innerPointerSpace), (float)pointerWidth), 
                                    new PointF((float)(fontOffset - outerRadius - innerPointerSpace - pointerWidth),0),
                                    new PointF((float)(fontOffset - outerRadius - innerPointerSpace), -(float)pointerWidth)});
                // Restored first, so the hub circle is drawn unrotated and on top of the
                // pointer.
                graphics.Restore(newState);
                graphics.DrawEllipse(scalePen, (float)(-centerSize), (float)(-centerSize), (float)(2 * centerSize), (float)(2 * centerSize));
            }
            else
            {
                graphics.RotateTransform((float)((value - scaleMinimum) * scaleAngle / (scaleMaximum - scaleMinimum) + (90 - scaleAngle / 2)));
                // A triangle: its tip sits OuterPointerSpace inside the outer arc, and its base, 2
                // * PointerWidth wide, sits InnerPointerSpace outside the inner arc.
                graphics.FillPolygon(pointerBrush, new PointF[] { new PointF(-(float)(outerRadius - outerPointerSpace), 0),
                                    new PointF((float)(fontOffset - outerRadius - innerPointerSpace), (float)pointerWidth), 
                                    new PointF((float)(fontOffset - outerRadius - innerPointerSpace), -(float)pointerWidth)});
                graphics.Restore(newState);
                // The inner arc uses the same start angle and sweep as the scale arc.
                graphics.DrawArc(scalePen, (float)(-innerRadius), (float)(-innerRadius), (float)(2 * innerRadius), (float)(2 * innerRadius), (float)(270 - scaleAngle / 2), (float)scaleAngle);
            }
            // The box is drawn in untransformed client coordinates and inset by half the pen
            // width, so the whole stroke stays inside the client area.
            graphics.Restore(state);
            graphics.DrawRectangle(boxPen, (float)(boxWidth / 2), (float)(boxWidth / 2),
                    (float)(ClientRectangle.Width - boxWidth), (float)(ClientRectangle.Height - boxWidth));
            scalePen.Dispose();
            boxPen.Dispose();
            mainTicksPen.Dispose();
            minorTicksPen.Dispose();
            scaleFontBrush.Dispose();
            pointerBrush.Dispose();
            titleFontBrush.Dispose();
            scaleStringFormat.Dispose();
        }

        /// <summary>
        /// scaleAngle / 360 * PI is half the sweep in radians. Below 180 degrees, the radius is
        /// stretched by 1 / sin(half) so the arc's chord spans exactly the available width, and
        /// offset moves the centre down so the arc's top stays at the same height. From 180 up, the
        /// radius is simply width / 2.
        /// </summary>
        private void CalculateLimits(out double centerX, out double centerY, out double outerRadius, out double innerRadius, out double offset)
        {
            int virtualWidth = ClientRectangle.Width;
            double width = virtualWidth - 2 * scaleBorderX;
            double angularOffset = -Math.Cos(scaleAngle / 360 * Math.PI);
            double radiusOffset = 1;
            if (angularOffset < 0)
            {
                // Example: client width 240, both borders 20, ScaleAngle 90. This gives width 200,
                // outerRadius 141.42, offset 41.42 and innerRadius (141.42 - 100) / 0.7071 =
                // 58.58. The arc's top is at y 20 and its ends are at x 20 and 220.
                radiusOffset = 1 / Math.Sin(scaleAngle / 360 * Math.PI);
                angularOffset = 0;
            }
            double totalOffset = width / 2 * (1 + angularOffset);
            centerX = (double)virtualWidth / 2;
            // Only the width is used, so the control's height has no effect on the layout.
            centerY = (double)virtualWidth / 2 + scaleBorderY - scaleBorderX;
            // Max(0, ...) keeps the radii from going negative, for example when the borders are
            // wider than the client area.
            outerRadius = Math.Max(0, width / 2 * radiusOffset);
            innerRadius = Math.Max(0, (outerRadius - totalOffset) / Math.Cos(scaleAngle / 360 * Math.PI));
            offset = width / 2 * (radiusOffset - 1);
        }
    }
}
