using System.Drawing;

namespace LORREVEX.Framework.TextEditor.Src.Util
{
	/// <summary>
	/// A part of a tool tip. The owner sets the maximum size, the section answers with the size it
	/// requires, and the owner then allocates its size and draws it.
	/// </summary>
	internal abstract class TipSection
	{
		Graphics graphics;
		SizeF    maximumSize;
		SizeF    requiredSize;
		SizeF    allocatedSize;

		protected TipSection(Graphics graphics)
		{
			this.graphics = graphics;
		}

		public abstract void Draw(PointF location);

		protected Graphics Graphics {
			get {
				return graphics;
			}
		}

		protected SizeF MaximumSize {
			get {
				return maximumSize;
			}
		}

		protected SizeF AllocatedSize {
			get {
				return allocatedSize;
			}
		}

		public SizeF GetRequiredSize()
		{
			return requiredSize;
		}

		protected void SetRequiredSize(SizeF size)
		{
			requiredSize = size;
		}

		public void SetMaximumSize(SizeF size)
		{
			maximumSize = size;
			OnMaximumSizeChanged();
		}

		public void SetAllocatedSize(SizeF size)
		{
			allocatedSize = size;
		}

		protected virtual void OnMaximumSizeChanged()
		{
		}
	}
}
