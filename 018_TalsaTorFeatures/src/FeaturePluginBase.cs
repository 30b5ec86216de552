using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Base class for provide common elements of feature plugins
    /// </summary>
    /// <seealso cref="TalsaTor.PluginLib.PluginBase" />
    /// <seealso cref="TalsaTor.Interfaces.IFeatureDrawPlugin" />
    public abstract class FeaturePluginBase : PluginBase, IFeatureDrawPlugin
    {
        public FeaturePluginBase(string id, string name, string description)
            : base(id, name, description) {
                // This has the same priority as FeatureEditPlugin.
                Priority = 300;
        }
        /// <summary>
        /// Subclasses can change the category; it defaults to "Features".
        /// </summary>
        public string Category { get; protected set; } = "Features";

        /// <summary>
        ///     Execute the action
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        /// <returns></returns>
        public abstract bool Execute(IMapView view, ILayer layer);
    }
}
