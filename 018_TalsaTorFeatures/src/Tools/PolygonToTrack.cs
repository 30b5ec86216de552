using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Features.Tools
{
    /// <summary>
    /// Polygon To Track tool class.
    /// </summary>
    /// <seealso cref="FeatureEditToolBase" />
    internal class PolygonToTrack : FeatureEditToolBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonToTrack" /> class.
        /// </summary>
        public PolygonToTrack() : base("{E33B3A26-CBAF-4648-AF09-BEDF1C99938F}", "Polygon To Track", "Convert a polygon to a track")
        {
            // Converts a polygon into a new track in the same layer and removes the original
            // polygon.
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
            // Support is decided by geometry type; a null item or null geometry is unsupported.
            return item is { Geometry: { } } && item.Geometry is Polygon;
        }

        /// <summary>
        /// Executes the tool with specified parameters.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="layer">The layer holding the feature.</param>
        /// <param name="item">The feature to convert.</param>
        public override void Execute(IController controller, ILayer layer, IFeature item)
        {
            if (!(layer is FeaturesLayer featuresLayer)) return;
            // Execute also requires a PolygonFeature, and returns without change for any other
            // feature type.
            if (!(item is PolygonFeature polygonFeature)) return;

            TrackFeature track = polygonFeature.ToTrack();
            featuresLayer.Add(track);
            featuresLayer.Remove(polygonFeature);
        }
    }
}
