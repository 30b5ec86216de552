/*
 * Returns a properties control for a given layer.
 */
namespace TalsaTor.Interfaces.UI
{
    public interface ILayerUI
    {
        ILayerControl Properties(ILayer layer);
    }
}
