using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Lookups of the active map, view, layer and container, and helpers on maps and layers.
    /// </summary>
    public static class Extensions
    {
        #region IController

        public static IMap GetActiveMap(this IController controller) => controller.Maps.Active;

        /// <summary>The active map view showing the map (the active map by default).</summary>
        public static IMapView GetActiveMapView(this IController controller, IMap map = null)
        {
            map = map ?? controller.Maps.Active;
            if (map == null || controller.UIManager == null) return null;
            var active = controller.UIManager.Active<IMapForm>();
            return active != null && active.Map == map ? active : controller.UIManager.FindWindow(map);
        }

        /// <summary>The active layer of the active map; null without a controller (a window not yet bound).</summary>
        public static ILayer GetActiveLayer(this IController controller) => controller?.Maps.Active?.Layers.Active;

        public static T GetActiveLayer<T>(this IController controller) where T : class, ILayer => controller.GetActiveLayer() as T;

        /// <summary>The active layer when it holds layers, else the active map.</summary>
        public static ILayerContainer GetActiveContainer(this IController controller) => controller.Maps.Active?.GetActiveContainer();

        public static ILayerContainer GetActiveContainer(this IMap map) => map.Layers.Active as ILayerContainer ?? map;

        #endregion

        #region IMapView

        /// <summary>The world distance covered by <paramref name="threshold"/> pixels of the view.</summary>
        public static double GetWorldThreshold(this IMapView view, double threshold = 4)
            => Math.Abs(view.ImageToWorld(new PointF((float)threshold, 0)).X - view.ImageToWorld(PointF.Empty).X);

        #endregion

        #region IMapCollection

        public static IMap FindMap(this IMapCollection maps, IFeature feature) => maps.FirstOrDefault(x => x.Layers.FindLayer(feature) != null);

        public static IMap FindMap(this IMapCollection maps, IFeatureContainer container)
            => container is ILayer layer ? maps.FirstOrDefault(x => x.Layers.Contains(layer, true)) : null;

        public static ILayer FindLayer(this IMapCollection maps, IFeature feature)
            => maps.Select(x => x.Layers.FindLayer(feature)).FirstOrDefault(x => x != null);

        public static IHasFeatures FindContainer(this IMapCollection maps, IFeature feature) => maps.FindLayer(feature) as IHasFeatures;

        /// <summary>"Map N" with the lowest N not used by an open map.</summary>
        public static string CreateMapName(this IMapCollection maps)
        {
            var index = 1;
            while (maps.Any(x => x.Name == $"Map {index}")) index++;
            return $"Map {index}";
        }

        #endregion

        #region Layers

        /// <summary>The layer, nested ones included, whose features hold the feature.</summary>
        public static ILayer FindLayer(this ILayerCollection layers, IFeature feature)
            => layers.AllLayers.FirstOrDefault(x => x is IFeatureContainer container && container.Contains(feature));

        public static Extents GetExtents(this ILayerCollection layers, Extents seed = null) => GetExtents((IEnumerable<ILayer>)layers, seed);

        public static Extents GetExtents(this IEnumerable<ILayer> layers, Extents seed = null)
        {
            var result = seed ?? new Extents();
            foreach (var layer in layers)
            {
                var extents = layer.Extents;
                if (!extents.IsNullOrEmpty())
                    result = result.IsNullOrEmpty() ? extents.Clone() : Extents.Union(result, extents);
            }
            return result;
        }

        /// <summary>The layers with the layers of every group following their group.</summary>
        public static List<ILayer> Flatten(this IEnumerable<ILayer> layers)
            => layers.SelectMany(x => new[] { x }.Concat(x is ILayerContainer c ? c.Layers.Flatten() : Enumerable.Empty<ILayer>())).ToList();

        /// <summary>Clears the selection of every nested layer and returns what was selected.</summary>
        public static List<IFeature> ClearSelection(this ILayerContainer container)
            => container.Layers.AllLayers.OfType<ISupportSelection>().SelectMany(x => x.ClearSelected().ToList()).ToList();

        /// <summary>A name for a new layer of the type, unique in the container.</summary>
        public static string CreateLayerName(this ILayerContainer container, Type type, string name)
        {
            var root = name.IsNullOrEmpty() ? type.Name : name;
            var result = root;
            for (var index = 2; container.Layers.Any(x => x.Name == result); index++)
                result = $"{root} {index}";
            return result;
        }

        /// <summary>Gives the layer, and any layers it holds, new IDs.</summary>
        public static ILayer NewIDs(this ILayer layer)
        {
            layer.ID = Guid.NewGuid();
            (layer as ILayerContainer)?.Layers.ToList().ForEach(x => x.NewIDs());
            return layer;
        }

        /// <summary>Registers the layer with the event broker through its controller.</summary>
        public static void Register(this ILayer layer) => GetController(layer)?.Register(layer);

        public static void Unregister(this ILayer layer) => GetController(layer)?.Unregister(layer);

        private static IController GetController(ILayer layer) => (layer as IControllable)?.Controller ?? (layer.Map as Map)?.Controller;

        public static string ToXml(this ILayer layer) => new LayerData(layer).ToXml();

        #endregion

        #region IMap

        /// <summary>Projects the feature into the map's projection.</summary>
        public static void Project(this IMap map, IFeature feature) => feature.Project(map.Projection);

        /// <summary>The directory the map's files are kept in: beside its source, else the current one.</summary>
        public static string GetSaveDirectory(this IMap map)
            => map.Source.IsNullOrEmpty() ? Environment.CurrentDirectory : Path.GetDirectoryName(Path.GetFullPath(map.Source));

        /// <summary>Copies the file into the map's directory and returns its path relative to it.</summary>
        public static string CopyToSaveDirectory(this IMap map, string path)
        {
            var target = Path.Combine(map.GetSaveDirectory(), Path.GetFileName(path));
            if (!string.Equals(Path.GetFullPath(path), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
                File.Copy(path, target, true);
            return Path.GetFileName(path);
        }

        #endregion

        /// <summary>The event arguments that carry the progress form parameters.</summary>
        public static ProgressParametersEventArgs ToEventArgs(this IProgressFormParameters parameters) => new ProgressParametersEventArgs(parameters);

        /// <summary>The tab page with the name, or null.</summary>
        public static TabPage Find(this TabControl.TabPageCollection pages, string name) => pages.Cast<TabPage>().FirstOrDefault(x => x.Name == name);
    }
}
