/*
 * Event data carrying a map collection, exposed as MapCollection.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class MapCollectionEventArgs : EventArgs<IMapCollection>
  {
    [DebuggerStepThrough]
    public MapCollectionEventArgs(IMapCollection collection) : base(collection)
    {
    }

    public IMapCollection MapCollection => Value;
  }
}
