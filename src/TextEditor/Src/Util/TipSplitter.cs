/*
 * Lays out tip sections side by side when horizontal, or stacked when vertical, and draws each one
 * at its own offset. OnMaximumSizeChanged must run before Draw gives a useful layout. It offers
 * each child only the space the earlier children left over and records where each child starts
 * along the main axis. It then gives every child the largest cross-axis size found, so the row or
 * column lines up, and reports the total as this section's required size.
 */
using System;
using System.Drawing;

namespace LORREVEX.Framework.TextEditor.Src.Util {
	internal class TipSplitter : TipSection {
		bool isHorizontal;
		float[] offsets;
		TipSection[] tipSections;

		public TipSplitter(Graphics graphics, bool horizontal, params TipSection[] sections) : base(graphics) {
			System.Diagnostics.Debug.Assert(sections != null);
			isHorizontal = horizontal;
			offsets = new float[sections.Length];
			// Copying the array means later changes to the caller's array don't alter the layout,
			// but the sections themselves are still shared.
			tipSections = (TipSection[]) sections.Clone();
		}

		public override void Draw(PointF location) {
			if (isHorizontal) {
				for (int i = 0; i < tipSections.Length; i++) {
					tipSections[i].Draw(new PointF(location.X + offsets[i], location.Y));
				}
			} else {
				for (int i = 0; i < tipSections.Length; i++) {
					tipSections[i].Draw(new PointF(location.X, location.Y + offsets[i]));
				}
			}
		}

		protected override void OnMaximumSizeChanged() {
			base.OnMaximumSizeChanged();
			float totalMajorSize = 0f;
			float maxMinorSize = 0f;
			SizeF availableSize = MaximumSize;
			for (int i = 0; i < tipSections.Length; i++) {
				TipSection child = tipSections[i];
				child.SetMaximumSize(availableSize);
				SizeF requiredSize = child.GetRequiredSize();
				// Horizontal example: with a maximum width of 100 and children needing widths of
				// 30.2 and 50, the offsets are 0 and 31. The second child is offered 69, and the
				// total is 81, because each width is rounded up.
				offsets[i] = totalMajorSize;
				if (isHorizontal) {
					float childWidth = (float) Math.Ceiling(requiredSize.Width);
					totalMajorSize += childWidth;
					availableSize.Width = Math.Max(0, availableSize.Width - childWidth);
					maxMinorSize = Math.Max(maxMinorSize, requiredSize.Height);
				} else {
					float childHeight = (float) Math.Ceiling(requiredSize.Height);
					totalMajorSize += childHeight;
					availableSize.Height = Math.Max(0, availableSize.Height - childHeight);
					maxMinorSize = Math.Max(maxMinorSize, requiredSize.Width);
				}
			}
			foreach (TipSection child in tipSections) {
				if (isHorizontal) {
					child.SetAllocatedSize(new SizeF(child.GetRequiredSize().Width, maxMinorSize));
				} else {
					child.SetAllocatedSize(new SizeF(maxMinorSize, child.GetRequiredSize().Height));
				}
			}
			if (isHorizontal) {
				SetRequiredSize(new SizeF(totalMajorSize, maxMinorSize));
			} else {
				SetRequiredSize(new SizeF(maxMinorSize, totalMajorSize));
			}
		}
	}
}
