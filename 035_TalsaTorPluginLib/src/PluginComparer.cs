/*
 * Sorts plugins and their saved data by priority, then by name under the current culture, so
 * plugins with equal priorities are listed alphabetically.
 */
using System.Collections.Generic;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.PluginLib
{
    /// <summary>Orders plugins by priority (unset last), then by name.</summary>
    public class PluginComparer : IComparer<IPlugin>
    {
        public int Compare(IPlugin x, IPlugin y)
        {
            // A plugin with no priority sorts as if it had PluginData.DefaultPriority, so it ties
            // with plugins set to that value and is then ordered by name.
            var result = (x.Priority ?? PluginData.DefaultPriority).CompareTo(y.Priority ?? PluginData.DefaultPriority);
            return result != 0 ? result : string.Compare(x.Name, y.Name, System.StringComparison.CurrentCulture);
        }
    }

    /// <summary>Orders plugin data by priority, then by name.</summary>
    public class PluginDataComparer : IComparer<PluginData>
    {
        public int Compare(PluginData x, PluginData y)
        {
            var result = x.Priority.CompareTo(y.Priority);
            return result != 0 ? result : string.Compare(x.Name, y.Name, System.StringComparison.CurrentCulture);
        }
    }
}
