using System.Collections.Generic;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Elevation source working in projected coordinates.
  /// </summary>
  public interface IHasElevation
  {
    /// <summary>
    /// Gets the elevation at the given coordinate, this is a projected coordinate.
    /// </summary>
    double GetElevation(Coordinate coordinate);

    /// <summary>
    /// Gets the elevation grid between and provided the given extents.
    /// </summary>
    List<IPointD> GetElevations(Extents extents);
  }

}
