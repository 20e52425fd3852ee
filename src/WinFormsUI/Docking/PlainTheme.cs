/*
 * Supplies a theme for the docking library's DockPanel. The constructor registers factories on
 * Extender, and the panel calls them to build each pane caption, tab strip, auto-hide strip,
 * window, splitter and drag indicator. Caption and Strip draw with system colours and recompute
 * their layout on every paint or hit test instead of caching it. The indicator and outline classes
 * do nothing, and AutoHideStrip only measures itself and stays behind the panes. The factories
 * hold no state, so one class can fill several factory slots.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	/// <summary>
	/// The plain look of the framework's DockPanel: system colours, a pane caption with a close
	/// button, one row of tabs, and an auto-hide strip. The DockPanel shows no content until a
	/// theme is set, and the package ships none.
	/// </summary>
	public class PlainTheme : ThemeBase
	{
		public PlainTheme()
		{
			// Every slot gets its own instance, even where one factory class implements several of
			// the factory interfaces.
			Extender.DockPaneCaptionFactory = new CaptionFactory();
			Extender.DockPaneStripFactory = new StripFactory();
			Extender.AutoHideStripFactory = new AutoHideFactory();
			Extender.AutoHideWindowFactory = new AutoHideFactory();
			Extender.DockWindowFactory = new WindowFactory();
			Extender.DockPaneSplitterControlFactory = new WindowFactory();
			Extender.WindowSplitterControlFactory = new WindowFactory();
			Extender.DockIndicatorFactory = new IndicatorFactory();
			Extender.DockOutlineFactory = new IndicatorFactory();
			Extender.PaneIndicatorFactory = new IndicatorFactory();
			Extender.PanelIndicatorFactory = new IndicatorFactory();
		}

		#region Factories
		private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
		{
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
			{
				return new Caption(pane);
			}
		}

		private class StripFactory : DockPanelExtender.IDockPaneStripFactory
		{
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
			{
				return new Strip(pane);
			}
		}

		private class AutoHideFactory : DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory
		{
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
			{
				return new AutoHideStrip(panel);
			}

			public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel)
			{
				return new DockPanel.AutoHideWindowControl(panel);
			}
		}

		/// <summary>
		/// The package's own windows and splitters.
		/// </summary>
		private class WindowFactory : DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory
		{
			public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
			{
				return new Window(dockPanel, dockState);
			}

			public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane)
			{
				return new DockPane.SplitterControlBase(pane);
			}

			/// <summary>
			/// host is not used; every window splitter is a plain SplitterBase.
			/// </summary>
			public SplitterBase CreateSplitterControl(ISplitterHost host)
			{
				return new SplitterBase();
			}
		}

		/// <summary>
		/// What a drag of a window would show. End-user docking is off, so these stay plain.
		/// </summary>
		private class IndicatorFactory : DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
		{
			public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
			{
				return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
			}

			public DockOutlineBase CreateDockOutline()
			{
				return new Outline();
			}

			/// <summary>
			/// The theme argument is ignored; panes and panels get the same do-nothing Indicator.
			/// </summary>
			public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme)
			{
				return new Indicator();
			}

			public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme)
			{
				return new Indicator();
			}
		}

		private class Window : DockWindow
		{
			public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
			{
			}
		}

		private class Outline : DockOutlineBase
		{
			/// <summary>
			/// Empty overrides, so showing or closing the outline draws nothing.
			/// </summary>
			protected override void OnShow()
			{
			}

			protected override void OnClose()
			{
			}
		}

		private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
		{
			public GraphicsPath DisplayingGraphicsPath
			{
				// A new empty path on each read, so the indicator outlines no area.
				get { return new GraphicsPath(); }
			}

			public DockStyle Status { get; set; }

			public DockStyle HitTest(Point point)
			{
				// Every point reports DockStyle.None, whatever the indicator's Status.
				return DockStyle.None;
			}
		}
		#endregion

		#region Caption
		/// <summary>
		/// Title of a tool window pane; a click on the cross closes (or hides) its active window.
		/// </summary>
		private class Caption : DockPaneCaptionBase
		{
			public Caption(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			}

			private Rectangle CloseRectangle
			{
				// A square as tall as the caption at its right edge: for a 200 by 19 caption it is
				// (181, 0, 19, 19).
				get { return new Rectangle(Width - Height, 0, Height, Height); }
			}

			protected override int MeasureHeight()
			{
				// For example, a 13 px font gives a 19 px caption.
				return Font.Height + 6;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				bool active = DockPane.IsActivated;
				e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
				Color textColor = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
				// The text runs from x = 4 up to the close square; the width is clamped to 0 when
				// the caption is narrower than it is tall, and EndEllipsis shortens long titles.
				Rectangle textRectangle = new Rectangle(4, 0, Math.Max(0, Width - Height - 4), Height);
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, textRectangle, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
				TextRenderer.DrawText(e.Graphics, "x", Font, CloseRectangle, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				// Base runs first so its own mouse-up handling still happens; only a left release
				// inside the cross closes, wherever the press began.
				base.OnMouseUp(e);
				if (e.Button == MouseButtons.Left && CloseRectangle.Contains(e.Location))
					DockPane.CloseActiveContent();
			}

			protected override void OnRefreshChanges()
			{
				// Repainting is enough because OnPaint reads IsActivated and CaptionText afresh
				// each time.
				Invalidate();
			}
		}
		#endregion

		#region Strip
		/// <summary>
		/// One row of tabs; the active one is drawn raised. A click selects a tab (handled by the
		/// base class through HitTest).
		/// </summary>
		private class Strip : DockPaneStripBase
		{
			public Strip(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override int MeasureHeight()
			{
				// For example, a 13 px font gives a 21 px strip.
				return Font.Height + 8;
			}

			protected override void EnsureTabVisible(IDockContent content)
			{
				// Tabs never scroll, so making one visible is just a repaint; tabs past the right
				// edge stay clipped.
				Invalidate();
			}

			protected override int HitTest(Point point)
			{
				// Index of the first tab whose bounds contain the point, or -1 from FindIndex when
				// the point is on no tab.
				return Array.FindIndex(TabBounds(), bounds => bounds.Contains(point));
			}

			public override GraphicsPath GetOutline(int index)
			{
				GraphicsPath path = new GraphicsPath();
				// Tab bounds go from strip coordinates to screen and back into the pane's
				// coordinates, so the outline is relative to the DockPane.
				Rectangle bounds = RectangleToScreen(GetTabBounds(Tabs[index]));
				path.AddRectangle(DockPane.RectangleToClient(bounds));
				return path;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				int index = Tabs.IndexOf(tab);
				// A tab that is not in Tabs gives Rectangle.Empty; otherwise the whole row is
				// measured again to read one entry.
				return index < 0 ? Rectangle.Empty : TabBounds()[index];
			}

			/// <summary>
			/// The tabs side by side, each as wide as its text.
			/// </summary>
			private Rectangle[] TabBounds()
			{
				// The row starts at x = 2 and each tab is its text width plus 12. For example,
				// texts 40 and 25 px wide give (2, 2, 52, H-2) and (54, 2, 37, H-2), reaching from
				// 2 px down to the bottom edge.
				Rectangle[] tabBounds = new Rectangle[Tabs.Count];
				int x = 2;
				using (Graphics g = CreateGraphics())
				{
					for (int i = 0; i < tabBounds.Length; i++)
					{
						int width = TextRenderer.MeasureText(g, Tabs[i].Content.DockHandler.TabText, Font).Width + 12;
						tabBounds[i] = new Rectangle(x, 2, width, Height - 2);
						x += width;
					}
				}
				return tabBounds;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
				Rectangle[] tabBounds = TabBounds();
				for (int i = 0; i < tabBounds.Length; i++)
				{
					Tab tab = Tabs[i];
					Rectangle bounds = tabBounds[i];
					// The pane's ActiveContent is filled with the window colour; the other tabs
					// get ControlLight.
					bool active = tab.Content == DockPane.ActiveContent;
					e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.ControlLight, bounds);
					// Width and height are reduced by 1 because DrawRectangle covers one pixel
					// beyond the given size.
					e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
					TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, bounds, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
				}
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}
		#endregion

		#region AutoHideStrip
		/// <summary>
		/// The auto-hide strip draws nothing. It covers the whole DockPanel and relies on Region
		/// to let the panes through, which Mono ignores, so it is kept behind them.
		/// </summary>
		private class AutoHideStrip : AutoHideStripBase
		{
			public AutoHideStrip(DockPanel panel) : base(panel)
			{
			}

			protected override int MeasureHeight()
			{
				return Font.Height + 8;
			}

			protected override IDockContent HitTest(Point point)
			{
				// No point on the strip maps to any content, since the strip shows no tabs.
				return null;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				return Rectangle.Empty;
			}

			protected override void OnParentChanged(EventArgs e)
			{
				base.OnParentChanged(e);
				// Runs only while the strip is attached to a parent; SendToBack moves it to the
				// bottom of that parent's z-order.
				if (Parent != null)
					SendToBack();
			}
		}
		#endregion
	}
}
