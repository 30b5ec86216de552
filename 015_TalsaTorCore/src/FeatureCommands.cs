/*
 * Commands that add features to containers, edit their points, and change their selection,
 * visibility and style, each announcing the change on an event-broker topic. The point edits share
 * ChangeFeature: a subclass first changes the feature, then the base updates the layer's spatial
 * index when there is one and raises the changed event. Adding projects the feature into its map,
 * records its extents and asks for them to be redrawn. Selecting first clears the selection across
 * all maps. Hit testing drops hidden features and then checks each one against a world-unit
 * threshold from the view.
 */
using PrideLix.EventBroker;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class InsertFeature : AddFeature
    {
        /// <summary>
        /// InsertFeature only sets the position that AddFeature uses. A position past the end
        /// appends, and a negative one inserts at the front.
        /// </summary>
        public InsertFeature(IFeature feature, IFeatureContainer featureContainer, int index) : base(feature, featureContainer) => m_index = index;

    }
    public class AddFeature : Command<IFeature>
    {
        protected readonly IFeature m_feature;
        protected readonly IFeatureContainer m_featureContainer;
        /// <summary>
        /// -9999 marks that no index was given, which makes DoAddFeature append instead of insert.
        /// </summary>
        protected int m_index = -9999;

        public AddFeature(IFeature feature, IFeatureContainer featureContainer)
        {
            m_featureContainer = featureContainer ?? throw new System.ArgumentNullException("layer");
            m_feature = feature ?? throw new System.ArgumentNullException(nameof(feature));
        }

        [EventPublication("event:Map/Layer/Feature/Added")]
        public event EventHandler<FeatureLayerEventArgs> FeatureAdded;

        public override IFeature Execute(IController controller)
        {
            try
            {
                // The map is looked up from the container. When no map is found, the feature is
                // still added but not projected, and the refresh is given a null map.
                IMap map = controller.Maps.FindMap(m_featureContainer);
                if (map == null)
                    Trace.TraceError($"AddFeature.Execute: Map is null when trying to remove features");

                if (map != null)
                    map.Project(m_feature);

                // Grab a copy of the extents BEFORE changing the feature to get the extents to be refreshed
                Extents extents = (m_feature as IHasExtents).Extents;

                DoAddFeature(m_featureContainer, m_feature, m_index);

                FeatureAdded?.Invoke(this, new FeatureLayerEventArgs(m_feature, m_featureContainer));

                // This runs as a nested command through the controller, and its boolean result is
                // ignored.
                controller.Execute<bool>(new RefreshExtents(extents, map));
                return m_feature;
            }
            catch (Exception e)
            {
                // Errors are traced and the feature is still returned, so the result alone does
                // not show whether the add succeeded.
                Trace.TraceError($"AddFeature.Execute: Error adding feature \"{m_feature}\"\r\n{e}");
                return m_feature;
            }
        }

        private static void DoAddFeature(IFeatureContainer container, IFeature feature, int index)
        {
            // For a container of 3 features: index 5 appends as the fourth, index -2 inserts at
            // position 0, index 3 reaches Insert(3) and also lands at the end, and index 1 inserts
            // before the current second feature.
            if (index == -9999)
                container.Add(feature);
            else if (index > container.Count)
                container.Add(feature);
            else if (index < 0)
                container.Insert(0, feature);
            else
                container.Insert(index, feature);
        }
    }

    /// <summary>
    /// Change feature base
    /// </summary>
    public class ChangeFeature : Command
    {
        protected readonly IFeature m_feature;
        protected readonly ILayer m_layer;

        public ChangeFeature(ILayer layer, IFeature feature)
        {
            m_layer = layer ?? throw new System.ArgumentNullException(nameof(layer));
            m_feature = feature ?? throw new System.ArgumentNullException(nameof(feature));
        }

        [EventPublication("event:Map/Layer/Feature/Changed")]
        public event EventHandler<FeatureLayerEventArgs> FeatureChanged;

        public override bool Execute(IController controller)
        {
            // Only layers with a spatial index are told about the change. The event is raised in
            // every case and carries just the feature, with no container.
            if (m_layer is IHasSpatialIndex layer)
                layer.Change(m_feature);

            FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(m_feature));
            return true;
        }
    }

    /// <summary>
    /// Add a point to a feature
    /// </summary>
    public class AddPoint : ChangeFeature
    {
        private readonly Coordinate m_point;

        public AddPoint(ILayer layer, IFeature feature, Coordinate point) : base(layer, feature) => m_point = point ?? throw new System.ArgumentNullException(nameof(point));

        public override bool Execute(IController controller)
        {
            // Each point command changes the feature first and then calls the base Execute, so
            // both the spatial index update and the changed event see the new geometry.
            m_feature.Add(m_point);
            return base.Execute(controller);
        }
    }

    public class MovePoint : ChangeFeature
    {
        private readonly Coordinate m_point;
        private readonly int m_index;

        public MovePoint(ILayer layer, IFeature feature, Coordinate point, int index) : base(layer, feature)
        {
            m_point = point ?? throw new System.ArgumentNullException(nameof(point));
            m_index = index;
        }

        public override bool Execute(IController controller)
        {
            // The index goes to the feature as given; this command does no range check of its own.
            m_feature.MoveAt(m_point, m_index);
            return base.Execute(controller);
        }
    }

    /// <summary>
    /// Insert a Point in a Feature
    /// </summary>
    public class InsertPoint : ChangeFeature
    {
        private readonly Coordinate m_point;
        private readonly int m_index;

        public InsertPoint(ILayer layer, IFeature feature, Coordinate point, int index) : base(layer, feature)
        {
            m_point = point ?? throw new System.ArgumentNullException(nameof(point));
            m_index = index;
        }

        public override bool Execute(IController controller)
        {
            m_feature.InsertAt(m_point, m_index);
            return base.Execute(controller);
        }
    }

    /// <summary>
    /// Remove a point from a feature
    /// </summary>
    public class RemoveAt : ChangeFeature
    {
        private readonly int m_index;

        public RemoveAt(ILayer layer, IFeature feature, int index) : base(layer, feature) => m_index = index;

        public override bool Execute(IController controller)
        {
            // The index goes to the feature as given; this command does no range check of its own.
            m_feature.RemoveAt(m_index);
            return base.Execute(controller);
        }
    }

    /// <summary>
    /// Move a feature
    /// </summary>
    public class MoveFeature : ChangeFeature
    {
        private readonly Coordinate m_point;

        public MoveFeature(ILayer layer, IFeature feature, Coordinate point) : base(layer, feature) => m_point = point ?? throw new System.ArgumentNullException(nameof(point));

        public override bool Execute(IController controller)
        {
            m_feature.Move(m_point);
            return base.Execute(controller);
        }
    }

    public class ClearSelected : Command
    {
        private readonly IFeatureContainer m_featureContainer;

        /// <summary>
        /// A null container means the clear covers every layer of every map, through ClearAll.
        /// </summary>
        public ClearSelected(IFeatureContainer featureContainer = null) => m_featureContainer = featureContainer;

        [EventPublication("event:Map/Layer/Feature/SelectionChanged")]
        public event EventHandler<FeatureLayerEventArgs> FeatureSelectionChanged;

        public override bool Execute(IController controller)
        {
            try
            {
                IEnumerable<IFeature> results;

                // With a container, only that container's selection is cleared and no window
                // refresh is requested. The clear-all path asks for a single redraw.
                if (m_featureContainer != null)
                    results = (m_featureContainer as ISupportSelection)?.ClearSelected();
                else
                {
                    // On this path m_featureContainer is null, so each selection event raised
                    // below carries no container.
                    List<IFeature> foundFeatures = ClearAll(controller);
                    results = foundFeatures;
                }

                // do not call RefreshWindow here, we need to be able to change styles based on selection and are calling this function all the time.

                foreach (IFeature feature in results)
                    FeatureSelectionChanged?.Invoke(this, new FeatureLayerEventArgs(feature, m_featureContainer));
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError("ClearSelected.Execute:\r\n{0}", e);
                return false;
            }
        }

        /// <summary>
        /// Clears all selected features and returns them
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        private List<IFeature> ClearAll(IController controller)
        {
            List<IFeature> results = new List<IFeature>();
            foreach (IMap map in controller.Maps) // walk all maps
                foreach (ILayer layer in map.Layers) // walk all layers
                {
                    // A layer can be both kinds. In that case its own selection and those of its
                    // contained layers are all cleared and collected.
                    if (layer is ISupportSelection sl)
                        results.AddRange(sl.ClearSelected());

                    // if container then cascade to contained layers
                    if (layer is ILayerContainer container)
                        results.AddRange(container.ClearSelection());
                }

            // lets redraw all row views since this is a clear all selected. Prevents redraws for each selection search
            controller.Execute<bool>(new RefreshWindow());
            return results;
        }
    }

    public class EditFeature : Command
    {
        /// <summary>
        /// These are not readonly because Execute fills in whichever of layer or feature the
        /// constructor left out. A second Execute therefore reuses the values found by the first.
        /// </summary>
        private ILayer m_layer;
        private IFeature m_feature;

        public EditFeature(ILayer layer) => m_layer = layer ?? throw new System.ArgumentNullException(nameof(layer));

        public EditFeature(IFeature feature) => m_feature = feature ?? throw new System.ArgumentNullException("layer");

        public override bool Execute(IController controller)
        {
            try
            {
                if (m_layer == null && m_feature == null)
                    return false;

                // Given a feature, its layer is found through the maps. Given a layer, the first
                // selected feature on that layer is edited.
                if (m_layer == null)
                    m_layer = controller.Maps.FindLayer(m_feature);

                if (m_feature == null)
                    m_feature = (m_layer as ISupportSelection)?.GetSelected().FirstOrDefault();

                if (m_feature == null || m_layer == null)
                {
                    Trace.TraceWarning($"{nameof(EditFeature)}.{nameof(Execute)}: No features selected on layer");
                    return false;
                }

                // A layer that is not visible is refused before any plugin is looked up.
                if (!m_layer.Visible)
                {
                    Trace.TraceWarning($"EditFeature.Execute: Layer is not visible");
                    return false;
                }

                // Get the edit type based on the feature being edited
                IFeatureEditPlugin plugin = controller.PluginManager.GetPlugins<IFeatureEditPlugin>().Where(x => x.EditType == m_feature.ResolveType()).FirstOrDefault();

                // The plugin is chosen by matching its EditType to the feature's resolved type.
                // When several match, the first one the plugin manager returns is used.
                if (plugin == null)
                {
                    Trace.TraceError($"EditFeature.Execute: edit plugin cannot be found when trying to edit feature");
                    return false;
                }

                var feat = m_feature as IHasState;
                    // The editing flag is set before the plugin's Edit is called.
                    feat.IsEditing = true;

                IMapView mapView = controller.GetActiveMapView(m_layer.Map);

                plugin.Edit(mapView, m_layer, m_feature);
                // use the window to refresh the draw as some operations like Layer/Hide don't propogate to on screen testures
                controller.Execute<bool>(new RefreshWindow(mapView));
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError($"EditFeature.Execute: Error editing feature\r\n{e}");
                return false;
            }
        }
    }

    /// <summary>
    /// Hide or show a feature
    /// </summary>
    public class HideFeature : Command
    {
        private readonly IFeature m_feature;
        private readonly bool m_hide;

        public HideFeature(IFeature feature, bool hide)
        {
            m_feature = feature ?? throw new System.ArgumentNullException(nameof(feature));
            m_hide = hide;
        }

        [EventPublication("event:Map/Layer/Feature/Changed")]
        public event EventHandler<FeatureLayerEventArgs> FeatureChanged;

        public override bool Execute(IController controller)
        {
            // Only the concrete Feature type has the Hidden flags, so any other feature returns
            // false without an event. Both flags receive the same value, so showing a feature also
            // clears HiddenSpecified.
            Feature feature = m_feature as Feature;
            if (feature == null)
                return false;

            feature.Hidden = m_hide;
            feature.HiddenSpecified = m_hide;

            // The event carries the layer that holds the feature, or null when none is found.
            IFeatureContainer container = controller.Maps.FindLayer(m_feature) as IFeatureContainer;

            FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(feature, container));
            return true;
        }
    }
    /// <summary>
    /// Hit test feature
    /// </summary>
    public class HitTest : Command<IFeature>
    {
        private readonly IMapView m_mapView;
        private readonly Coordinate m_coordinate;
        private readonly ILayer m_layer;

        public HitTest(IMapView mapView, Coordinate coordinate, ILayer layer = null)
        {
            m_mapView = mapView;
            m_coordinate = coordinate;
            m_layer = layer;
        }

        public override IFeature Execute(IController controller)
        {
            // Return nothing for an empty coordinate
            if (m_coordinate.IsNullOrEmpty())
                return null;

            // Hit Test the quad trees and get a list of features
            IEnumerable<IFeature> features;
            // Candidates are the non-hidden features inside the view's visible extents. With no
            // map view, or no extents, all non-hidden features of the layer are searched instead.
            Extents extents = m_mapView?.Viewport.Extents;
            if (extents != null && extents != (Extents)null)
            {
                // search the actual spatial extents in the layer
                features = (m_layer as IHasSpatialIndex)?.HitTest(extents).Where(x => x.Hidden == false);
            }
            else
            {
                // We're in LOD and we do not have valid extents so search all items because they are on screen
                features = (m_layer as IFeatureContainer)?.Search(x => x.Hidden == false);
            }

            // check to see if we found anything
            if (features == null || features.Count() == 0)
                return null;

            // Get the threshold
            double threshold = m_mapView.GetWorldThreshold();

            // Return the first feature hit within the world threshold
            IFeature found = features.FirstOrDefault(x => x.Hit(m_coordinate, threshold));
            // Features are tested in the order the index or search returned them, so where shapes
            // overlap, the first one hit wins. Null means nothing was within the threshold, or the
            // layer supports neither lookup.
            return found;
        }
    }

    public class SelectFeature : Command
    {
        private readonly IFeature m_feature;
        /// <summary>
        /// This is not readonly because Execute fills it from the maps when only a feature was
        /// given.
        /// </summary>
        private ILayer m_layer;

        public SelectFeature(IFeature feature) => m_feature = feature ?? throw new System.ArgumentNullException(nameof(feature));

        public SelectFeature(ILayer layer, IFeature feature) : this(feature) => m_layer = layer ?? throw new System.ArgumentNullException(nameof(layer));

        [EventPublication("event:Map/Layer/Feature/SelectionChanged")]
        public event EventHandler<FeatureLayerEventArgs> FeatureSelectionChanged;

        public override bool Execute(IController controller)
        {
            // first clear the previous selection
            controller.Execute<bool>(new ClearSelected());

            // check parentage
            if (m_layer == null)
                m_layer = controller.Maps.FindLayer(m_feature);

            // The earlier selection has already been cleared at this point, so a failed lookup
            // leaves nothing selected.
            if (m_layer == null)
            {
                Trace.TraceError("SelectFeature.Execute: layer is null");
                return false;
            }

            // now mark the feature as selected and execute
            controller.Maps.Active = m_layer.Map;
            // The map and the layer become active even when the feature turns out to be already
            // selected.
            m_layer.IsActive = true;

            // The select call and the event happen only when the feature is not marked selected
            // after the clear above. The select call takes effect only on a layer that supports
            // selection.
            if (m_feature.IsSelected == false)
            {
                (m_layer as ISupportSelection)?.Select(m_feature);
                FeatureSelectionChanged?.Invoke(this, new FeatureLayerEventArgs(m_feature, m_layer as IFeatureContainer));
            }

            return true;
        }
    }

    /// <summary>
    /// Triggers the Event to Change the Feature Style
    /// </summary>
    public class SetFeatureStyle : Command
    {
        private readonly IFeature m_feature;
        private readonly IStyle m_style;

        public SetFeatureStyle(IFeature feature, IStyle style)
        {
            m_feature = feature ?? throw new System.ArgumentNullException(nameof(feature));
            m_style = style ?? throw new System.ArgumentNullException(nameof(style));
        }

        [EventPublication("event:Map/Layer/Feature/Changed")]
        public event EventHandler<FeatureLayerEventArgs> FeatureChanged;

        public override bool Execute(IController controller)
        {
            // add style to feature
            m_feature.Style = m_style;
            // The cached style is reset, so no previously cached value stays alongside the new
            // style.
            m_feature.CachedStyle = null;
            
            // The event carries the feature's layer, or null when the feature is not found in any
            // map.
            FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(m_feature, controller.Maps.FindLayer(m_feature) as IFeatureContainer));
            return true;
        }
    }
}
