/*
 * Cuts a feature by running a copy command and then a remove command through the controller, so
 * the feature reaches the clipboard before it leaves its container. When no container is given,
 * the first Execute resolves it from the controller's maps and keeps it in the field for later
 * calls.
 */
using PrideLix.Utility;
using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// Removes a feature from the container
  /// </summary>
  public class CutFeature : Command
  {
    private readonly IFeature m_feature;
    private IFeatureContainer m_featureContainer;

    /// <summary>Constructor</summary>
    /// <param name="feature">feature to remove</param>
    /// <param name="container">optional containter</param>
    public CutFeature(IFeature feature, IFeatureContainer container=null)
    {
      m_feature = feature ?? throw new ArgumentNullException("feature");
      m_featureContainer = container;
    }

    /// <summary>Executes</summary>
    /// <param name="controller">user interface/data</param>
    public override bool Execute(IController controller)
    {
      if (m_featureContainer == null)
        m_featureContainer = controller.Maps.FindContainer(m_feature);

      // The lookup can fail when no map holds the feature.
      if(m_featureContainer == null)
      {
        Trace.TraceError("CutFeature.Execute: could not find container when attempting to cut feature");
        return false;
      }


      try
      {
        // A failed copy returns before the remove, so the feature stays in its container.
        if (!controller.Execute(new CopyFeature(m_feature)))
          return false;

        return controller.Execute<bool>(new RemoveFeature(m_feature, m_featureContainer, false));
      }
      catch(Exception ex)
      {
        Trace.TraceError("CutFeature.Execute: Error cutting feature {0} from Container {1}:\r\n{2}",
          m_feature.Name, m_featureContainer.Name, ex);
        return false;
      }
    }

  }
}
