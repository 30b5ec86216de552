using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using System.Linq;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// The command to add a layer to a map or other sort of container
  /// </summary>
  public class AddLayer : Command<ILayer>
  {
    /// <summary>
    /// Filled from the controller's active container on the first Execute and kept afterwards, so a
    /// rerun of this command instance goes to the same container.
    /// </summary>
    private ILayerContainer m_target;
    private readonly ILayer m_source;
    private readonly bool m_showMap;
    private readonly bool m_refreshWindow;
    private readonly bool m_zoomTo=true;

    /// <summary>
    /// Adds a map to a display, the maps already in the display or the active display
    /// </summary>
    /// <param name="layer">layer to add</param>
    /// <param name="target">Map or group</param>
    /// <param name="showMap">show the map</param>
    /// <param name="refreshWindow">refresh the map</param>
    /// <param name="zoomTo">zoomto extents of the layer</param>
    public AddLayer(ILayer layer,ILayerContainer target=null, bool showMap=false, bool refreshWindow=false, bool zoomTo=true)
    {
      m_target = target;
      m_source = layer ?? throw new ArgumentNullException(nameof(layer));
      m_showMap = showMap;
      m_refreshWindow = refreshWindow;
      m_zoomTo = zoomTo;
    }

    private CommandParam<ILayer> ShowPropertiesCommand { get; set; }

    /// <summary>
    /// Layer is being added to the collection
    /// </summary>
    [EventPublication(EventTopicNames.LayerAdding)]
    public event EventHandler<LayerEventArgs> LayerAdding;
    
    /// <summary>
    /// If Adding layer, displays/shows the Layer
    /// </summary>
    /// <param name="controller"></param>
    public override ILayer Execute(IController controller)
    {
      // Any exception is shown to the user and turns into a null result, whereas the early exits
      // below return the layer itself.
      try
      {
        Trace.TraceVerbose("AddLayer.Execute: Adding a layer");

        if (m_target == null)
          m_target = controller.GetActiveContainer();

        if(m_target == null)
        {
          Trace.TraceError("AddLayer.Execute: target is null when adding layer");
          return m_source;
        }

        // A LayerAdding subscriber can veto the add by clearing Flag; the layer is then returned
        // without being added.
        if (!RaiseLayerAdding(m_source))
          return m_source;

        // The controller is handed over before naming and adding, so the layer can already reach
        // it while it is being added.
        if (m_source is IControllable control)
          control.SetController(controller);

        // Only an empty name is replaced; the container picks the new name from the layer type, so
        // the layer ends up with a name unique within that container.
        if (m_source.Name.IsNullOrEmpty())
          m_source.Name = m_target.CreateLayerName(m_source.GetType(), m_source.Name);

        // A layer already in the target is left alone; no second copy is added and nothing after
        // this point runs.
        if (m_target.Contains(m_source))
        {
          Trace.TraceInformation("AddLayer.Execute: Error: target \"{0}\" already contains \"{1}\"", m_target, m_source);
          return m_source;
        }

        DoAdd(controller,m_target, m_source);

        if (m_showMap)
        {
          Trace.TraceInformation("AddLayer.Execute: showing map");
          controller.Execute<IMap>(new ShowMap(m_target));
        }

        // Runs only when a properties command has been set and the layer asks for it; the same
        // command object is reused with its Parameter swapped for this layer.
        if(ShowPropertiesCommand!=null && m_source.ShowProperties)
        {
          ShowPropertiesCommand.Parameter = m_source;
          controller.Execute<bool>(ShowPropertiesCommand);
        }
        
        if (m_zoomTo)
        {
          Trace.TraceInformation("AddLayer.Execute: zooming to extents");
          controller.Execute<bool>(new ZoomToExtents(m_source.Extents));
        }

        if (m_refreshWindow)
        {
          Trace.TraceInformation("AddLayer.Execute: refreshing window");
          // The cast yields null when the target is a group rather than a map.
          controller.Execute<bool>(new RefreshWindow(m_target as IMap));
        }

        return m_source;
      }
      catch(Exception ex)
      {
        controller.UIManager.DisplayError(ex, "AddLayer: Error adding layer");
        return null;
      }
    }

    /// <summary>
    /// Adds a new layer to the target
    /// </summary>
    /// <param name="m_target">Target Layer Container - group or map</param>
    /// <param name="m_source">Layer to add</param>
    protected virtual void DoAdd(IController controller, ILayerContainer m_target, ILayer m_source)
    {
      // With the ImportAsFeatureGroup setting on, and both sides being feature containers, the
      // source's contents go in as one feature group, and the layer object itself is never added
      // to the target.
      if(Configuration.Current.Settings.Fields.Get<bool>("ImportAsFeatureGroup")&&
        m_target is IFeatureContainer fc &&
        m_source is IFeatureContainer sourceContainer)
      {
        controller.Execute<IFeature>(new AddFeature(sourceContainer.ToFeatureGroup(), fc));
      }
      else
      {
        m_target.Add(m_source);
        m_source.Initialize();
        m_source.IsActive = true; // for some reason the active layer was not being set
      }
    }

    /// <summary>
    /// Flag starts true, so with no subscribers the add proceeds.
    /// </summary>
    private bool RaiseLayerAdding(ILayer layer)
    {
      LayerEventArgs args = new LayerEventArgs(layer) { Flag = true };
      LayerAdding?.Invoke(this, args);
      return args.Flag;
    }
  }
}
