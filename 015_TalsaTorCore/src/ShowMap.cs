using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Common.Properties;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// Shows a map
  /// </summary>
  /// 
  public class ShowMap : Command<IMap>
  {
    private readonly IMap m_map;
    private readonly ILayerContainer m_hasLayers;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="map">map to show</param>
    public ShowMap(IMap map) => m_map = map ?? throw new ArgumentNullException(nameof(map));
    

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="hasLayers"></param>
    public ShowMap(ILayerContainer hasLayers)
    {
      // A layer container is turned into its map: for a layer, the map it belongs to; for a map,
      // itself; any other container is rejected.
      m_hasLayers = hasLayers ?? throw new ArgumentNullException(nameof(hasLayers));

      if (m_hasLayers is ILayer)
        m_map = (m_hasLayers as ILayer).Map;
      else if (m_hasLayers is IMap)
        m_map = m_hasLayers as IMap;
      else
        throw new ArgumentException(nameof(hasLayers));
    }

    /// <summary>
    /// Raised when the progress form should be shown
    /// </summary>
    [EventPublication(EventTopicNames.ProgressStart)]
    public event EventHandler<ProgressParametersEventArgs> StartProgressForm;

    /// <summary>
    /// Raised when the progress form should be closed
    /// </summary>
    [EventPublication(EventTopicNames.ProgressEnd)]
    public event EventHandler StopProgressForm;

    /// <summary>
    /// Actual execution
    /// </summary>
    /// <param name="controller"></param>
    public override IMap Execute(IController controller)
    {
      if (m_map == null) throw new ArgumentNullException(nameof(m_map));

      // A map shown here is also registered with the controller if it is not there yet; its
      // layers then get the controller and are initialized, as added layers are. One layer
      // failing to initialize is logged and does not stop the rest.
      if (!controller.Maps.Contains(m_map))
      {
        controller.Maps.Add(m_map);
        foreach (var layer in m_map.Layers)
        {
          try
          {
            (layer as IControllable)?.SetController(controller);
            layer.Initialize();
          }
          catch (Exception e)
          {
            Trace.TraceError("ShowMap.Execute: Error initializing layer {0}:\r\n{1}", layer.Name, e);
          }
        }
      }

      // The progress text is the map's source path, or its name when there is no source.
      ProgressFormParameters pfp = new ProgressFormParameters("Showing Map", "Showing Map...",
        m_map.Source.IsNullOrEmpty() ? m_map.Name : m_map.Source, Resources.MapNew, ProgressBarStyle.Marquee)
      { ShowCancelButton = false };

      // The "SHOW_MAP" timer is stopped in the finally block, so the time is logged even when
      // showing fails.
      Singleton<TimeEvent>.Instance.Start("SHOW_MAP");

      try
      {
        StartProgressForm?.Invoke(this, pfp.ToEventArgs());
        controller.ShowMap(m_map);
      }
      finally
      {
        StopProgressForm?.Invoke(this, EventArgs.Empty);
        Trace.TraceInformation("ShowMap.Execute: time {0} ms", Singleton<TimeEvent>.Instance.Stop("SHOW_MAP"));
      }

      return m_map;
    }
  }
}
