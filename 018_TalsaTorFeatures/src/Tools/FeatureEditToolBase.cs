using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using TalsaTor.Core;
using TalsaTor.Features.Properties;

namespace TalsaTor.Features.Tools
{
    /// <summary>
    /// FeatureEditTool class. Edit or otherwise transform a feature.
    /// </summary>
    /// <seealso cref="TalsaTor.PluginLib.PluginBase" />
    /// <seealso cref="TalsaTor.Interfaces.IFeatureToolEdit" />
    internal class FeatureEditToolBase : PluginBase, IFeatureToolEdit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureEditToolBase"/> class.
        /// </summary>
        /// <param name="id">The unique plugin identifier.</param>
        /// <param name="name">The plugin name.</param>
        /// <param name="description">The plugin description.</param>
        public FeatureEditToolBase(string id, string name, string description) : base(id, name, description)
        {
            // Base for the feature conversion tools; subclasses override IsSupported and Execute.
            Priority = 800;
            Index = 0;
            Icon = Resources.application_form;
        }

        /// <summary>
        /// Determines whether the tool supports the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if supported, <c>false</c> otherwise.</returns>
        public virtual bool IsSupported(IFeature item)
        {
            // The base tool supports nothing, so it is never offered for any feature.
            return false;
        }

        /// <summary>
        /// Executes the tool with specified parameters.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="layer">The layer.</param>
        /// <param name="item">The item.</param>
        public virtual void Execute(IController controller, ILayer layer, IFeature item)
        {
        }
    }
}
