/*
 * Event data carrying the list of plugin load errors, exposed as Errors over the base Value.
 */
using PrideLix.EventBroker;
using System.Collections.Generic;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class LoadErrorsEventArgs : EventArgs<List<ILoadError>>
  {
    [DebuggerStepThrough]
    public LoadErrorsEventArgs(List<ILoadError> errors) : base(errors)
    {
    }

    public List<ILoadError> Errors => Value;
  }
}
