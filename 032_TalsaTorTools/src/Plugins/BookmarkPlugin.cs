/*
 * A plugin registered under a fixed identifier, name and description at priority 800, whose only
 * added member reports the category "mapTabPage".
 */
using System.Diagnostics;

using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Plugins
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class BookmarkPlugin : PluginBase, IControllable, IPluginData
    {
        public BookmarkPlugin() :
            base("{68739FF9-66AD-4535-AD29-5AFC60265D53}", "Bookmark Plugin", "Allows users to bookmark map views")
        {
            Priority = 800;
        }

        public string Category { get { return "mapTabPage"; } }
    }
}
