using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.Diagnostics.DebuggerDisplay("Name={Name} Type={GetType().Name} ({Point.X}, {Point.Y}, {Point.Z}, {SRS}) ")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class PointFeature : SimpleFeature
  {
    // Constructor
    public PointFeature() => Geometry = new Point();

    // Copy
    public PointFeature(PointFeature point)
      : base(point) => Geometry = point.Point.Clone();

    // Copy from Geometry
    public PointFeature(TalsaTor.Data.GeometryModel.Point point) => Geometry = point;

    // Copy from native type
    public PointFeature(double x, double y) => Geometry = new Point(x, y, "");

    // Copy from native interface
    public PointFeature(IPointD point) => Geometry = new Point(point.X, point.Y, point.Z, (point as ISpatialRef)?.SRS);

    /// <summary>
    /// Wrapped value
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public Point Point => this.Geometry as Point;


    [System.Xml.Serialization.XmlIgnore]
    public override Distance Altitude
    {
      get => Point.Z;
      set => Point.Z = value;
    }

    /// <summary>
    /// Standard point list - readonly
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public override IReadOnlyList<IPointD> Points => new List<IPointD>() { Point };

    /// <summary>
    /// Set the value to a coordinate
    /// </summary>
    /// <param name="c">The coordinate of the point</param>
    /// <returns>This</returns>
    public PointFeature SetCoordinate(Coordinate c)
    {
      Geometry = new Point(c.X, c.Y, c.Z, c.SRS);
      return this;
    }

    public PointFeature Clone() => new PointFeature(this);
  }
}
