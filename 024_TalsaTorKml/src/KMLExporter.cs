/*
 * Converts a map and its feature layers into a SharpKml file. ToKml creates one KML document for
 * the map and one folder per features layer. ToPlaceMark turns each feature into a placemark, with
 * geometry from ToGeometry and an inline style from ToStyle. Model coordinates pass through
 * ToVector, which swaps their X/Y order into KML's latitude/longitude. A feature that fails to
 * convert is logged and left out, so one bad feature does not stop the export.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SharpKml.Base;
using SharpKml.Dom;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features;
using TalsaTor.Interfaces;
using TalsaTor.Kml;
using Geometry = SharpKml.Dom.Geometry;
using Point = SharpKml.Dom.Point;
using Vector = SharpKml.Base.Vector;
using ModelPoint = TalsaTor.Data.GeometryModel.Point;
using LineString = SharpKml.Dom.LineString;
using Polygon = SharpKml.Dom.Polygon;
using Placemark = SharpKml.Dom.Placemark;
using Style = SharpKml.Dom.Style;
using LineStyle = TalsaTor.Data.StyleModel.LineStyle;
using LabelStyle = TalsaTor.Data.StyleModel.LabelStyle;

namespace TalsaTor.Kml
{
    class KmlExporter : KmlConverter
    {
        public KmlExporter(string path, IHandleProgress progress = null)
            : base(path, progress) { }

        public SharpKml.Engine.KmlFile ToKml(IMap map, IList<ILayer> layers)
        {
            var document = new SharpKml.Dom.Document()
            {
                Name = map.Name,
                Id = map.ID.ToString(),
                Description = new Description() { Text = map.Description }
            };

            // OfType keeps only FeaturesLayer instances; every other layer in the list is silently
            // skipped.
            foreach (var layer in layers.OfType<FeaturesLayer>())
            {
                var layerFolder = new SharpKml.Dom.Folder()
                {
                    Name = layer.Name,
                    Id = layer.ID.ToString(),
                    Description = new Description() { Text = layer.Source }

                };
                // Each feature is converted on its own. On an exception the error is traced with
                // the feature's ID and resolved type, and the loop moves on. A layer whose
                // features all fail still produces an empty folder.
                layer.Data.ForEach(x =>
                {
                    try
                    {
                        layerFolder.AddFeature(ToPlaceMark(x));
                    } catch (Exception e)
                    {
                        Trace.TraceError("KmlConverter.ToKml: Error converting feature {0} of type {1}:\r\n{2}",x.ID,FeatureHelper.ResolveType(x),e);
                    }
                });
                document.AddFeature(layerFolder);
            }

            return SharpKml.Engine.KmlFile.Create(document, false);
        }

        private Placemark ToPlaceMark(IFeature feature)
        {
            // Features that do not implement IMetaData get a null description text and a null
            // author name.
            var placemark = new Placemark()
            {
                Name = feature.Name,
                Id = feature.ID.ToString(),
                Description = new Description() { Text = (feature as IMetaData)?.Description } ,
                AtomAuthor = new SharpKml.Dom.Atom.Author() { Name = (feature as IMetaData)?.CreatedBy},
                Geometry = ToGeometry(feature)
            };
            // The style comes from the inherited StyleLibrary through StyleHelpers and is embedded
            // in the placemark rather than shared.
            placemark.AddStyle(ToStyle(StyleHelpers.ResolveStyle(StyleLibrary,feature)));
            return placemark;
        }

        

        /// <summary>
        /// Fills only the one KML sub-style that matches the style's runtime type. A StyleGroup, a
        /// null style or any unmatched type yields an empty Style with no sub-styles set.
        /// </summary>
        private StyleSelector ToStyle(IStyle style)
        {
            Style kmlStyle = new Style();

            switch (style)
            {
                case LineStyle lineStyle:
                    kmlStyle.Line = ToLineStyle(lineStyle);
                    break;
                case PointStyle pointStyle:
                    kmlStyle.Icon = ToIconStyle(pointStyle);
                    break;
                case FillStyle fillStyle:
                    kmlStyle.Polygon = ToPolygonStyle(fillStyle);
                    break;
                case LabelStyle labelStyle:
                    kmlStyle.Label = ToLabelStyle(labelStyle);
                    break;
                case StyleGroup groupStyle:
                    break;
            }

            return kmlStyle;
        }

        private SharpKml.Dom.LabelStyle ToLabelStyle(LabelStyle labelStyle)
        {
            // KML colours are stored as aabbggrr, so each model colour goes through ToAbgr before
            // Color32 wraps it.
            return new SharpKml.Dom.LabelStyle
            {
                Color = new Color32(labelStyle.Font.Colour.ToAbgr())
            };
        }

        private PolygonStyle ToPolygonStyle(FillStyle fillStyle)
        {
            if (fillStyle == null)
                return null;

            switch (fillStyle)
            {
                case SolidFillStyle solidFill:
                    return new PolygonStyle()
                    {
                        Color = new Color32(solidFill.Colour.ToAbgr()),
                        Fill = true
                    };
                // Any non-solid fill has no single colour to map, so it falls back to KML's random
                // colour mode.
                default:
                    return new PolygonStyle
                    {
                        ColorMode = ColorMode.Random
                    };
            }
        }

        private SharpKml.Dom.LineStyle ToLineStyle(LineStyle lineStyle)
        {
            if (lineStyle == null)
                return null;

            return new SharpKml.Dom.LineStyle
            {
                Color = new Color32(lineStyle.Colour.ToAbgr()),
                Width = lineStyle.Width
            };
        }

        private IconStyle ToIconStyle(PointStyle pointStyle)
        {
            if (pointStyle == null)
                return null;

            // The point style's own settings are not read; every point gets the same fixed hosted
            // circle icon.
            return new IconStyle
            {
                Icon = new IconStyle.IconLink(new Uri("http://maps.google.com/mapfiles/kml/shapes/placemark_circle.png"))
            };
        }

        private SharpKml.Dom.Geometry ToGeometry(IFeature feature)
        {
            switch (feature.Geometry)
            {
                case ModelPoint point:
                    return new Point
                    {
                        Id = feature.ID.ToString(),
                        Coordinate = ToVector(point)
                    };
                case TalsaTor.Data.GeometryModel.LineString line:
                    return new LineString
                    {
                        Id = feature.ID.ToString(),
                        Coordinates = ToVectorCoordinates(line.Vertices)
                    };
                // The polygon's Id is a fresh GUID on each export, unlike points and lines, which
                // reuse the feature ID. Only the exterior ring is written, so interior rings are
                // not exported.
                case TalsaTor.Data.GeometryModel.Polygon polygon:
                    return new Polygon
                    {
                        Id = Guid.NewGuid().ToString(),
                        OuterBoundary = new OuterBoundary
                        {
                            LinearRing = new SharpKml.Dom.LinearRing { Coordinates = ToVectorCoordinates(polygon.ExteriorRing.Vertices) }
                        }
                    };
            }

            // Any other geometry type, or a null geometry, gives a placemark without geometry.
            return null;

        }

        private CoordinateCollection ToVectorCoordinates(PointCollection pointCollection)
        {
            return new CoordinateCollection(pointCollection.Select(x => ToVector(x)));
        }


        private Vector ToVector(ModelPoint coordinate)
        {
            // SharpKml's Vector takes latitude first, then longitude, so the model's Y becomes
            // latitude and X becomes longitude. For example, X=10, Y=50 becomes latitude 50,
            // longitude 10. No altitude is set.
            return new Vector(coordinate.Y, coordinate.X);
        }
    }
}
