using System.Drawing;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Interface used for view controllers of features while feature is being edited.
  /// </summary>
  public interface IFeatureControl : IControl
  {
    /// <summary>
    /// Editing control for a feature, shown with a name and an icon.
    /// </summary>
    string Name { get; }

    Icon Icon { get; }

    IFeature Feature { get; set; }

  }
}
