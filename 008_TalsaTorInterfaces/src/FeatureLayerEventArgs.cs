/*
 * Event data for a feature together with the container it belongs to.
 */
using PrideLix.EventBroker;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class FeatureLayerEventArgs : EventArgs<IFeature>
  {
    [DebuggerStepThrough]
    public FeatureLayerEventArgs(IFeature item) : base(item)
    {
    }

    [DebuggerStepThrough]
    public FeatureLayerEventArgs(IFeature item, IFeatureContainer container) : base(item)
    {
      // Container stays null when the one-argument constructor is used.
      Container = container;
    }

    public IFeatureContainer Container { get; }

    public IFeature Feature => this.Value;
  }
}
