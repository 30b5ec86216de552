/*
 * Event data carrying a list of features, exposed as List over the base Value.
 */
using PrideLix.EventBroker;
using System.Collections.Generic;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class FeaturesEventArgs : EventArgs<IList<IFeature>>
  {
    [DebuggerStepThrough]
    public FeaturesEventArgs(IList<IFeature> collection) : base(collection)
    {
    }

    public IList<IFeature> List => Value;
  }
}
