/*
 * Finds the features within given extents, and is told through Change when a feature is altered.
 */
using System.Collections.Generic;
using TalsaTor.Geographic;

namespace TalsaTor.Interfaces
{
  public interface IHasSpatialIndex
  {
    IEnumerable<IFeature> HitTest(Extents extents);

    void Change(IFeature feature);
  }
}
