using System.Collections.Generic;
using TalsaTor.BaseMap.Objects;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;

namespace TalsaTor.BaseMap.Manager
{
  /// <summary>
  /// interface IMapManager
  /// </summary>
  internal interface IMapManager
  {
    /// <summary>
    /// Initializes the specified data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="projection">The projection.</param>
    /// <param name="styleManager">The style manager.</param>
    void                            Initialize(BaseMapConfig data, IProjection projection, IStyleManager styleManager);

    /// <summary>
    /// bounding extents of the data
     /// </summary>
    Extents                         Extents { get; }

    /// <summary>
    /// Gets the base map configuration.
    /// </summary>
    BaseMapConfig                   BaseMapConfig { get; }
    /// <summary>
    /// Queries the simple features using the passed in extents using the given level.
    /// </summary>
    /// <param name="extents">The extents.</param>
    /// <param name="level">The level of detail in the features loaded.</param>
    /// <returns>IList&lt;SimpleFeature&gt;.</returns>
    IList<SimpleFeature>            Query(Extents extents, short level = -1);

    /// <summary>
    /// Queries the simple features using the given extents
    /// </summary>
    /// <param name="extents">The extents.</param>
    /// <returns>IList&lt;SimpleFeature&gt;.</returns>
    IList<SimpleFeature>            SelectItems(Extents extents);

    /// <summary>
    /// Selects the items.
    /// </summary>
    /// <param name="position">The position.</param>
    /// <param name="pixelSize">Size of the pixel.</param>
    /// <returns>IList&lt;SimpleFeature&gt;.</returns>
    IList<SimpleFeature>            SelectItems(PointDType position, double pixelSize);

    /// <summary>
    /// Gets the items.
    /// </summary>
    IList<SimpleFeature>            Items { get; }

    /// <summary>
    /// Gets the type data.
    /// </summary>
    TypeData                        TypeData { get; }

    #region IO methods
    /// <summary>
    /// Saves the data.
    /// </summary>
    void                            Save();

    #endregion

  }
}
