using System;
using System.Collections.Generic;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Interfaces
{
  // This interface defines the functions and properties that all
  // features will need to expose, in order to be useable 
  // within the mvc framework.
  public interface IFeature : IIDBase, IHasExtents, IHasState, IHasStyle, ICloneable, ISpatialRef, IEquatable<IFeature>
  {
    // Geometry: this is the lowest level object in the design, it calls upon
    // the geometry assembly directly, to provide geometry to the feature.
    // Feature is almost a decorator, providing metadata etc.
    IGeometry Geometry { get; set; }

    // Fields: user defined data
    IFieldCollection Fields { get; set; }

    /// <summary>
    /// Read-only view of the vertices; edits go through Move, MoveAt, InsertAt, RemoveAt and Add.
    /// </summary>
    IReadOnlyList<IPointD> Points { get; }

    /// <summary>
    /// Style cached for rendering, separate from Style.
    /// </summary>
    IStyle CachedStyle { get; set; }

    //These properties are from the xml which externally defines a feature.
    string Type { get; }

    string StyleRef { get; }

    string Text { get; set; }

    Coordinate Location { get; }

    // To allow higher levels to allow for extra information to be passed).
    object Tag { get; set; }

    // Interface for project ALL points in feature onto new spatial reference (using
    // geodesic distance calculation), or lamberts x,y projection (themed distance) or
    // geodetic (ignored). (see ProjectionType, and the Projection class in TalsaTor.Geographic).
    void Project(IProjection projection);

    // Function for serializing this feature.
    string ToXml();

    // You may wish to use this function to move the feature (label, etc..) such as when
    // the feature is being edited, and the user drags it after selection.
    void Move(IPointD point);

    /// <summary>
    /// Index defaults to 0, the first vertex.
    /// </summary>
    void MoveAt(IPointD point, int index = 0);

    void InsertAt(IPointD point, int index = 0);

    void RemoveAt(int index);

    void Add(IPointD point);

    // Get if this feature was hit by a mouse click (at the given coordinate).
    bool Hit(IPointD projected, double threshold);
  }
}
