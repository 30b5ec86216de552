/*
 * Extension methods for the data layer: they turn points and extents into geometry features, prune
 * boolean fields that hold their default, search and clear features, save plugins, and load layer
 * and map files. The two loaders store the deserialized object in the path's Tag, so later calls
 * return it without reading the file again. GetImage likewise caches layer icons per layer Type in
 * a static dictionary. Loading and imaging catch their exceptions, trace them and return null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Data
{
  public static class Extensions
  {
    /// <summary>
    /// A null colour counts as transparent.
    /// </summary>
    public static bool IsTransparent(this ColourType colour) => colour == null ? true : colour.IsTransparent;

    /// <summary>
    /// Drops IsReadOnly and ReadOnly only when they hold false, so a true flag stays in the
    /// collection; the same instance is returned, or null for null input.
    /// </summary>
    public static IFieldCollection RemoveUnusedFields(this IFieldCollection fields)
    {
      if (fields == null)
        return fields;
      fields.RemoveIfDefault("IsReadOnly", false);
      fields.RemoveIfDefault("ReadOnly", false);
      return fields;
    }

    /// <summary>Gets the given boolean value and removes it if it is equal to the given default value.</summary>
    /// <param name="fields">The collection to check.</param>
    /// <param name="name">The field name.</param>
    /// <param name="def">The default value.</param>
    public static void RemoveIfDefault(this IFieldCollection fields, string name, bool def)
    {
      // num ends as 1 only when a value is present and equals def. For example, a stored false
      // with def false removes the field, while a stored true or an absent value leaves the
      // collection unchanged.
      bool? nullable = fields.Get<bool?>(name);
      int num;
      if (nullable.HasValue)
      {
        bool? valueOrDefault = nullable;
        bool flag = def;
        num = valueOrDefault.GetValueOrDefault() == flag & valueOrDefault.HasValue ? 1 : 0;
      }
      else
        num = 0;
      if (num == 0)
        return;
      fields.Remove(name);
    }

    public static IEnumerable<Point> ToGeometryPoints(this IEnumerable<IPointD> points) => points == null ? Enumerable.Empty<Point>() : points.Select(x => new Point(x));

    public static IFeature ToFeature(this Extents extents, IStyle style = null, string name = null)
    {
      // The corners are listed top-left, top-right, bottom-right, bottom-left, so the outline goes
      // round the rectangle without crossing itself.
      PolygonFeature feature = new PolygonFeature((IEnumerable<Point>) new Point[4]
      {
        extents.TopLeft.ToPoint(),
        extents.TopRight.ToPoint(),
        extents.BottomRight.ToPoint(),
        extents.BottomLeft.ToPoint()
      });
      feature.Name = name;
      feature.Text = "{Name}";
      // A style that is not a Style instance becomes null here, leaving the feature without a
      // style.
      feature.Style = style as Style;
      return feature;
    }

    /// <summary>Removes all features that match the specified predicate from the list.</summary>
    /// <param name="features">The list to search.</param>
    /// <param name="predicate">The predicate to use to find the items to remove.</param>
    /// <returns>The total number of removed features.</returns>
    public static int RemoveAll(this List<Feature> features, Predicate<Feature> predicate)
    {
      // Matches are copied to a list first so the removal loop never changes features while it is
      // being enumerated. A feature stored twice matches twice and both copies are removed, so the
      // count includes duplicates.
      IEnumerable<Feature> source = ((IEnumerable<Feature>) features).Where<Feature>((System.Func<Feature, bool>) (x => predicate(x))).ToList<Feature>();
      foreach (Feature feature in source)
        features.Remove(feature);
      int num = source.Count<Feature>();
      return num;
    }

    /// <summary>Projects the feature data using the given projection.</summary>
    /// <param name="data">The feature data.</param>
    /// <param name="projection">The projection.</param>
    public static void Project(this FeaturesData data, IProjection projection) => data.ForEach((System.Action<Feature>) (f => f.Project(projection)));

    /// <summary>
    /// Clears selection and the cached style, then recurses into FeatureGroup children so a whole
    /// nested group is reset.
    /// </summary>
    public static void ClearSelected(this IFeature feature)
    {
      feature.IsSelected = false;
      feature.CachedStyle = (IStyle) null;
      if (!(feature is FeatureGroup featureGroup))
        return;
      featureGroup.ForEach((System.Action<IFeature>) (x => x.ClearSelected()));
    }

    /// <summary>Searches the given sources for features using the given query predicate.</summary>
    /// <param name="containers">The containers to search.</param>
    /// <param name="query">The query.</param>
    /// <returns>The found features.</returns>
    public static List<IFeature> Search(this IEnumerable<IFeatureContainer> containers, Predicate<IFeature> query) => containers.SelectMany<IFeatureContainer, IFeature>((System.Func<IFeatureContainer, IEnumerable<IFeature>>) (x => x.Features)).Where<IFeature>((System.Func<IFeature, bool>) (x => query(x))).ToList<IFeature>();

    /// <summary>Converts a plugin back to a plugin config implementation</summary>
    public static PluginData Save(this IPlugin plugin)
    {
      // Scalar properties are copied one to one; Fields get separate handling below.
      PluginData pluginData = new PluginData()
      {
        Name = plugin.Name,
        Key = plugin.Key,
        Type = plugin.Type,
        Assembly = plugin.Assembly,
        Enabled = plugin.Enabled,
        Any = plugin.Any,
        ID = plugin.ID,
        Version = plugin.Version,
        Description = plugin.Description
      };
      // Fields are copied only when the plugin has some, and the second check also nulls a copy
      // that is empty. PluginData therefore never holds an empty field collection.
      pluginData.Fields = Extensions.IsNullOrEmpty(plugin.Fields) ? (FieldCollection) null : new FieldCollection(plugin.Fields);
      if (Extensions.IsNullOrEmpty((IFieldCollection) pluginData.Fields))
        pluginData.Fields = (FieldCollection) null;
      return pluginData;
    }

    /// <summary>
    /// With no offset, or with no alignment specified, MiddleCenter is used.
    /// </summary>
    public static ContentAlignmentType GetAlignment(this OffsetType offset) => offset != null && offset.AlignmentSpecified ? (ContentAlignmentType) offset.Alignment : ContentAlignmentType.MiddleCenter;

    public static IEnumerable<PointF> ToPointFEnumerable(this IEnumerable<PointDType> c) => c.Select<PointDType, PointF>((System.Func<PointDType, PointF>) (x => (PointF) x));

    public static IEnumerable<PointFType> ToPointFTypeEnumerable(this IEnumerable<PointDType> c) => c.Select<PointDType, PointFType>((System.Func<PointDType, PointFType>) (x => (PointFType) x));

    public static IEnumerable<PointF> ToPointFEnumerable(this IEnumerable<PointFType> c) => c.Select<PointFType, PointF>((System.Func<PointFType, PointF>) (x => (PointF) x));

    public static IEnumerable<PointF> ToPointFEnumerable(this IEnumerable<Coordinate> coordinates) => coordinates.Select<Coordinate, PointF>((System.Func<Coordinate, PointF>) (x => (PointF) x));

    public static IEnumerable<PointDType> ToPointD(this IEnumerable<Coordinate> coordinates) => coordinates.Select<Coordinate, PointDType>((System.Func<Coordinate, PointDType>) (x => (PointDType) x));

    /// <summary>
    /// Two items that both hold Guid.Empty do not count as equal; only matching non-empty IDs do.
    /// </summary>
    internal static bool EqualTo(this IIDBase item, IIDBase other) => item.ID != Guid.Empty && other.ID != Guid.Empty && item.ID == other.ID;

    /// <summary>Checks if the <see cref="Table" /> is null or empty</summary>
    public static bool IsNullOrEmpty(this Table table) => table == null || table.Rows.Count == 0;

    public static bool IsNullOrEmpty(this IFieldCollection fields) => fields == null || fields.Count == 0;

    /// <summary>
    /// Uses path.Path as given, without resolving it against a directory. A missing file, a null
    /// load or an exception returns null with a trace message and caches nothing, so a later call
    /// tries again.
    /// </summary>
    public static LayerData LoadLayerData(this PathType path)
    {
      if (path == (PathType) null)
        return (LayerData) null;
      try
      {
        LayerData tag;
        if (path.Tag is LayerData)
        {
          tag = path.Tag as LayerData;
          return tag;
        }
        if (!File.Exists(path.Path))
        {
          Trace.TraceWarning("PathType.LoadLayerData: Error file \"{0}\" does not exist", (object) path.Path);
          return (LayerData) null;
        }
        tag = Serializable<LayerData>.FromFile(path.Path);
        if (tag == (LayerData) null)
        {
          Trace.TraceWarning("PathType.LoadLayerData: Error loading \"{0}\"", (object) path.Path);
          return (LayerData) null;
        }
        path.Tag = (object) tag;
        return tag;
      }
      catch (Exception ex)
      {
        Trace.TraceError("PathType.LoadLayerData: Error loading {0}:\r\n{1}", (object) path.Name, (object) ex);
        return (LayerData) null;
      }
    }

    public static MapData LoadMapData(this PathType path, string directory)
    {
      try
      {
        // A cached map is returned before the directory is used, so a different directory on a
        // later call has no effect.
        if (path.Tag is MapData)
          return path.Tag as MapData;
        // The file path is resolved against the directory argument, and it also becomes the map's
        // Source.
        string file = System.IO.Path.Combine(directory, path.Path);
        if (!File.Exists(file))
        {
          Trace.TraceWarning("PathType.LoadMapData: Error file \"{0}\" does not exist", (object) file);
          return (MapData) null;
        }
        MapData mapData = Serializable<MapData>.FromFile(file);
        // A null load returns without a trace and without caching, unlike the missing-file case.
        if (mapData == (MapData) null)
          return (MapData) null;
        mapData.Source = file;
        path.Tag = (object) mapData;
        return mapData;
      }
      catch (Exception ex)
      {
        Trace.TraceError("PathType.LoadMapData: Error loading {0}:\r\n{1}", (object) path.Name, (object) ex);
        return (MapData) null;
      }
    }

    /// <summary>
    /// Icons keyed by layer Type, shared by every LayerData and filled lazily by GetImage.
    /// </summary>
    private static readonly Dictionary<string, System.Drawing.Icon> s_layerIcons = new Dictionary<string, System.Drawing.Icon>();

    public static Image GetImage(this LayerData data)
    {
      try
      {
        if (data == (LayerData) null)
          return (Image) null;
        if (data.Icon == null)
        {
          // The icon is cached per layer Type. On a cache miss the new icon is stored both in the
          // cache and on data.
          if (Extensions.s_layerIcons.ContainsKey(data.Type))
            data.Icon = Extensions.s_layerIcons[data.Type];
          else
          {
            // If GetIcon returns null, null is cached for this Type, so later layers of the same
            // Type also get no image.
            data.Icon = data.GetIcon();
            Extensions.s_layerIcons.Add(data.Type, data.Icon);
          }
        }
        // ToBitmap makes a new bitmap on each call, so the caller owns the returned Image while
        // the cached icon stays shared.
        return data.Icon?.ToBitmap();
      }
      catch (Exception ex)
      {
        Trace.TraceError("LayerData.GetImage: Error loading layer:\r\n{0}", (object) ex);
        return (Image) null;
      }
    }

    /// <summary>
    /// A map's image is its first layer's image; a null map, null layers or an empty list give
    /// null.
    /// </summary>
    public static Image GetImage(this MapData data) => data?.Layers?.FirstOrDefault<LayerData>()?.GetImage();

    /// <summary>
    /// Null or empty input gives Extents.Empty; otherwise every feature's extents are combined with
    /// UnionAll. Count walks the sequence once before the union walks it again.
    /// </summary>
    public static Extents GetExtents(this IEnumerable<IFeature> features) => features == null || features.Count<IFeature>() == 0 ? Extents.Empty : features.Select<IFeature, Extents>((System.Func<IFeature, Extents>) (x => x.Extents)).UnionAll();
  }
}
