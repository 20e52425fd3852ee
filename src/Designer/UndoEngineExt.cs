using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace LORREVEX.Framework.Designer
{
	/// <summary>
	/// Undo engine of a design surface: keeps the closed undo units, so the last change can be
	/// undone and an undone change redone. A new change clears the redo list.
	/// </summary>
	public class UndoEngineExt : UndoEngine
	{
		private readonly Stack<UndoUnit> undoUnits = new Stack<UndoUnit>();
		private readonly Stack<UndoUnit> redoUnits = new Stack<UndoUnit>();

		public UndoEngineExt(IServiceProvider provider)
			: base(provider)
		{
		}

		public void Undo()
		{
			if (undoUnits.Count > 0)
			{
				UndoUnit unit = undoUnits.Pop();
				unit.Undo();
				redoUnits.Push(unit);
			}
		}

		/// <summary>
		/// An undo unit toggles: undoing it a second time does the change again.
		/// </summary>
		public void Redo()
		{
			if (redoUnits.Count > 0)
			{
				UndoUnit unit = redoUnits.Pop();
				unit.Undo();
				undoUnits.Push(unit);
			}
		}

		protected override void AddUndoUnit(UndoUnit unit)
		{
			undoUnits.Push(unit);
			redoUnits.Clear();
		}

		protected override UndoUnit CreateUndoUnit(string name, bool primary)
		{
			return new UndoUnitExt(this, name);
		}

		/// <summary>
		/// Mono's code serializer cannot write some controls (a NumericUpDown's decimals, a
		/// DataGridView's cell styles) and then leaves the designer's transaction open, which ends
		/// the program when it is collected. Such a step is left out of the unit instead.
		/// </summary>
		private class UndoUnitExt : UndoUnit
		{
			public UndoUnitExt(UndoEngine engine, string name)
				: base(engine, name)
			{
			}

			public override void ComponentAdded(ComponentEventArgs e)
			{
				try { base.ComponentAdded(e); }
				catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
			}

			public override void ComponentRemoving(ComponentEventArgs e)
			{
				try { base.ComponentRemoving(e); }
				catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
			}

			public override void ComponentChanging(ComponentChangingEventArgs e)
			{
				try { base.ComponentChanging(e); }
				catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
			}

			public override void ComponentChanged(ComponentChangedEventArgs e)
			{
				try { base.ComponentChanged(e); }
				catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
			}
		}
	}
}
