/*
 * Event data carrying one layer, exposed as Layer, with a settable boolean Flag.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class LayerEventArgs : EventArgs<ILayer>
  {
    [DebuggerStepThrough]
    public LayerEventArgs(ILayer layer) : base(layer)
    {
    }

    public ILayer Layer => this.Value;
    public bool Flag { get; set; }
  }
}
