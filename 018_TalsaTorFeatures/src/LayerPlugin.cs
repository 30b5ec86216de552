using System.Diagnostics;
using System.Xml;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using TalsaTor.Data;
using PrideLix.Utility;
using TalsaTor.Features.Properties;
using TalsaTor.Data.FeatureModel;

namespace TalsaTor.Features
{
    /// <summary>
    /// LayerPlugin class.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class LayerPlugin : PluginBase, ILayerPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LayerPlugin"/> class.
        /// </summary>
        public LayerPlugin() : base(Resources.PluginID, "Features Layer", "Layer for map features such as waypoints, routes, tracks etc.")
        {
            // Plugin that creates FeaturesLayer instances, either empty or from persisted XML.
            Priority = 399;
            Icon = Resources.edit_path;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [debug draw].
        /// </summary>
        /// <value><c>true</c> if [debug draw]; otherwise, <c>false</c>.</value>
        internal bool DebugDraw
        {
            get => Fields.Get<bool>();
            set
            {
                // Only a true value is stored; false removes the entry instead of storing it.
                if (value)
                    Fields.Set(value);
                else Fields.Remove(nameof(DebugDraw));
            }
        }

        /// <summary>
        /// Create a new instance of the class ILayer handles/returns.
        /// </summary>
        /// <returns>A new ILayer instance.</returns>
        public ILayer CreateLayer() => new FeaturesLayer();

        /// <summary>
        /// Create a new instance of the class ILayer handles/returns with any initialized persisted data.
        /// </summary>
        /// <param name="any">The data to initialize the layer with. Normally this can be cast to a specific type.</param>
        /// <returns>ILayer.</returns>
        public ILayer CreateLayer(XmlElement any) => new FeaturesLayer(PrideLix.Utility.Serializable<FeaturesData>.FromElement(any));

        /// <summary>
        /// Gets the type of the layer that this plugin creates.
        /// </summary>
        /// <value>The type of the creates.</value>
        public string CreatesType => typeof(FeaturesLayer).ToString();
    }
}
