using TalsaTor.Geographic;

namespace TalsaTor.Data.FeatureModel
{
  [System.Serializable]
  [System.Xml.Serialization.XmlInclude(typeof(PolygonFeature))]
  [System.Xml.Serialization.XmlInclude(typeof(LineFeature))]
  [System.Xml.Serialization.XmlInclude(typeof(PointFeature))]
  [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class SimpleFeature : Feature
  {
    public SimpleFeature() { }
    public SimpleFeature(SimpleFeature other)
      : base(other)
    {
      this.Code = other.Code;
      this.Level = other.Level;
    }

    [System.Xml.Serialization.XmlIgnore]
    public short Code
    { get => this.Fields.Get<short>("Code"); set => this.Fields.Set(value, "Code"); }

    [System.Xml.Serialization.XmlIgnore]
    public short Level
    { get => this.Fields.Get<short>("Level"); set => this.Fields.Set(value, "Level"); }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Category("Data")]
    [System.ComponentModel.Description("Altitude of the waypoint")]
    public virtual Distance Altitude
    { get => this.Fields.Get<double>("Alt"); set => this.Fields.Set(value, "Alt"); }

  }
}
