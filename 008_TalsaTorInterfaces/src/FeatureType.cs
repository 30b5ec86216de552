namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Stored as a short. Null is 0, so an unset value means no geometry.
  /// </summary>
  public enum FeatureType : short
  {
    Null,      // No geometry.
    Point,     // PointFeature.
    Line,      // LineString.
    Polygon,   // Polygon.
    Circle,    // CircleFeature
    Group,     // Geometry Collection.
    Other,     // No renderer found.
    Location,  // Location marker.
    Graphic,   // Picture or drawing.
    Any,       // Matches every type.
    // Other names for the values above; Unknown is the unset value.
    None = Null,
    LineString = Line,
    Area = Polygon,
    Unknown = Null
  }
}
