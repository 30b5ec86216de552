using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.Interfaces;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;

namespace TalsaTor.Data.FeatureModel
{
  [System.Diagnostics.DebuggerDisplay("Name={Name} Type={GetType().Name} (Count={Count}, {SRS}) ")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class PolygonFeature : SimpleFeature, ILineGeometry
  {
    public PolygonFeature() => Geometry = new Polygon();
    // wrap copy
    public PolygonFeature(Polygon polygon) => Geometry = new Polygon(polygon);

    // copy
    public PolygonFeature(PolygonFeature polygon)
      : base(polygon) => Geometry = new Polygon(polygon.Polygon);

    //from list
    public PolygonFeature( IEnumerable<Point> points )
      : this( ) => Polygon?.AddRange( points );


    /// <summary>
    /// Wrapped value
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public Polygon Polygon => this.Geometry as Polygon;



    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.ReadOnly(true)]
    public PointCollection Vertices => this.Polygon?.ExteriorRing?.Vertices;

    [System.ComponentModel.ReadOnly(true)]
    public int? Count => Vertices?.Count;

    [System.ComponentModel.ReadOnly(true)]
    public Point First => Polygon.StartPoint;

    [System.ComponentModel.ReadOnly(true)]
    public Point Last => Polygon.EndPoint;


    /// <summary>
    /// Standard point list - readonly
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public override IReadOnlyList<IPointD> Points => Polygon.ExteriorRing.Vertices.Cast<IPointD>().ToList();
    public override void Add(IPointD point) => Polygon.Add(point.ToPoint());

    public void AddRange(IEnumerable<Point> points) => Polygon.AddRange(points);
    public void Add(double x, double y, string srs = "") => Polygon.Add(new Point(x, y, srs));

    public PolygonFeature Clone() => new PolygonFeature(this);
  }
}
