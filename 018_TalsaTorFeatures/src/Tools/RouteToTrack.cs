using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Features.Tools
{
    /// <summary>
    /// Route To Track tool class.
    /// </summary>
    /// <seealso cref="FeatureEditToolBase" />
    internal class RouteToTrack : FeatureEditToolBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RouteToTrack" /> class.
        /// </summary>
        public RouteToTrack() : base("{E5F7464F-5B40-4496-BA59-AFC5506953CE}", "Route To Track", "Convert a route to a track")
        {
            // Converts a route into a new track in the same layer and removes the original route.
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
            return item is RouteFeature;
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
            if (!(item is RouteFeature routeFeature)) return;

            TrackFeature track = routeFeature.ToTrack();
            featuresLayer.Add(track);
            // Remove pushes the route onto the layer's Deleted stack, so undeleting brings the
            // route back without taking away the track.
            featuresLayer.Remove(routeFeature);
        }
    }
}
