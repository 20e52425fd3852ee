/*
 * Wraps a Windows Forms timer in a control that stays hidden, so it can be placed on a form like
 * other controls. The inner timer's ticks are relayed to subscribers of this control's own Tick
 * event. Enabling and interval settings pass straight through to the inner timer.
 */
namespace LORREVEX.Framework.Controls
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System;
    using System.Drawing;

    [ToolboxBitmap(typeof(Timer))]
    public class LORREVEXTimer : UserControl
    {
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "timer")]
        readonly Timer timer;

        bool createRemoteEvent;
        EventHandler ticks;

        public bool CreateRemoteEvent
        {
            get { return createRemoteEvent; }
            set { createRemoteEvent = value; }
        }
 
        public event EventHandler Tick
        {
            add { ticks += value; }
            remove { ticks -= value; }
        }

        public LORREVEXTimer()
        {
            timer = new Timer();
            timer.Tick += TickEvent;
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(40, 40);
            Visible = false;
        }
 
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            timer.Dispose();
        }

        void TickEvent(object sender, EventArgs e)
        {
            // Subscribers see this control, not the inner timer, as the sender; with no
            // subscribers the tick is dropped.
            if (ticks != null) { ticks(this, new EventArgs()); }
        }

        public bool TimerEnabled
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; }
        }

        public int TimerInterval
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

    }
}
