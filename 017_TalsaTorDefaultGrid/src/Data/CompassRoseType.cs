using System;
using System.Linq;

using TalsaTor.Geographic;
using TalsaTor.Core;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;
using TalsaTor.Data;
using TalsaTor.DefaultGrid.Properties;
using Drawing = System.Drawing;

namespace TalsaTor.DefaultGrid.Data
{
  [Serializable]
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
  [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable = true)]
  public class CompassRoseType : OverlayType, IOverlayType
  {
    private TalsaTor.Data.StyleModel.LineStyle lineField;
    private TalsaTor.Data.StyleModel.LabelStyle labelField;
    private TalsaTor.Data.OffsetType offsetField;
    private int sizeField;

    public CompassRoseType()
      : base("Compass Rose", "")
    {
      Size = 100;
      Line = new TalsaTor.Data.StyleModel.LineStyle(new ColourType(Drawing.Color.Red, 200));
      Label = new TalsaTor.Data.StyleModel.LabelStyle();
      Label.Font.Size = 10F;
      Offset = new TalsaTor.Data.OffsetType(TalsaTor.Data.ContentAlignmentType.BottomLeft, -70, 120);
      Icon = Resources.compass_rose;
    }

    [System.Xml.Serialization.XmlIgnore]
    public Drawing.Color Color
    {
      get { return Line.Colour; }
      set { Line.Colour = value; }
    }

    public override System.Windows.Forms.Control GetControl()
    {
      return new CompassControl() { Overlay = this };
    }

    public override void Draw(IRenderContext context)
    {
      if (context.Fields.Contains("TILES"))
        return;

      if (context.Fields.Contains("Poster"))
      {
        int pagesX = context.Fields.Get<int>("PagesX");
        int currentX = context.Fields.Get<int>("CurrentX");
        int currentY = context.Fields.Get<int>("CurrentY");
        bool doIt = (currentX == pagesX - 1 && currentY == 0);
        if (!doIt) return;
      }
      GeographicCoordinate geoCenter = (GeographicCoordinate)context.Projection.Unproject(context.Viewport.Center);
      Angle gridNorth = Helpers.GridNorth(geoCenter.X, geoCenter.Y);
      double decl = Helpers.Declination(geoCenter.X, geoCenter.Y);

      // main axis is always y
      // The rose stands at its corner less the offset: the default (-70, 120) at the bottom left is
      // 70 right of the left edge and 120 above the bottom.
      Drawing.PointF start = Offset.GetPositionInner(context.Viewport.Bounds) - new PointFType(Offset.X, Offset.Y);
      Drawing.PointF axis = new Drawing.PointF(start.X, start.Y - Size);

      context.Renderer.DrawLine(context.Surface, start, axis, Line);

      MatrixD m = new MatrixD();
      m.Translate(-start.X, -start.Y);
      m.Rotate(decl);
      m.Translate(start.X, start.Y);
      var endPoint = m.Execute(axis);
      context.Renderer.DrawLine(context.Surface, start, endPoint, Line);

      var boundingRect = new Drawing.RectangleF(start, new Drawing.SizeF(0, 0));
      boundingRect.Inflate(new Drawing.SizeF(Size / 2, Size / 2));

      context.Renderer.DrawArc(context.Surface, boundingRect, 270, (float)decl, Line);

      MatrixD m2 = new MatrixD();
      m2.Translate(-start.X, -start.Y);
      m2.Rotate(gridNorth);
      m2.Translate(start.X, start.Y);
      string text = $"Dec {decl:0.00}°";
      context.Renderer.DrawText(context.Surface, endPoint, start, text, Label);
    }

    internal override void PreSerialize()
    {
      if (Label != null)
        if (Label == TalsaTor.Data.StyleModel.LabelStyle.Default) Label = null;

      if (Label is object) Label.PreSerialize();
      if (Line is object) Line.PreSerialize();

      base.PreSerialize();
    }
    internal override void PostDeserialize()
    {
      if (Label == null) Label = new TalsaTor.Data.StyleModel.LabelStyle();
      if (Label is object) Label.PostDeserialize();
      if (Line == null) Line = new TalsaTor.Data.StyleModel.LineStyle();
      if (Line is object) Line.PostDeserialize();
      base.PostDeserialize();
    }

    public TalsaTor.Data.StyleModel.LineStyle Line
    {
      get { return lineField; }
      set
      {
        lineField = value;
        RaisePropertyChanged("Line");
      }
    }

    public TalsaTor.Data.StyleModel.LabelStyle Label
    {
      get { return labelField; }
      set
      {
        labelField = value;
        RaisePropertyChanged("Label");
      }
    }

    public TalsaTor.Data.OffsetType Offset
    {
      get { return offsetField; }
      set
      {
        offsetField = value;
        RaisePropertyChanged("Offset");
      }
    }

    [System.Xml.Serialization.XmlAttribute]
    public int Size
    {
      get { return sizeField; }
      set
      {
        sizeField = value;
        RaisePropertyChanged("Size");
      }
    }
  }
}
