/*
 * The geometry held by a feature: its bounding envelope, a spatial reference string, and
 * operations to move it, reproject it and hit-test it against a projected point within a
 * threshold.
 */
using System;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Interfaces
{
  public interface IGeometry : ICloneable
  {
    int CoordinateDimension { get; }

    int Dimension { get; }

    Extents Envelope { get; }

    string SRS { get; set; }

    void Move(IPointD point);

    bool IsEmpty { get; }

    bool IsSimple { get; }

    void Project(IProjection projection);

    bool Hit(IPointD projected, double threshold);
  }
}
