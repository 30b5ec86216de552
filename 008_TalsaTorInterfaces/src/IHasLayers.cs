/*
 * Declares members for an identified object that holds a layer collection and adds, removes, finds
 * or inserts layers.
 */
namespace TalsaTor.Interfaces
{
    public interface IHasLayers : IIDBase
    {
        ILayerCollection Layers { get; }

        bool Contains(ILayer layer, bool depth = false);
        bool Remove(ILayer layer);
        void Add(ILayer layer);
        int IndexOf(ILayer layer);
        void Insert(int index, ILayer layer);
    }
}
