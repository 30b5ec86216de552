using System.Collections.Generic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// An index of items by their extents, created by <see cref="SpatialIndexFactory{T}"/>.
    /// </summary>
    public interface ISpatialIndex<T> where T : IHasExtents
    {
        Extents Extents { get; }
        int Count { get; }
        void Insert(T item);
        ISpatialIndex<T> InsertRange(IEnumerable<T> range);
        bool Remove(T item);
        void Change(T item);
        void Clear();
        List<T> Query(Extents area);
        List<T> Query(T item);
        List<T> Query(IPointD point);
    }
}
