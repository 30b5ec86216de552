/*
 * Controllable item that is handed its IMapView through InitializeInput.
 */
namespace TalsaTor.Interfaces.UI
{
    public interface ISupportInput : IControllable
    {
        void InitializeInput(IMapView mapView);
    }
}
