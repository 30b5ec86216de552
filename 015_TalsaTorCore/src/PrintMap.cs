/*
 * Hands a map to the plugin registered under PRINT_ID, defaulting to the active map and caching
 * it. It returns true once the plugin's Execute has been called, whatever that call does. It has
 * no catch, so exceptions reach the caller.
 */
using System.Diagnostics;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class PrintMap : Command
    {
        #region attributes

        IMap m_map;

        #endregion
        #region constructors

        public PrintMap()
        {
        }
        public PrintMap(IMap map = null)
        {
            m_map = map;
        }
        #endregion
        public override bool Execute(IController controller)
        {
            if (m_map == null)
                m_map = controller.Maps.Active;
            if (m_map == null)
            {
                Trace.TraceError("PrintMap.Execute: map is empty");
                return false;
            }
            var plugin = controller.Plugins.GetPlugin<IPrintPlugin>(PluginIDs.PRINT_ID);
            if (plugin == null)
            {
                Trace.TraceWarning("PrintMap.Execute: No printing plugin installed");
                return false;
            }
            plugin.Execute(m_map);
            return true;
        }
    }
}
