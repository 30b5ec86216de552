using System;
using System.Windows.Forms;
using TalsaTor.Data;
using TalsaTor.Interfaces;
namespace TalsaTor.Core
{
  /// <summary>
  /// Copies a layer to the clipboard
  /// </summary>
  public class CopyLayer : Command
  {
    private readonly ILayer m_layer;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="layer">layer to copy</param>
    public CopyLayer(ILayer layer) => m_layer = layer ?? throw new ArgumentNullException(nameof(layer));

    /// <summary>
    /// Execute the command
    /// </summary>
    /// <param name="controller">data/plugin/ui control</param>
    public override bool Execute(IController controller)
    {
      try
      {
        // The layer is stored on the clipboard as XML under the Layer format; a failure here makes
        // CutLayer keep the layer.
        Clipboard.SetData(ClipboardDataTypes.Layer, m_layer.ToXml());
        return true;
      }
      catch (Exception ex)
      {
        // This log line reads m_layer.Map.Name, so a layer with no map throws again from inside
        // the catch.
        Trace.TraceError("CopyLayer.Execute: copying layer {0} from Map {1}:\r\n{2}", m_layer.Name, m_layer.Map.Name, ex);
        return false;
      }
    }
  }
}
