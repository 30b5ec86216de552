using System;

using TalsaTor.Geographic.Projections;
using TalsaTor.Geographic.SpatialIndex;

namespace TalsaTor.Geographic
{
  ///<summary>
  /// Factory for creating Spatial Indices, customised for Geographic data.
  ///</summary>
  ///<typeparam name="T"></typeparam>
  public class SpatialIndexFactory<T> where T: TalsaTor.Geographic.Interfaces.IHasExtents
  {
    ///<summary>
    /// Creates a new instance of the given type of spatial index.
    ///</summary>
    ///<param name="extents">The extents of the index</param>
    ///<param name="type">Name of type of Spatial Index reqeusted. Currently the only type supported is 'QuadTree'</param>
    ///<returns>An instance of an ISpatialIndex interface.</returns>
    public static ISpatialIndex<T> Create(Extents extents = null, string type = "QuadTree")
    {
      // default to web mercator
      if (extents.IsNullOrEmpty())
      {
        // The default extents are the whole world projected to Web Mercator. Longitude ±300 goes
        // past the antimeridian, and latitude stops at ±89.9 because Mercator diverges at the
        // poles.
        IProjection srs = ProjectionFactory.Create("Web Mercator", ProjectionDefinition.WebMercator);
        extents = ProjectionHelper.Project(srs, Extents.FromBounds(-300.0, -89.9, 300.0, 89.9));
      }

      // If projection fails or gives empty extents, the predefined WebMercator extents are used
      // instead.
      if (extents.IsNullOrEmpty())
        extents = Extents.WebMercator;

      switch (type)
      {
        case "QuadTree":
          return new QuadTree<T>(extents);
        default:
          // The type is passed as the message and the text as the parameter name, so the two read
          // swapped in the exception.
          throw new ArgumentException(type, "Spatial index of the given type not found");
      }
    }

  }
}
