/*
 * Keeps the visible subset of a NestedPaneCollection and lays out their rectangles. Refresh starts
 * from every pane, resetting each displaying status to its stored layout, then drops panes in
 * another dock state or hidden ones, relinking those that depended on them. CalculateBounds then
 * splits areas in list order, and the results are copied onto the panes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	/// <summary>
	/// Represents a collection of visible <see cref="DockPane"/> in a <see cref="Docking.NestedPaneCollection"/>.
	/// </summary>
	public sealed class VisibleNestedPaneCollection : ReadOnlyCollection<DockPane>
	{
		private NestedPaneCollection m_nestedPanes;
		internal VisibleNestedPaneCollection(NestedPaneCollection nestedPanes)
			: base(new List<DockPane>())
		{
			m_nestedPanes = nestedPanes;
		}

		/// <summary>
		/// Gets the collection of all <see cref="Docking.NestedPaneCollection"/>.
		/// </summary>
		public NestedPaneCollection NestedPanes
		{
			get	{	return m_nestedPanes;	}
		}

		/// <summary>
		/// Gets the <see cref="Docking.INestedPanesContainer"/> the collection belongs to.
		/// </summary>
		public INestedPanesContainer Container
		{
			get	{	return NestedPanes.Container;	}
		}

		/// <summary>
		/// Gets the <see cref="DockState"/> value of all the <see cref="DockPane"/> contained in the collection.
		/// </summary>
		public DockState DockState
		{
			get	{	return NestedPanes.DockState;	}
		}

		/// <summary>
		/// Gets a value indicating whether all the <see cref="DockPane"/> in the collection is a floating window.
		/// </summary>
		public bool IsFloat
		{
			get	{	return NestedPanes.IsFloat;	}
		}

		/// <summary>
		/// Refreshes the contents of the collection.
		/// </summary>
		internal void Refresh()
		{
			Items.Clear();

			int	index;
			for (index = 0; index < NestedPanes.Count; index++)
			{
				DockPane pane	= NestedPanes[index];

				NestedDockingStatus	status	= pane.NestedDockingStatus;
				// Copies the stored previous pane, alignment and proportion into the displaying
				// fields, so removals start from the saved layout.
				status.SetDisplayingStatus(true, status.PreviousPane, status.Alignment, status.Proportion);

				Items.Add(pane);
			}

			// Iterates NestedPanes rather than this list, because Remove changes Items.
			foreach(DockPane pane in NestedPanes)
			{
				if (pane.DockState != DockState || pane.IsHidden)
				{
					pane.Bounds	= Rectangle.Empty;
					pane.SplitterBounds	= Rectangle.Empty;
					Remove(pane);
				}
			}

			CalculateBounds();

			foreach(DockPane pane in this)
			{
				NestedDockingStatus status	= pane.NestedDockingStatus;
				pane.Bounds = status.PaneBounds;
				pane.SplitterBounds	= status.SplitterBounds;
				pane.SplitterAlignment = status.Alignment;
			}
		}

		/// <summary>
		/// Drops a pane while keeping each remaining pane after the pane it splits from.
		/// </summary>
		private void Remove(DockPane pane)
		{
			if (!Contains(pane))
				return;

			NestedDockingStatus	statusThis		= pane.NestedDockingStatus;
			DockPane	previousRemains	= null;
			// Scans from the end down to just after the removed pane for the last pane that split
			// from it.
			for (int i = Count - 1; i > IndexOf(pane); i--)
			{
				if (this[i].NestedDockingStatus.PreviousPane == pane)
				{
					previousRemains	= this[i];
					break;
				}
			}

			if (previousRemains != null)
			{
				int	indexPreviousRemains	= IndexOf(previousRemains);
				Items.Remove(previousRemains);
				// The replacement takes the removed pane's slot and its displaying links. Example:
				// [A,B,C,D] with D split from B, removing B gives [A,D,C].
				Items[IndexOf(pane)] = previousRemains;

				NestedDockingStatus	statusPreviousRemains	= previousRemains.NestedDockingStatus;
				statusPreviousRemains.SetDisplayingStatus(true, statusThis.DisplayingPreviousPane,
					statusThis.DisplayingAlignment, statusThis.DisplayingProportion);

				// Panes between the new and old slot that split from the removed pane now split
				// from the replacement; in the example, C if it split from B.
				for (int i = indexPreviousRemains - 1; i > IndexOf(previousRemains); i--)
				{
					NestedDockingStatus	status	= this[i].NestedDockingStatus;
					if (status.PreviousPane != pane)
						continue;

					status.SetDisplayingStatus(true, previousRemains, status.DisplayingAlignment, status.DisplayingProportion);
				}
			}
			else
				Items.Remove(pane);

			// Marks the removed pane as not displayed, with neutral defaults.
			statusThis.SetDisplayingStatus(false, null, DockAlignment.Left, 0.5);
		}

		private void CalculateBounds()
		{
			if (Count == 0)
				return;

			// The first pane gets the whole displaying rectangle and no splitter.
			this[0].NestedDockingStatus.SetDisplayingBounds(Container.DisplayingRectangle, Container.DisplayingRectangle, Rectangle.Empty);

			for (int i = 1; i < Count; i++)
			{
				DockPane	pane	= this[i];
				NestedDockingStatus	status	= pane.NestedDockingStatus;
				DockPane	previous	= status.DisplayingPreviousPane;
				// Dereferenced without a check; Remove's relinking keeps a displaying previous
				// pane for every pane after the first.
				NestedDockingStatus	statusPrevous	= previous.NestedDockingStatus;
				Rectangle	rectPrevious	= statusPrevous.PaneBounds;

				Rectangle	rectPane	= rectPrevious;
				Rectangle	rectPreviousNew	= rectPrevious;
				Rectangle	rectSplitter	= rectPrevious;
				if (status.DisplayingAlignment == DockAlignment.Left)
				{
					// The proportion sizes the new pane. Example: previous width 400, proportion
					// 0.25: pane width 98, splitter 4 at x+98, previous keeps 298 from x+102.
					rectPane.Width	= (int)(rectPrevious.Width * status.DisplayingProportion) - 2;
					rectSplitter.X	= rectPane.X + rectPane.Width;
					rectSplitter.Width	= 4;
					rectPreviousNew.X	= rectSplitter.X + rectSplitter.Width;
					rectPreviousNew.Width	= rectPrevious.Width - rectPane.Width - rectSplitter.Width;
				}
				else if (status.DisplayingAlignment == DockAlignment.Right)
				{
					// Mirror of Left: with width 400 and 0.25 the previous keeps 298, the splitter
					// sits at 298 and the pane takes 98 from 302.
					rectPreviousNew.Width	= rectPrevious.Width - (int)(rectPrevious.Width * status.DisplayingProportion) - 2;
					rectSplitter.X	= rectPreviousNew.X + rectPreviousNew.Width;
					rectSplitter.Width	= 4;
					rectPane.X	= rectSplitter.X + rectSplitter.Width;
					rectPane.Width	= rectPrevious.Width - rectPreviousNew.Width - rectSplitter.Width;
				}
				else if (status.DisplayingAlignment == DockAlignment.Top)
				{
					rectPane.Height	= (int)(rectPrevious.Height * status.DisplayingProportion) - 2;
					rectSplitter.Y	= rectPane.Y + rectPane.Height;
					rectSplitter.Height	= 4;
					rectPreviousNew.Y	= rectSplitter.Y + rectSplitter.Height;
					rectPreviousNew.Height	= rectPrevious.Height - rectPane.Height - rectSplitter.Height;
				}
                else if (status.DisplayingAlignment == DockAlignment.Bottom)
				{
					rectPreviousNew.Height = rectPrevious.Height - (int)(rectPrevious.Height * status.DisplayingProportion) - 2;
					rectSplitter.Y = rectPreviousNew.Y + rectPreviousNew.Height;
					rectSplitter.Height = 4;
					rectPane.Y = rectSplitter.Y + rectSplitter.Height;
					rectPane.Height = rectPrevious.Height - rectPreviousNew.Height - rectSplitter.Height;
				}
				else
				{
					// Any other alignment gives the pane no area and leaves the previous pane's
					// area whole.
					rectPane	= Rectangle.Empty;
				}

				// Clips every result to the area being split.
				rectSplitter.Intersect(rectPrevious);
				rectPane.Intersect(rectPrevious);
				rectPreviousNew.Intersect(rectPrevious);

				// The pane records the area it split as its logical bounds, and the previous pane
				// shrinks to its share, so a later pane that splits it divides the smaller area.
				status.SetDisplayingBounds(rectPrevious, rectPane, rectSplitter);
				statusPrevous.SetDisplayingBounds(statusPrevous.LogicalBounds, rectPreviousNew, statusPrevous.SplitterBounds);
			}
		}
	}
}
