using TalsaTor.Common;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Show feature command.
    /// </summary>
    public class ShowFeature : HideShowFeature
    {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="ShowFeature"/> class.
      /// </summary>
      /// <param name="feature">Feature.</param>
      public ShowFeature(IFeature feature) : base(feature, false) { }

      #endregion
    }
}
