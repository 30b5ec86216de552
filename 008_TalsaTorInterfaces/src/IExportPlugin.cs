using System;
using System.Collections.Generic;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Interface implemented by layer writers.
  /// </summary>
  public interface IExportPlugin : IPlugin, IIDBase, IControllable, IPluginData
  {
    /// <summary>
    /// Filter string for a file dialog.
    /// </summary>
    string Filter { get; }

    List<string> Extensions { get; }

    /// <summary>
    /// The ID of the glyph to display in the RTK for this readers operations.
    /// </summary>
    Guid LayerID { get; }

    bool Visible { get; }

    /// <summary>
    /// An empty connection and null layers are the defaults; the result reports success.
    /// </summary>
    bool Export(IController controller, string connection = "", IList<ILayer> layers = null);

  }
}
