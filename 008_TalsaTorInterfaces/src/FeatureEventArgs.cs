/*
 * Event data carrying one feature, exposed as Feature over the base Value; the parameterless
 * constructor leaves it unset.
 */
using PrideLix.EventBroker;
using System;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  [Serializable]
  public class FeatureEventArgs : EventArgs<IFeature>
  {
    [DebuggerStepThrough]
    public FeatureEventArgs() : base() { }
    [DebuggerStepThrough]
    public FeatureEventArgs(IFeature feature) : base(feature) { }

    public IFeature Feature => Value;

  }
}
