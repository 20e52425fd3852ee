/*
 * A COM-visible base class that keeps the MainForm given at construction for derived classes to
 * read.
 */
using System.Runtime.InteropServices;

using LORREVEX.Framework.Forms;

namespace LORREVEX.Framework.Interface {
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class SubInterface {
		public SubInterface(MainForm mainForm)
		{
			MainForm = mainForm;
		}

		protected MainForm MainForm { get; private set; }
	}
}
