using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Base of the feature property tabs (aspects) that AspectPluginBase creates: Feature and Icon
    /// are set before SetController.
    /// </summary>
    public class FeatureAspectBase : InternalUserControl, IFeatureControl
    {
        public virtual IFeature Feature { get; set; }

        /// <summary>Help topic of the tab.</summary>
        public string HelpKey { get; set; }
    }
}
