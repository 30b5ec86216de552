using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;

namespace TalsaTor.Data.FeatureModel
{
  [System.Diagnostics.DebuggerDisplay("Name={Name} Type={GetType().Name} ({X}, {Y}, {Altitude}, {SRS}) ")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class WaypointFeature : Feature
  {
    private double altitudeField;

    private bool altitudeFieldSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double Altitude
    {
      get => this.altitudeField;
      set
      {
        this.altitudeField = value;
        this.RaisePropertyChanged("Altitude");
      }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AltitudeSpecified
    {
      get => this.altitudeFieldSpecified;
      set
      {
        this.altitudeFieldSpecified = value;
        this.RaisePropertyChanged("AltitudeSpecified");
      }
    }

    // constructor
    public WaypointFeature() => Geometry = new Point();

    // copy operator
    public WaypointFeature(WaypointFeature waypoint)
      : base(waypoint)
    {
      this.Point = new Point(waypoint.Point);
      this.Altitude = waypoint.Altitude;
      this.AltitudeSpecified = waypoint.AltitudeSpecified;
    }

    // copy object
    public WaypointFeature(Point pt) => Geometry = pt;
    public WaypointFeature(string name)
      : base(name) => Geometry = new Point();

    // get the location
    [System.ComponentModel.ReadOnly(true)]
    public override Coordinate Location => new Coordinate(this.Point.X, this.Point.Y, this.GetAltitude() ?? 0, this.Point.SRS);

    [XmlIgnore]
    public Point Point
    {
      get => Geometry as Point;
      set => Geometry = value;
    }


    [XmlIgnore]
    public Coordinate Coordinate
    {
      get => new Coordinate(Point.X, Point.Y, GetAltitude() ?? 0, Point.SRS);
      set
      {
        Point = new Point(value.X, value.Y, value.SRS);
        Altitude = value.Z;
        AltitudeSpecified = true;
      }
    }

    /// <summary>
    /// Standard point list - readonly
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public override IReadOnlyList<IPointD> Points => new List<IPointD>() { Point };

    // converters
    internal double? X => Point?.X;
    internal double? Y => Point?.Y;

    public double? GetAltitude() => AltitudeSpecified == false ? (double?)null : Altitude;

    protected override Feature OnPreSerialize()
    {
      if( AltitudeSpecified == false)
      AltitudeSpecified = Altitude ==0 ? false : true;

      return base.OnPreSerialize();
    }
  }
}
