/*
 * A list of float windows that outside callers can only read; the internal methods add without
 * duplicates, remove, move a window to the end and close them all.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LORREVEX.Framework.WinFormsUI.Docking
{
	/// <summary>
	/// Represents a collection of <see cref="FloatWindow"/>.
	/// </summary>
	public class FloatWindowCollection : ReadOnlyCollection<FloatWindow>
	{
		internal FloatWindowCollection() : base(new List<FloatWindow>())
		{ }

		internal int Add(FloatWindow fw)
		{
			if (Items.Contains(fw))
				return Items.IndexOf(fw);

			Items.Add(fw);
			return Count - 1;
		}

		internal void Dispose()
		{
			// Walks from the end, so indexes stay valid if closing a window removes it from this
			// list.
			for (int i = Count - 1; i >= 0; i--)
				this[i].Close();
		}

		internal void Remove(FloatWindow fw)
		{
			Items.Remove(fw);
		}

		internal void BringWindowToFront(FloatWindow fw)
		{
			Items.Remove(fw);
			Items.Add(fw);
		}
	}
}
