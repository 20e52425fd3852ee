/*
 * Shows trace messages as rows in an owner-drawn, multi-column list, with a context menu to clear
 * and copy rows. AddLogLine turns a message's parts into cells and queues the row.
 * HandlePendingItems adds queued rows in one batch at most once per 333 ms, and when a line comes
 * too soon it starts the timer to flush later. After each batch the oldest rows beyond MaxLogLines
 * are removed. Cell colors come from the message stored on each row, and a double-click raises
 * TraceViewDoubleClick with that message.
 */
namespace LORREVEX.Framework.Controls
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using System;
    using System.Drawing;

    public class TraceViewDoubleClickEventArgs : EventArgs
    {
        public TraceViewMessage TraceLine { get; private set; }

        public TraceViewDoubleClickEventArgs(TraceViewMessage traceLine)
        {
            TraceLine = traceLine;
        }
    }
 
    public class TraceView : UserControl
    {
        /// <summary>
        /// Minimum gap between two batches of added rows, and also the timer interval used to flush
        /// rows that arrive sooner.
        /// </summary>
        private const int TimerInterval = 333; // 333 ms

        /// <summary>
        /// Longer cell text is cut when drawn and ends in " ..."; the stored text stays whole, so
        /// copies keep it.
        /// </summary>
        private const int MaxLogLineLength = 255;

        private int maxLogLines;
        private List<int> columnWidth;

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip logTextBoxContextMenuStrip;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem copyAllToolStripMenuItem;
        private ToolStripMenuItem copySelectedToolStripMenuItem;
        private LORREVEXListView listView;
        private ColumnHeader timeHeader;
        private ColumnHeader directionHeader;
        private ColumnHeader dataHeader;
        private ColumnHeader commentHeader;
        private Timer timer;
        /// <summary>
        /// Set while the ColumnWidth setter applies widths, so the width change events it causes do
        /// not rebuild the list being read.
        /// </summary>
        private bool setColumnWidth;
        private readonly List<ListViewItem> pendingItems;
        /// <summary>
        /// TickCount of the last non-empty batch.
        /// </summary>
        private int lastUpdate;

        public delegate void TraceViewDoubleClickEventHandler(object sender, TraceViewDoubleClickEventArgs e);

        public event TraceViewDoubleClickEventHandler TraceViewDoubleClick;

        public TraceView()
        {
            // Runs before InitializeComponent, while listView is still null, which
            // AdjustMaxLogLines checks for.
            MaxLogLines = 2000;
            columnWidth = new List<int>();
            pendingItems = new List<ListViewItem>();
            InitializeComponent();
            // Replaces the 200 ms set in InitializeComponent, so timer-driven flushes line up with
            // the throttle check.
            timer.Interval = TimerInterval;
            // A start one interval back lets the first line show at once, also while TickCount
            // is negative after 25 days of uptime.
            lastUpdate = Environment.TickCount - TimerInterval;
        }

        public Color TraceBackColor
        {
            get { return listView.BackColor; }
            set { if (listView.BackColor != value) listView.BackColor = value; }
        }

        public List<int> ColumnWidth
        {
            get { return columnWidth; }
            set 
            { 
                // Each Width assignment below raises ColumnWidthChanged; without this flag
                // AdjustColumnWidth would clear and refill the list being assigned and read here.
                // Only the first min(list count, column count) widths are applied, and a width the
                // list view rejects is skipped.
                setColumnWidth = true;
                columnWidth = value;
                int i = 0;
                while (i < columnWidth.Count && i < listView.Columns.Count)
                {
                    try { listView.Columns[i].Width = columnWidth[i]; }
                    catch { }
                    i++;
                }
                setColumnWidth = false;
            }
        }

        /// <summary>
        /// Lowering the limit removes the oldest rows at once.
        /// </summary>
        public int MaxLogLines
        {
            get { return maxLogLines; }
            set { maxLogLines = value; AdjustMaxLogLines(); }
        }

        /// <summary>
        /// Each message part fills one column and the last column takes the rest. With 4 columns
        /// and parts p0..p5, p0 to p2 fill three columns; p3 and p4 are trimmed, dropped if blank
        /// and joined with spaces, then p5 is added untrimmed, giving "p3 p4 p5". With exactly 4
        /// parts p3 goes in as is; with fewer parts than columns a trailing empty cell is added.
        /// </summary>
        public void AddLogLine(TraceViewMessage message)
        {
            // Lines arriving after the list is disposed are dropped.
            if (listView.IsDisposed) return;

            ListViewItem item = new ListViewItem
            {
                Tag = message
            };

            // Every cell gets the message as its Tag because ListViewDrawSubItem casts that Tag to
            // read the text color.
            ListViewItem.ListViewSubItem subItem = item.SubItems[0];
            subItem.Tag = message;
            
            if (message.Message.Count > 0) subItem.Text = message.Message[0];
            
            int i = 1;
            for (; i < message.Message.Count && i < listView.Columns.Count - 1; i++)
            {
                string s = message.Message[i];
                item.SubItems.Add(s).Tag = message;
            }
            if (i + 1 == message.Message.Count)
            {
                string s = message.Message[i];
                item.SubItems.Add(s).Tag = message;
            }
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (; i < message.Message.Count - 1; i++)
                {
                    string t = message.Message[i].Trim();
                    if (t != string.Empty) { sb.Append(t); sb.Append(" "); }
                }
                for (; i < message.Message.Count; i++)
                {
                    sb.Append(message.Message[i]);
                }
                item.SubItems.Add(sb.ToString()).Tag = message;
            }

            // The line shows at once if the last batch is old enough; otherwise the timer adds it
            // later with any lines that follow.
            pendingItems.Add(item);
            HandlePendingItems();
        }

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed here.
        /// </summary>
        private void InvokeTraceViewDoubleClick(object sender, TraceViewDoubleClickEventArgs e)
        {
            try
            {
                var handler = TraceViewDoubleClick;
                if (handler != null) { handler(sender, e); }
            }
            catch { }
        }

        /// <summary>
        /// Removes rows from the top, the oldest first, until at most maxLogLines remain, with
        /// painting held off between BeginUpdate and EndUpdate.
        /// </summary>
        private void AdjustMaxLogLines()
        {
            if (listView != null)
            {
                listView.BeginUpdate();
                while (listView.Items.Count > maxLogLines)
                {
                    listView.Items.RemoveAt(0);
                }
                listView.EndUpdate();
            }
        }

        private void ClearToolStripMenuItemClick(object sender, EventArgs e)
        {
            try { listView.Items.Clear(); } catch { }
        }

        /// <summary>
        /// Writes one line per row with the cells' full text joined by single spaces. With no rows
        /// the text is empty, Clipboard.SetText rejects it, and the catch leaves the clipboard
        /// unchanged.
        /// </summary>
        private void CopyAllToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (ListViewItem item in listView.Items)
                {
                    int i = 0;
                    for (; i < item.SubItems.Count - 1; i++)
                    {
                        ListViewItem.ListViewSubItem subItem = item.SubItems[i];
                        sb.Append(subItem.Text); sb.Append(" ");
                    }

                    for (; i < item.SubItems.Count; i++)
                    {
                        ListViewItem.ListViewSubItem subItem = item.SubItems[i];
                        sb.Append(subItem.Text);
                    }
                    sb.AppendLine();
                }
                Clipboard.SetText(sb.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Same format as Copy all, limited to the selected rows.
        /// </summary>
        private void CopySelectedToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (ListViewItem item in listView.SelectedItems)
                {
                    int i = 0;
                    for (; i < item.SubItems.Count - 1; i++)
                    {
                        ListViewItem.ListViewSubItem subItem = item.SubItems[i];
                        sb.Append(subItem.Text); sb.Append(" ");
                    }

                    for (; i < item.SubItems.Count; i++)
                    {
                        ListViewItem.ListViewSubItem subItem = item.SubItems[i];
                        sb.Append(subItem.Text);
                    }
                    sb.AppendLine();
                }
                Clipboard.SetText(sb.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Rows still queued in pendingItems are kept and appear with the next batch.
        /// </summary>
        public void Clear()
        {
            if (!listView.IsDisposed) listView.Items.Clear();
        }
 
        private void LogListBoxDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is reported, with the message AddLogLine stored in
                // its Tag.
                ListView.SelectedListViewItemCollection itemCollection = ((ListView)sender).SelectedItems;
                if (itemCollection.Count > 0)
                {
                    if (itemCollection[0].Tag != null)
                    {
                        TraceViewMessage obj = (TraceViewMessage)itemCollection[0].Tag;
                        InvokeTraceViewDoubleClick(this, new TraceViewDoubleClickEventArgs(obj));
                    }
                }
            }
            catch { }
        }

        public void ResetSelection()
        {
            foreach (ListViewItem item in listView.Items) item.Selected = false;
        }

        /// <summary>
        /// Retries the flush that HandlePendingItems put off because the last batch was too recent.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            try { HandlePendingItems(); }
            catch  { }
        }

        private void HandlePendingItems()
        {
            // Example: last batch at 1000 ms and a line at 1200 ms gives 200 < 333, so the timer
            // starts; its tick near 1533 ms gives 533 >= 333 and the queued rows go in as one
            // batch.
            if ((Environment.TickCount - lastUpdate) >= TimerInterval)
            {
                // The timer is stopped so it does not tick again; it is restarted only when a
                // later line comes too soon.
                if (timer.Enabled) timer.Stop();
                if (pendingItems.Count > 0)
                {
                    ListViewItem[] items = pendingItems.ToArray();
                    listView.Items.AddRange(items);
                    listView.Items[listView.Items.Count - 1].EnsureVisible();
                    pendingItems.Clear();
                    AdjustMaxLogLines();
                    // Updated only after a non-empty batch, so an empty flush does not hold off
                    // the next line.
                    lastUpdate = Environment.TickCount;
                }
            }
            else
            {
                if (!timer.Enabled) timer.Start();
            }
        } 

        private void ListViewDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;
                ListViewItem.ListViewSubItem subItem = e.SubItem;
                ListViewItemStates itemState = e.ItemState;
                string text = subItem.Text;
                // Selected cells use the system highlight colors; others use TraceBackColor for
                // the background and the message's Color for the text.
                using (Brush back = new SolidBrush((itemState & ListViewItemStates.Selected) == ListViewItemStates.Selected ? SystemColors.Highlight : TraceBackColor))
                    g.FillRectangle(back, bounds);
                if (text != string.Empty)
                {
                    if (text.Length > MaxLogLineLength)
                    {
                        text = text.Substring(0, MaxLogLineLength) + " ...";
                    }
                    Rectangle rect = bounds;
                    // Centers one line of text vertically, starting 4 pixels in from the cell's
                    // left edge.
                    float y = (rect.Height - listView.Font.Height) / 2f;
                    RectangleF rectF = new RectangleF(rect.X + 4, rect.Y + y, rect.Width - 4, rect.Height - y);
                    using (Brush brush = new SolidBrush((itemState & ListViewItemStates.Selected) == ListViewItemStates.Selected ? SystemColors.HighlightText : ((TraceViewMessage)subItem.Tag).Color))
                        g.DrawString(text, listView.Font, brush, rectF);
                }
            }
            catch { }
        }

        private void ListViewDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
                e.DrawBackground();
                Rectangle r = e.Bounds;
                float y = (r.Height - listView.Font.Height) / 2f;
                RectangleF rF = new RectangleF(r.X + 4, r.Y + y, r.Width - 4, r.Height - y);
                e.Graphics.DrawString(e.Header.Text, listView.Font, Brushes.Black, rF);
            }
            catch { }
        }

        public void SetColumns(string[] titles)
        {
            SetColumns(titles, new int[0]);
        }

        public void SetColumns(string[] titles,  int[] width)
        {
            listView.Columns.Clear();
            for (int i = 0; i < titles.Length; i++)
            {
                listView.Columns.Add(titles[i], i < width.Length ? width[i] : 100);
            }
        }

        /// <summary>
        /// Records the current widths into ColumnWidth after a column is resized, unless the
        /// ColumnWidth setter is applying them.
        /// </summary>
        private void AdjustColumnWidth()
        {
            if (!setColumnWidth)
            {
                columnWidth.Clear();
                for (int i = 0; i < listView.Columns.Count; i++)
                {
                    columnWidth.Add(listView.Columns[i].Width);
                }
            }
        }

        private void ListViewColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            try { AdjustColumnWidth(); }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the timer and the context menu, so both are disposed here;
                // listView is disposed by the base class as a child control.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four default columns, the context menu and the timer; because the list is
        /// owner drawn, cells and headers are painted by the Draw handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.logTextBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.listView = new LORREVEXListView();
            this.timeHeader = new System.Windows.Forms.ColumnHeader();
            this.directionHeader = new System.Windows.Forms.ColumnHeader();
            this.dataHeader = new System.Windows.Forms.ColumnHeader();
            this.commentHeader = new System.Windows.Forms.ColumnHeader();
            this.logTextBoxContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            this.logTextBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem,
            this.toolStripMenuItem5,
            this.copyAllToolStripMenuItem,
            this.copySelectedToolStripMenuItem});
            this.logTextBoxContextMenuStrip.Name = "logTextBoxContextMenuStrip";
            this.logTextBoxContextMenuStrip.Size = new System.Drawing.Size(149, 76);
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.ClearToolStripMenuItemClick);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(145, 6);
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.copyAllToolStripMenuItem.Text = "Copy all";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.CopyAllToolStripMenuItemClick);
            this.copySelectedToolStripMenuItem.Name = "copySelectedToolStripMenuItem";
            this.copySelectedToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.copySelectedToolStripMenuItem.Text = "Copy selected";
            this.copySelectedToolStripMenuItem.Click += new System.EventHandler(this.CopySelectedToolStripMenuItemClick);
            this.timer.Interval = 200;
            this.timer.Tick += new System.EventHandler(this.TimerTick);
            this.listView.AllowedTestMode = global::LORREVEX.Framework.Options.TestMode.None;
            this.listView.AllowedUserLevel = global::LORREVEX.Framework.Options.UserLevel.Operator;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeHeader,
            this.directionHeader,
            this.dataHeader,
            this.commentHeader});
            this.listView.ContextMenuStrip = this.logTextBoxContextMenuStrip;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new System.Drawing.Point(4, 4);
            this.listView.Name = "listView";
            this.listView.OwnerDraw = true;
            this.listView.Size = new System.Drawing.Size(392, 324);
            this.listView.TabIndex = 1;
            this.listView.TestMode = global::LORREVEX.Framework.Options.TestMode.None;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.UserLevel = global::LORREVEX.Framework.Options.UserLevel.Operator;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListViewDrawColumnHeader);
            this.listView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.ListViewColumnWidthChanged);
            this.listView.DoubleClick += new System.EventHandler(this.LogListBoxDoubleClick);
            this.listView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.ListViewDrawSubItem);
            this.timeHeader.Text = "Time";
            this.timeHeader.Width = 100;
            this.directionHeader.Text = "Type";
            this.directionHeader.Width = 100;
            this.dataHeader.Text = "Data";
            this.dataHeader.Width = 100;
            this.commentHeader.Text = "Comment";
            this.commentHeader.Width = 100;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "TraceView";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(400, 332);
            this.logTextBoxContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
