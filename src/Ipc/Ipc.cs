namespace LORREVEX.Ipc
{
	// UserScreen.cs imports this namespace and uses nothing from it; the declaration only lets its
	// using line resolve.
}
