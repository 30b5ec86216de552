/*
 * Exposes an IMapNavigator, like the Navigator on IMapView.
 */
namespace TalsaTor.Interfaces.UI
{
    public interface IHasNavigator
    {
        IMapNavigator Navigator { get; }
    }
}
