using System;
using System.Collections.Generic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// The command to add a layer to a map or other sort of container
  /// </summary>
  public class AddLayers : Command
  {
    private ILayerContainer m_target;
    private readonly List<ILayer> m_layers = new List<ILayer>();
    private readonly bool m_zoomTo;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="target">target container</param>
    /// <param name="layers">list of layers</param>
    /// <param name="zoomTo">should the window zoomto extents</param>
    public AddLayers(ILayerContainer target, List<ILayer> layers, bool zoomTo = true)
    {
      m_target = target;
      // The caller's list is stored as is, not copied, so changes the caller makes before Execute
      // are seen here.
      m_layers = layers;
      m_zoomTo = zoomTo;
    }

    /// <summary>
    /// Constructor that adds to active map
    /// </summary>
    /// <param name="layers">list of layers to add</param>
    /// <param name="zoomTo">should the window zoomto the extents</param>
    public AddLayers(List<ILayer> layers, bool zoomTo = true)
    {
      m_layers = layers;
      m_zoomTo = zoomTo;
    }

    /// <summary>
    /// If Adding layer, displays/shows the Layer
    /// </summary>
    /// <param name="controller">Controller Interface</param>
    public override bool Execute(IController controller)
    {
      try
      {
        if (m_layers == null)
        {
          Trace.TraceError("AddLayers.Execute: layers are null");
          return false;
        }

        if(m_layers.Count==0)
        {
          Trace.TraceWarning("AddLayers.Execute: no layers in list");
          return false;
        }

        // The fallbacks go in order: active map, then a new map, then give up.
        if (m_target == null)
          m_target = controller.Maps.Active;

        if (m_target == null)
        {
          Trace.TraceWarning("AddLayers.Execute: map is null when adding layer: creating new map");
          m_target = controller.Execute<IMap>(new CreateMap());
        }

        if (m_target == null)
        {
          Trace.TraceError("AddLayers.Execute: map is null when adding layer");
          return false;
        }

        // Each layer is added without show, refresh or zoom, so the view does one zoom to the
        // combined extents and one refresh at the end instead of one per layer.
        m_layers.ForEach(layer => controller.Execute<ILayer>(new AddLayer(layer, m_target, false, false, false)));

       
        if (m_zoomTo)
          controller.Execute<bool>(new ZoomToExtents(m_layers.GetExtents()));

        controller.Execute<bool>(new RefreshWindow(m_target as IMap));

        return true;
      }
      catch (Exception ex)
      {
        controller.UIManager.DisplayError(ex, "AddLayers: Error adding layer");
        return false;
      }
    }
  }
}
