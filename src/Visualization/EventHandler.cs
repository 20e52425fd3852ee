/*
 * Inside this namespace, an unqualified EventHandler resolves to this delegate rather than
 * System.EventHandler.
 */
using System;
using System.Windows.Forms;

namespace LORREVEX.Framework.Visualization
{
	public delegate void EventHandler(object sender, EventArgs e);
}
