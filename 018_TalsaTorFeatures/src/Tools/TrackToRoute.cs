using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;
using TalsaTor.Core;

namespace TalsaTor.Features.Tools
{
    /// <summary>
    /// TrackToRoute tool class.
    /// </summary>
    /// <seealso cref="FeatureEditToolBase" />
    internal class TrackToRoute : FeatureEditToolBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrackToRoute" /> class.
        /// </summary>
        public TrackToRoute() : base("{8ADB0464-FF26-4022-9B64-09E5C5C85639}", "Track To Route", "Convert a track to a route")
        {
            // Converts a track into a route through the controller's add and delete commands.
            Index = 0;
            Requires(Edition.Premium);
        }

        /// <summary>
        /// Determines whether the tool supports the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if supported, <c>false</c> otherwise.</returns>
        public override bool IsSupported(IFeature item)
        {
            return item is TrackFeature;
        }

        /// <summary>
        /// Executes the tool with specified parameters.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="layer">The layer holding the feature.</param>
        /// <param name="item">The feature to convert.</param>
        public override void Execute(IController controller, ILayer layer, IFeature item)
        {
            // Does nothing unless both the layer and the item are of the expected types.
            if (!(layer is FeaturesLayer featuresLayer)) return;
            if (!(item is TrackFeature trackFeature)) return;

            RouteFeature route = trackFeature.ToRoute();
            // Uses the inherited Controller property, not the controller parameter passed in.
            Controller.Execute(new AddFeature(route, featuresLayer));
            Controller.Execute(new DeleteFeature(trackFeature, featuresLayer));
        }
    }
}
