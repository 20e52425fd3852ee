// Stand-in for the DraveVan library, which is not available here. Communication.cs only imports
// its namespace and uses nothing from it, so the namespace is all there is.
namespace DraveVan
{
}
