/*
 * Collection of IPath entries looked up by name, as used for IMap.Attachments. It has separate Add
 * and AddOrUpdate calls, removal by item or by name, and a Count.
 */
using System.Collections.Generic;

namespace TalsaTor.Interfaces
{
    public interface IPathCollection : IEnumerable<IPath>
    {
        void Add(IPath attachment);

        void AddOrUpdate(IPath attachment);

        void Remove(IPath attachment);

        void Remove(string name);

        bool ContainsPath(string name);

        IPath Find(string name);

        void AddRange(System.Collections.Generic.IEnumerable<IPath> collection);

        int Count { get; }
    }
}
