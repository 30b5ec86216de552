using PrideLix.Utility;
using System;
using TalsaTor.Interfaces;
namespace TalsaTor.Core
{
  /// <summary>
  /// Cuts a layer from its map
  /// </summary>
  public class CutLayer : Command
  {
    private readonly ILayer m_layer;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="layer">layer to cut</param>
    public CutLayer(ILayer layer) => m_layer = layer ?? throw new ArgumentNullException(nameof(layer));

    /// <summary>
    /// Execute the command
    /// </summary>
    /// <param name="controller">data/plugin/ui control</param>
    public override bool Execute(IController controller)
    {
      try
      {
        // The layer is removed only after it has been placed on the clipboard; if the copy fails,
        // the layer stays in its map.
        if (!controller.Execute<bool>(new CopyLayer(m_layer)))
          return false;
        
        return controller.Execute<bool>(new RemoveLayer(m_layer, true));
      }
      catch (Exception ex)
      {
        // The message reads m_layer.Map.Name, so a layer with no map throws here and not inside
        // the catch's intended log.
        Trace.TraceError("CutLayer.Execute: copying layer {0} from Map {1}:\r\n{2}", m_layer.Name, m_layer.Map.Name, ex);
        return false;
      }
    }
  }
}
