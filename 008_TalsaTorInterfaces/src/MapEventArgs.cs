/*
 * Event data carrying one map, exposed as Map, with a settable boolean Flag.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class MapEventArgs : EventArgs<IMap>
  {
    [DebuggerStepThrough]
    public MapEventArgs(IMap map) : base(map)
    {
    }

    public IMap Map => this.Value;

    public bool Flag { get; set; }
  }
}
