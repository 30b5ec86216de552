/*
 * An identified owner of a layer collection, with list-style add, insert, remove and lookup of
 * layers.
 */
namespace TalsaTor.Interfaces
{
  public interface ILayerContainer : IIDBase
  {
    ILayerCollection Layers { get; }

    bool Contains(ILayer layer, bool depth = false);

    bool Remove(ILayer layer);

    void Add(ILayer layer);

    int IndexOf(ILayer layer);

    void Insert(int index, ILayer layer);

  }
}
