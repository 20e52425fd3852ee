namespace LORREVEX.Framework.Watchdog
{
	// FIR.cs and ZoomInput.designer.cs import this namespace and use nothing from it; the
	// declaration only lets their using lines resolve.
}
