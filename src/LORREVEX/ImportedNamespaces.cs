// ZendaroMainForm imports these framework namespaces and uses nothing from them. A namespace
// without types is not visible from another assembly, so they are declared here, in the program.
namespace LORREVEX.Framework.Components
{
}

namespace LORREVEX.Framework.Presenter
{
}

namespace LORREVEX.Framework.Devices.CLP
{
}
