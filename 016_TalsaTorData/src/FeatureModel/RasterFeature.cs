using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  [System.Diagnostics.DebuggerDisplay("Name={Name}")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class RasterFeature : Feature, System.ICloneable
  {
    // private style to use
    static readonly Style Default = new Style("RasterStyle");


    // constructor
    public RasterFeature()
    {
      Raster = new Raster();
      this.Style = Default;
    }

    // copy 
    public RasterFeature(RasterFeature raster) : base(raster)
    {
    }

    public RasterFeature(Raster raster) : this()
        => Raster = raster;
    
    public RasterFeature(byte[] data, Extents extents)
      : this()
        => this.Raster = new Raster(data, extents);

    public RasterFeature(Image image, Extents extents)
      : this()
        => this.Raster = new Raster(image, extents);


    public Raster Raster
    {
      get => this.Geometry as Raster;
      set => this.Geometry = value;
    }


    #region methods
    public RasterFeature Clone() => new RasterFeature(this);
    object System.ICloneable.Clone() => Clone();
    #endregion

    #region properties

    [System.ComponentModel.ReadOnly(true)]
    public override IReadOnlyList<IPointD> Points => this.Extents.ToCoordinates().Cast<IPointD>().ToList();
    #endregion
  }

}
