/*
 * Turns a feature collection into a SimpleFeatureList, one simple feature per point, line or
 * polygon geometry, advancing the progress counter for each. Each Convert overload sets a default
 * code, which the TypeData lookup on the feature's Style replaces when it finds a match.
 */
using System;

using TalsaTor.BaseMap.Objects;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Interfaces;
using PrideLix.Utility;

namespace TalsaTor.BaseMap
{
    partial class Converter
    {
        /// <summary>
        /// Must be set before ToSimpleFeatures runs, which calls GetTypeCode on it for each
        /// converted feature.
        /// </summary>
        internal static TypeData TypeData { get; set; }

        internal static SimpleFeatureList ToSimpleFeatures(FeatureCollection featureCollection, IHandleProgress progressForm)
        {
            progressForm.Maximum = featureCollection.Count;
            var result = new SimpleFeatureList();
            foreach (var feature in featureCollection)
            {
                SimpleFeature m;
                switch (feature.Geometry)
                {
                    case Point p:
                        m = Convert(feature, p);
                        break;

                    case LineString l:
                        m = Convert(feature, l);
                        break;

                    case Polygon p:
                        m = Convert(feature, p);
                        break;

                    default:
                        // Other geometry types are skipped and do not advance the progress count.
                        continue;
                }
                if (m == null)
                    continue; // unmapped type
                var tc = TypeData.GetTypeCode(feature.Style);
                if (tc != null)
                    m.Code = tc.TypeInt;
                result.Add(m);
                progressForm.Increment(1);
            }

            return result;
        }

        static SimpleFeature Convert(Feature feature, Polygon polygon)
        {
            // Cloned so the new feature does not share geometry with the source collection.
            var result = new PolygonFeature(polygon.Clone() as Polygon);
            result.Text = feature.Name;
            result.Code = 40 ;
            return result;
        }

        static SimpleFeature Convert(Feature Feature, Point point)
        {
            // Only X and Y are passed on; the source point's Z is not.
            var result = new PointFeature(point.X, point.Y);
            result.Text = Feature.Name;
            // Default point code, 25344, kept only when TypeData has no code for the style.
            result.Code = 99 * 256;
            return result;
        }
    }
}
