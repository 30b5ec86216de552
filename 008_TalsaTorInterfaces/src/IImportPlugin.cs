using System.Collections.Generic;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Interface for implementing LayerDataImporter plugins.
  /// </summary>
  public interface IImportPlugin : IPlugin, IIDBase, IControllable, IPluginData
  {
    /// <summary>
    /// Filter string for a file dialog.
    /// </summary>
    string Filter { get; }

    /// <summary>
    /// Is the layer data option to be visible in the GUI?
    /// </summary>
    bool Visible { get; }

    List<string> Extensions { get; }

    /// <summary>
    /// Tests whether this importer can handle the connection.
    /// </summary>
    bool CanOpen(string connection);

    /// <summary>
    /// Import the layer data from a source.
    /// </summary>
    List<ILayer> Import(IController controller, string connection = "", bool showUI = true);
  }
}
