using System.Collections.Generic;
using TalsaTor.Interfaces;

namespace TalsaTor.PluginLib
{
    /// <summary>A list of plugins, as shown in the plugin forms.</summary>
    public class PluginCollection : List<IPlugin>
    {
    }
}
