/*
 * Layer commands that insert a layer at a position in a container, redraw the window showing a
 * layer's map, and make a layer and its map active with a selection event. Refresh finds the
 * layer's map and then that map's window through the UI manager. If either is missing, it traces
 * an error and returns false.
 */
using PrideLix.EventBroker;
using System;
using System.Diagnostics;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Insert a new layer into the list at a specific point
    /// </summary>
    public class InsertLayer : AddLayer
    {
        private readonly int m_index;

        public InsertLayer(ILayer layer, ILayerContainer target, int index) : base(layer, target, false, false, true) => m_index = index;

        protected override void DoAdd(IController controller, ILayerContainer target, ILayer source)
        {
            // The index is passed to Insert unchanged, so its range rules are those of the target
            // container.
            target.Insert(m_index, source);
            source.IsActive = true; // activate this layer
        }
    }

    /// <summary>
    /// Refresh a layer
    /// </summary>
    public class RefreshLayer : Command
    {
        private readonly ILayer m_layer;

        public RefreshLayer(ILayer layer) => m_layer = layer ?? throw new System.ArgumentNullException(nameof(layer));

        public override bool Execute(IController controller)
        {
            try
            {
                IMap map = m_layer.Map;
                if (map == null)
                {
                    Trace.TraceError("RefreshLayer.Execute: Error, could not find map when attempting to refresh layer \"{0}\"", m_layer);
                    return false;
                }

                IMapForm mapForm = controller.UIManager.FindWindow(map);
                if (mapForm == null)
                {
                    Trace.TraceError("RefreshLayer.Execute: Error, could not find map window when attempting to refresh layer \"{0}\"", m_layer);
                    return false;
                }

                // Only a window whose control is an IMapView is redrawn, but any other control
                // still returns true.
                if (mapForm.Control is IMapView view)
                    view.RefreshGraphics();

                return true;
            }
            catch (Exception e)
            {
                // Here exceptions are shown to the user through the UI manager, whereas
                // SelectLayer below only traces them.
                controller.UIManager.DisplayError(e, "RefreshFeature.Execute: Error refreshing layer \"{0}\"", m_layer);
                return false;
            }
        }
    }

    /// <summary>
    /// Select a layer
    /// </summary>
    public class SelectLayer : Command
    {
        private readonly ILayer m_layer;

        public SelectLayer(ILayer layer) => m_layer = layer ?? throw new System.ArgumentNullException(nameof(layer));

        [EventPublication("event:Map/Layer/Selected")]
        public event EventHandler<LayerEventArgs> LayerSelected;

        public override bool Execute(IController controller)
        {
            try
            {
                // The active map is set before the layer is activated, and the event fires only
                // after both steps succeed. An exception in either step is traced and returns
                // false without the event.
                controller.Maps.Active = m_layer.Map;
                m_layer.IsActive = true;
                LayerSelected?.Invoke(this, new LayerEventArgs(m_layer));
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError("SelectLayer.Execute: Error selecting a layer\r\n{0}", e);
                return false;
            }
        }
    }
}
