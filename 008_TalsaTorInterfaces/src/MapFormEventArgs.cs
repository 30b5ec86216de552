/*
 * Event data carrying a map form, exposed as MapForm.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class MapFormEventArgs : EventArgs<IMapForm>
  {
    [DebuggerStepThrough]
    public MapFormEventArgs(IMapForm form) : base(form)
    {
    }

    public IMapForm MapForm => Value;
  }
}
