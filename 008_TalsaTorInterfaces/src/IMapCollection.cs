/*
 * List of maps with one Active map, plus a Contains by string key beside IList's own Contains.
 */
using System;
using System.Collections.Generic;

namespace TalsaTor.Interfaces
{
    public interface IMapCollection : IList<IMap>
    {
        IMap Active { get; set; }
        bool Contains(String key);
    }
}
