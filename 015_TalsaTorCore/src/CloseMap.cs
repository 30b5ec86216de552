using System;
using TalsaTor.Common;
using TalsaTor.Interfaces;
namespace TalsaTor.Core
{
  /// <summary>
  /// Closes a map
  /// </summary>
  public class CloseMap : Command
  {
    private readonly IMap m_map;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="map">map to close</param>
    public CloseMap(IMap map) => m_map = map ?? throw new ArgumentNullException(nameof(map));

    /// <summary>
    /// Executes the command
    /// </summary>
    /// <param name="controller">the data interface</param>
    public override bool Execute(IController controller)
    {
      // A map with no open window is not an error; the command reports success either way.
      controller.UIManager.FindWindow(m_map)?.Close();
      return true;
    }
  }
}
