// Namespaces that files import without using anything from them.
namespace TalsaTor.Devices
{
}

namespace TalsaTor.Plugins
{
}
