/*
 * Event data carrying a layer collection, exposed as Collection over the base Value.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class LayerCollectionEventArgs : EventArgs<ILayerCollection>
  {
    [DebuggerStepThrough]
    public LayerCollectionEventArgs(ILayerCollection collection) : base(collection)
    {
    }

    public ILayerCollection Collection => this.Value;
  }
}
