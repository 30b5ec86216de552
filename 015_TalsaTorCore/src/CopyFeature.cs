using System;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// Copies a feature to the clipboard
  /// </summary>
  public class CopyFeature : Command
  {
    private readonly IFeature m_feature;

    /// <summary>Constructor</summary>
    /// <param name="feature">feature to copy</param>
    public CopyFeature(IFeature feature)
    {
      m_feature = feature ?? throw new ArgumentNullException("feature");
    }

    /// <summary>Executes</summary>
    /// <param name="controller">user interface/data</param>
    public override bool Execute(IController controller)
    {
      try
      {
        // The feature is stored on the clipboard as XML under the Feature format. Clipboard calls
        // need an STA thread; a failure is logged and returns false.
        Clipboard.SetData(ClipboardDataTypes.Feature, m_feature.ToXml());
        return true;
      }
      catch(Exception ex)
      {
        Trace.TraceError("CopyFeature.Execute: Error  copying feature {0}:\r\n{1}", m_feature, ex);
        return false;
      }
    }
  }
}
