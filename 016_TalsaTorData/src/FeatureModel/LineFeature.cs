using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.Interfaces;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  [System.Diagnostics.DebuggerDisplay("Name={Name} Type={GetType().Name} (Count={Count}, {SRS}) ")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class LineFeature : SimpleFeature, ILineGeometry
  {
    public LineFeature() => Geometry = new LineString();

    // wrap copy
    public LineFeature(LineString line) => Geometry = new LineString(line);
    // copy
    public LineFeature( LineFeature line)
      : base(line) => Geometry = new LineString(line.Line);
    // from list
    public LineFeature(IEnumerable<Point> points)
      : this() => Geometry = new LineString(points);

    /// <summary>
    /// Wrapped value
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public LineString Line => this.Geometry as LineString;


    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.ReadOnly(true)]
    public PointCollection Vertices => Line?.Vertices;

    [System.ComponentModel.ReadOnly(true)]
    public int? Count => Vertices?.Count;

    [System.ComponentModel.ReadOnly(true)]
    public Point First => Line.StartPoint;

    [System.ComponentModel.ReadOnly(true)]
    public Point Last => Line.EndPoint;


    /// <summary>
    /// Standard point list - readonly
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public override IReadOnlyList<IPointD> Points => Line.Vertices.OfType<IPointD>().ToList();
    public override void Add(IPointD point) => Line.Add(point.ToPoint());
    public void AddRange(IEnumerable<Point> points) => Line.AddRange(points);

    public LineFeature Clone() => new LineFeature(this);


  }
}
