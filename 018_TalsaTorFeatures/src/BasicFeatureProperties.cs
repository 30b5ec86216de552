using TalsaTor.Controls;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    /// Shows the feature's own properties (name, text, style...) in the property window.
    /// </summary>
    public class BasicFeatureProperties : ShowProperties
    {
        public BasicFeatureProperties(IFeature feature) : base(feature) { }
    }
}
