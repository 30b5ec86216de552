/*
 * Converts between OGR vector data sources and the application's features layers. Import opens a
 * source read-only and walks each OGR layer. It reprojects each geometry to WGS84 when the layer
 * has a spatial reference, converts it to the data model's geometry and feature classes, and
 * copies attribute fields, treating a field called Name specially. Export chooses a driver, groups
 * each layer's features by geometry kind, and creates one WGS84 OGR layer per group. It defines
 * fields from the features' values and writes geometries unprojected from the map's projection.
 * The constructor runs OGR initialisation before any of this.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OSGeo.OGR;
using OSGeo.OSR;
using PrideLix.GDAL;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Features;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using DataFeature = TalsaTor.Data.FeatureModel.Feature;
using DataGeometry = TalsaTor.Data.GeometryModel.Geometry;
using OgrFeature = OSGeo.OGR.Feature;
using OgrGeometry = OSGeo.OGR.Geometry;
using OgrLayer = OSGeo.OGR.Layer;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Vector
{
    /// <summary>
    /// Reads OGR vector data into features layers and writes features layers through an OGR driver. Files are
    /// read into WGS84 longitude/latitude and written in it; features held projected in a map are unprojected.
    /// </summary>
    public class VectorIO
    {
        /// <summary>
        /// Attribute mapped to and from Feature.Name. It is matched case-insensitively on import
        /// and written as field 0 on export.
        /// </summary>
        private const string NAME_FIELD = "Name";

        public VectorIO()
        {
            GDALConfiguration.OgrInitialize();
        }

        #region Import

        /// <summary>One features layer per OGR layer of the file or folder.</summary>
        public List<ILayer> ImportVector(string connection)
        {
            // Update flag 0 opens the source read-only, and a null result becomes an IOException
            // naming the connection. The source and the WGS84 reference are disposed however the
            // import ends.
            using (var ds = Ogr.Open(connection, 0) ?? throw new IOException($"OGR cannot open \"{connection}\""))
            using (var wgs84 = OSRHelper.SRSFromEPSG("4326"))
            {
                var result = new List<ILayer>();
                // One features layer per OGR layer, in index order; an OGR layer with no usable
                // features still gives an empty features layer.
                for (var i = 0; i < ds.GetLayerCount(); i++)
                {
                    var layer = ds.GetLayerByIndex(i);
                    var data = new FeaturesData { Name = layer.GetName(), Source = connection };
                    // ReadFeatures yields lazily, so AddRange must enumerate it here while ds is
                    // still open, since the OGR layer belongs to the data source.
                    data.AddRange(ReadFeatures(layer, wgs84));
                    result.Add(new FeaturesLayer(data) { Name = layer.GetName(), Source = connection });
                }
                return result;
            }
        }

        private static IEnumerable<DataFeature> ReadFeatures(OgrLayer layer, SpatialReference wgs84)
        {
            var defn = layer.GetLayerDefn();
            // Field definitions are fetched once, in index order, so the per-feature loop can
            // address them by the same position as the feature's fields.
            var fields = Enumerable.Range(0, defn.GetFieldCount()).Select(defn.GetFieldDefn).ToList();
            var srs = layer.GetSpatialRef();
            // Rewinds the layer so reading starts at the first feature even if the layer was read
            // before.
            layer.ResetReading();
            OgrFeature f;
            while ((f = layer.GetNextFeature()) != null)
                using (f)
                {
                    var geom = f.GetGeometryRef();
                    // Features without geometry are skipped, and so are those whose geometry type
                    // ToGeometry does not handle, which come back as a null feature.
                    if (geom == null)
                        continue;
                    // Only layers with a spatial reference are transformed; other layers pass
                    // their coordinates through unchanged.
                    if (srs != null)
                        geom.TransformTo(wgs84);
                    var feature = ToFeature(ToGeometry(geom));
                    if (feature == null)
                        continue;

                    for (var i = 0; i < fields.Count; i++)
                    {
                        // Unset and null fields are skipped, so the feature lacks that field
                        // instead of holding an empty value.
                        if (!f.IsFieldSetAndNotNull(i))
                            continue;
                        var name = fields[i].GetName();
                        // "NAME" or "name" also becomes the feature's Name; if several fields
                        // differ only by case, the last one set wins.
                        if (string.Equals(name, NAME_FIELD, StringComparison.OrdinalIgnoreCase))
                            feature.Name = f.GetFieldAsString(i);
                        else
                            feature.Fields.Set(name, GetValue(f, i, fields[i].GetFieldType()));
                    }
                    yield return feature;
                }
            srs?.Dispose();
        }

        private static object GetValue(OgrFeature f, int i, FieldType type)
        {
            switch (type)
            {
                // Integer, 64-bit integer and real fields keep numeric types (int, long, double);
                // dates, lists and all other types arrive as OGR's string form.
                case FieldType.OFTInteger: return f.GetFieldAsInteger(i);
                case FieldType.OFTInteger64: return f.GetFieldAsInteger64(i);
                case FieldType.OFTReal: return f.GetFieldAsDouble(i);
                default: return f.GetFieldAsString(i);
            }
        }

        private static DataFeature ToFeature(DataGeometry geometry)
        {
            switch (geometry)
            {
                case null: return null;
                case Point p: return new PointFeature(p);
                case LineString l: return new LineFeature { Geometry = l };
                case Polygon p: return new PolygonFeature { Geometry = p };
                default: return new DataFeature(geometry);
            }
        }

        private static DataGeometry ToGeometry(OgrGeometry geom)
        {
            // Lazy and used only by the polygon and multi cases. For a polygon the parts are its
            // rings; for multi types they are the member geometries.
            var parts = Enumerable.Range(0, geom.GetGeometryCount()).Select(geom.GetGeometryRef);
            switch (Flatten(geom.GetGeometryType()))
            {
                case wkbGeometryType.wkbPoint:
                    return GetPoints(geom).First();
                case wkbGeometryType.wkbLineString:
                    return new LineString(GetPoints(geom));
                case wkbGeometryType.wkbPolygon:
                    var rings = parts.Select(r => new LinearRing(GetPoints(r))).ToList();
                    // The first ring is taken as the exterior and the rest as holes, which is
                    // OGR's ring order.
                    return new Polygon(rings.First(), rings.Skip(1));
                case wkbGeometryType.wkbMultiPoint:
                    // Each member is converted recursively and cast to the member type.
                    return new MultiPoint(parts.Select(x => (Point)ToGeometry(x)).ToList());
                case wkbGeometryType.wkbMultiLineString:
                    return new MultiLineString(parts.Select(x => (LineString)ToGeometry(x)).ToList());
                case wkbGeometryType.wkbMultiPolygon:
                    return new MultiPolygon(parts.Select(x => (Polygon)ToGeometry(x)).ToList());
                default:
                    return null;
            }
        }

        private static List<Point> GetPoints(OgrGeometry geom)
        {
            // One buffer is reused for every vertex, since GetPoint overwrites X, Y and Z on each
            // call.
            var pt = new double[3];
            var points = new List<Point>();
            for (var i = 0; i < geom.GetPointCount(); i++)
            {
                geom.GetPoint(i, pt);
                points.Add(new Point(pt[0], pt[1], pt[2]));
            }
            return points;
        }

        /// <summary>
        /// Clearing the top bit removes OGR's 2.5D flag, so a 3D point type compares equal to
        /// wkbPoint and the switch above handles it. GetPoints still reads its Z.
        /// </summary>
        private static wkbGeometryType Flatten(wkbGeometryType type) => (wkbGeometryType)((int)type & 0x7fffffff);

        #endregion

        #region Export

        /// <summary>
        /// Writes the features of the layers with an OGR driver (by name, or else found from the file extension).
        /// Features of different geometry types go to separate OGR layers; a single ".shp" connection gets its
        /// extra layers beside it, named after it.
        /// </summary>
        public bool ExportVector(string connection, string driver, IMap map, IList<ILayer> layers, IHandleProgress progress)
        {
            // Tries the driver by name first. Failing that, the extension (for example ".geojson")
            // is looked up in FormatInfo for a driver name. If neither finds a driver, an
            // ArgumentException is thrown.
            var drv = Ogr.GetDriverByName(driver) ?? Ogr.GetDriverByName(FormatInfo.Instance.GetFormat(Path.GetExtension(connection)))
                      ?? throw new ArgumentException($"No OGR driver for \"{connection}\"", nameof(driver));

            // a shapefile holds one layer: write into its folder, named after the file
            var singleShape = Path.GetExtension(connection).Equals(".shp", StringComparison.OrdinalIgnoreCase);
            // For "out/roads.shp" the data source is created on the folder "out", and "roads"
            // becomes the base layer name.
            var target = singleShape ? Path.GetDirectoryName(Path.GetFullPath(connection)) : connection;
            var baseName = singleShape ? Path.GetFileNameWithoutExtension(connection) : null;

            // Only layers exposing features count. Features with no geometry or an unknown kind
            // are dropped, and each layer splits into one group per kind in first-seen order.
            var groups = layers.OfType<IHasFeatures>()
                .SelectMany(l => l.Features.OfType<DataFeature>().Where(f => f.Geometry != null)
                    .GroupBy(f => GetKind(f.Geometry)).Where(g => g.Key != wkbGeometryType.wkbUnknown)
                    .Select(g => new { Layer = l, Kind = g.Key, Features = g.ToList() }))
                .ToList();

            using (var ds = drv.CreateDataSource(target, null) ?? throw new IOException($"OGR cannot create \"{target}\""))
            using (var wgs84 = OSRHelper.SRSFromEPSG("4326"))
            {
                for (var i = 0; i < groups.Count; i++)
                {
                    var g = groups[i];
                    // Substring(3) strips the "wkb" prefix, so wkbLineString becomes "LineString".
                    var kind = g.Kind.ToString().Substring(3);
                    // Without a shapefile, a layer "roads" holding only lines is named "roads";
                    // with lines and points it gives "roads_LineString" and "roads_Point". With
                    // shapefile base "out", the first group is "out" and later ones look like
                    // "out_roads_Point".
                    var name = baseName == null
                        ? g.Layer.Name + (groups.Count(x => x.Layer == g.Layer) > 1 ? "_" + kind : "")
                        : i == 0 ? baseName : $"{baseName}_{g.Layer.Name}_{kind}";
                    // A null map leaves the projection null, and coordinates are then written as
                    // held.
                    WriteLayer(ds.CreateLayer(name, wgs84, g.Kind, null) ?? throw new IOException($"OGR cannot create layer \"{name}\""),
                        g.Features, map?.Projection);
                    // Reports percent done after each group, so group 2 of 4 reports 50. A true
                    // reply cancels and returns false, and the layers already written stay in the
                    // data source.
                    if (progress?.ReportProgress((i + 1) * 100 / groups.Count, name) == true)
                        return false;
                }
            }
            // Also returns true when there were no groups to write.
            return true;
        }

        /// <summary>Features in a map are held in its projection: they are written unprojected.</summary>
        private static void WriteLayer(OgrLayer layer, List<DataFeature> features, IProjection projection)
        {
            // one field for the name, then every field the features carry, typed from its first value
            var fields = new List<string> { NAME_FIELD };
            // The name field is created first so it gets index 0, which SetField(0, ...) below
            // depends on. The fields list mirrors OGR's field order from here on.
            using (var fd = new FieldDefn(NAME_FIELD, FieldType.OFTString))
                layer.CreateField(fd, 1);
            // Each field's type comes from the first value seen under its name; later values are
            // written through whichever SetField overload matches their own type.
            foreach (var field in features.Where(f => f.Fields != null).SelectMany(f => f.Fields.OfType<Field>()))
            {
                if (fields.Contains(field.Name))
                    continue;
                fields.Add(field.Name);
                using (var fd = new FieldDefn(field.Name, GetFieldType(field.Contents)))
                    layer.CreateField(fd, 1);
            }

            var defn = layer.GetLayerDefn();
            foreach (var feature in features)
                using (var f = new OgrFeature(defn))
                using (var geom = ToOgr(feature.Geometry, string.IsNullOrEmpty(feature.Geometry.SRS) ? null : projection))
                {
                    f.SetGeometry(geom);
                    if (feature.Name != null)
                        f.SetField(0, feature.Name);
                    foreach (var field in feature.Fields?.OfType<Field>() ?? Enumerable.Empty<Field>())
                    {
                        // IndexOf returns the position recorded while creating fields, which
                        // matches the OGR field index because both follow the same order.
                        var i = fields.IndexOf(field.Name);
                        switch (field.Contents)
                        {
                            case null: break;
                            case int v: f.SetField(i, v); break;
                            // short and float widen to the int and double SetField overloads.
                            case short v: f.SetField(i, v); break;
                            case long v: f.SetField(i, (double)v); break;
                            case double v: f.SetField(i, v); break;
                            case float v: f.SetField(i, v); break;
                            default: f.SetField(i, field.Contents.ToString()); break;
                        }
                    }
                    // A nonzero OGR error code means the write failed. The exception stops this
                    // layer and any groups after it.
                    if (layer.CreateFeature(f) != 0)
                        throw new IOException("OGR cannot write feature " + feature.Name);
                }
        }

        /// <summary>
        /// Mirrors GetValue on import; null and any other type fall to OFTString.
        /// </summary>
        private static FieldType GetFieldType(object value)
        {
            switch (value)
            {
                case int _:
                case short _: return FieldType.OFTInteger;
                case long _: return FieldType.OFTInteger64;
                case double _:
                case float _: return FieldType.OFTReal;
                default: return FieldType.OFTString;
            }
        }

        private static wkbGeometryType GetKind(DataGeometry geometry)
        {
            switch (geometry)
            {
                case Point _: return wkbGeometryType.wkbPoint;
                case LineString _: return wkbGeometryType.wkbLineString;
                case Polygon _: return wkbGeometryType.wkbPolygon;
                case MultiPoint _: return wkbGeometryType.wkbMultiPoint;
                case MultiLineString _: return wkbGeometryType.wkbMultiLineString;
                case MultiPolygon _: return wkbGeometryType.wkbMultiPolygon;
                // Anything else gets wkbUnknown, which keeps those features out of export.
                default: return wkbGeometryType.wkbUnknown;
            }
        }

        private static OgrGeometry ToOgr(DataGeometry geometry, IProjection projection)
        {
            void Add(OgrGeometry g, Point p)
            {
                // Each vertex is unprojected when a projection is given. Only X and Y are written,
                // so Z is dropped.
                var ll = projection == null ? p : projection.Unproject(p.X, p.Y);
                g.AddPoint_2D(ll.X, ll.Y);
            }

            // A ring inside a polygon has to be an OGR linear ring; every other geometry takes its
            // OGR type from GetKind.
            var geom = new OgrGeometry(geometry is LinearRing ? wkbGeometryType.wkbLinearRing : GetKind(geometry));
            switch (geometry)
            {
                case Point p:
                    Add(geom, p);
                    break;
                case LineString l:
                    foreach (var p in l.Vertices)
                        Add(geom, p);
                    break;
                case Polygon p:
                    // The exterior ring is added first and then the holes, which is the order
                    // import reads them; a null hole list counts as none.
                    foreach (var ring in new[] { p.ExteriorRing }.Concat(p.InteriorRings ?? new LinearRingCollection()))
                        geom.AddGeometryDirectly(ToOgr(ring, projection));
                    // Appends the first point to any ring whose last point differs, since OGR
                    // polygons need closed rings.
                    geom.CloseRings();
                    break;
                case Geometries g:
                    foreach (var part in g.Collection)
                        geom.AddGeometryDirectly(ToOgr(part, projection));
                    break;
            }
            // The caller owns the returned geometry; WriteLayer disposes it through its using
            // block.
            return geom;
        }

        #endregion
    }
}
