using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Implemented to provide handlers for keyevents.
  /// </summary>
  public interface IKeyHandler
  {
    /// <summary>
    /// Key handlers receive the map view that raised the event.
    /// </summary>
    void OnKeyDown   (IMapView sender, KeyEventArgs      e);
    void OnKeyPress  (IMapView sender, KeyPressEventArgs e);
    void OnKeyUp     (IMapView sender, KeyEventArgs      e);
  }
}
