using TalsaTor.BaseMap.Objects;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;

namespace TalsaTor.BaseMap
{
    partial class Converter
    {
        static SimpleFeature Convert(Feature feature, LineString line)
        {
            var result = new LineFeature(line.Clone() as LineString);
            result.Text = feature.Name;
            // Default code for lines (a minor road) when the style has no type code.
            result.Code = 6;
            return result;
        }
    }
}
