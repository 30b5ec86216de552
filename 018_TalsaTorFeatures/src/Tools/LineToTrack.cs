using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Features.Tools
{
    /// <summary>
    /// LineToTrack tool class.
    /// </summary>
    /// <seealso cref="FeatureEditToolBase" />
    internal class LineToTrack : FeatureEditToolBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LineToTrack" /> class.
        /// </summary>
        public LineToTrack() : base("{309A0BF5-35D1-405E-9BFC-00B424B444E9}", "Line To Track", "Convert a line to a track")
        {
            // Converts a line into a new track in the same layer and removes the original line.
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
            return item is LineFeature;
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
            if (!(item is LineFeature lineFeature)) return;

            TrackFeature track = lineFeature.ToTrack();
            featuresLayer.Add(track);
            // Remove pushes the line onto the layer's Deleted stack, so undeleting brings the line
            // back without taking away the track.
            featuresLayer.Remove(lineFeature);
        }
    }
}
