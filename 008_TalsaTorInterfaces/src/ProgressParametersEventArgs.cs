/*
 * Event data carrying progress form parameters; the settable Form lets a handler supply the
 * progress form.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class ProgressParametersEventArgs : EventArgs<IProgressFormParameters>
  {
    [DebuggerStepThrough]
    public ProgressParametersEventArgs(IProgressFormParameters parameters) : base(parameters)
    {
    }

    public IProgressFormParameters Parameters => Value;

    public IProgressForm Form { get; set; }
  }
}
