using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using CoreWin = System.Windows;


using TalsaTor.Interfaces;
using TalsaTor.Geometry;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Core;
using TalsaTor.DefaultGrid.Properties;
using drawing = System.Drawing;
using TalsaTor.Controls;

namespace TalsaTor.DefaultGrid.Data
{
  [Serializable]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [DesignerCategory("code")]
  [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
  [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable = true)]
  public class GeographicGridOverlayType : GridOverlayType, IOverlayType, IDisposable
  {
    public GeographicGridOverlayType()
      : base("Geographic", "Geographic Grid (latitude and longitude)")
    {
      // for 'factory settings'. These would be loaded
      // from an xml file in the plugin's directory normally

      this.MajorInterval = new IntervalType(1.0F) { Line = new TalsaTor.Data.StyleModel.LineStyle(Colours.Gray, 1.0F, TalsaTor.Data.StyleModel.LineType.Dot) { DashPattern = new[]{10f, 10f} }};

      this.MinorInterval = new IntervalType(5.0F / 60.0F)
      {
        Line = new TalsaTor.Data.StyleModel.LineStyle(Colours.Gray, 1F, TalsaTor.Data.StyleModel.LineType.ShortDash)
        {
        }
      };

      Icon = Resources.grid;

      m_labelStyleX = new LabelStyle(MajorInterval.Label.Font, "Geo X Label", new OffsetType(ContentAlignmentType.TopCenter,0, -3)) { Shadow = true };
      m_labelStyleY = new LabelStyle(MajorInterval.Label.Font, "Geo Y Label", new OffsetType(ContentAlignmentType.MiddleRight, -3, 0)) { Shadow = true };
    }

    [NonSerialized()]
    private readonly LabelStyle m_labelStyleX;
    [NonSerialized()]
    private readonly LabelStyle m_labelStyleY;

    internal override int Multiplier(double pixelSize)
    {
      double ratio = pixelSize;

      if (ratio <= 0) return 0;
      else if (ratio <= 40) return 1;
      else if (ratio > 40 && ratio <= 80) return 2;
      else if (ratio > 80 && ratio <= 160)  return 4;
      else if (ratio > 160 && ratio <= 240) return 10;
      else if (ratio > 240 && ratio <= 1000) return 20;
      else if (ratio > 1000 && ratio <= 5000) return 50;
      else return 0;
    }

    internal override void GetIntervals(out double[] xValues, out double[] yValues, Extents gridRect, IntervalType interval, int mult)
    {
      if (!gridRect.IsValid())
      {
        xValues = new double[1];
        yValues = new double[1];
      }
      else
      {
        if (mult == 0)
        {
          xValues = null;
          yValues = null;
        }
        else
        {
          int count = Math.Abs((int)(gridRect.Width / (interval.Size * mult)));
          xValues = new double[count + 1];

          for (int i = 0; i <= count; i++)
            xValues[i] = gridRect.Left + (interval.Size * mult) * i;

          count = Math.Abs((int)(gridRect.Height / (interval.Size * mult)));
          yValues = new double[count + 1];
          for (int i = 0; i <= count; i++)
            yValues[i] = gridRect.Bottom + (interval.Size * mult) * i;
        }
      }
    }

    public override System.Windows.Forms.Control GetControl()
    {
      return new GridControl { Overlay = this };
    }

    public override void Draw(IRenderContext context)
    {
      if (MajorInterval != null && MajorInterval.Enabled) DrawInterval(context, MajorInterval);
      if (MinorInterval != null && MinorInterval.Enabled) DrawInterval(context, MinorInterval);
    }

    private void DrawInterval(IRenderContext context, IntervalType interval)
    {
      Extents geoBounds = context.Projection.Unproject(context.Viewport.Extents);

      Extents gridRect = geoBounds.Clone().Inflate(geoBounds.Width * 1.05, geoBounds.Height * 1.05);
      var mult = Multiplier(context.Viewport.GetPixelSize());
      if (mult == 0)
        return;

      float intervalSize = interval.Size * mult;
      
      gridRect.Left = gridRect.Left - (gridRect.Left % intervalSize) - intervalSize;
      gridRect.Right = gridRect.Right - (gridRect.Right % intervalSize) + intervalSize;
      
      gridRect.Bottom = gridRect.Bottom - (gridRect.Bottom % intervalSize) - intervalSize;
      gridRect.Top = gridRect.Top - (gridRect.Top % intervalSize) + intervalSize;

      double[] xValues;
      double[] yValues;

      GetIntervals(out xValues, out yValues, gridRect, interval, mult);

      DrawLines(context, xValues, yValues, interval.Line);
      if (interval.Labeled)
        DrawLabels(context, xValues, yValues);
    }


    private void DrawLabels(IRenderContext context, double[] Xvalues, double[] Yvalues)
    {
      if (context.Fields.Contains("Poster"))
      {
        int pagesX = context.Fields.Get<int>("PagesX");
        int pagesY = context.Fields.Get<int>("PagesY");
        int currentX = context.Fields.Get<int>("CurrentX");
        int currentY = context.Fields.Get<int>("CurrentY");

        if (currentX != pagesX - 1)
          Yvalues = new double[0];

        if (currentY != pagesY - 1)
          Xvalues = new double[0];
      }

      var extents = context.Projection.Unproject(context.Viewport.Extents);

      foreach (var v in Xvalues)
      {
        var v1 = context.Projection.Project(v, extents.Bottom, 0) ;
        var v1screen = context.Viewport.WorldToScreen(v1);

        if (v1screen.Y < 0) v1screen.Y = 0;

        context.Renderer.DrawText(context.Surface, v1screen, GeographicCoordinate.FormatLongitude(v, "DM"), m_labelStyleX);
      }

      foreach (var v in Yvalues)
      {
        var v2 = context.Projection.Project(extents.Right, v, 0);
        var v2screen = context.Viewport.WorldToScreen(v2);

        if (v2screen.X < 0) v2screen.X = 0;
        if (v2screen.X > context.Viewport.Bounds.Width) v2screen.X = context.Viewport.Bounds.Width;

        v2screen.X -= 1;


        context.Renderer.DrawText(context.Surface, v2screen, GeographicCoordinate.FormatLatitude(v, "DM"), m_labelStyleY);
      }
    }

    private void DrawLines(IRenderContext context, double[] Xvalues, double[] Yvalues, TalsaTor.Data.StyleModel.LineStyle lineStyle)
    {
      foreach (var xVal in Xvalues)
      {
        var points = new List<PointF>();
        foreach (var yVal in Yvalues)
        {
          var vx = context.Projection.Project(xVal, yVal, 0);
          var vscreen = context.Viewport.WorldToScreen(vx);

          points.Add(new PointF(vscreen.X, vscreen.Y));
        }

        for (int i = 0; i < points.Count - 1; i++)
          context.Renderer.DrawLine(context.Surface, points[i], points[i + 1], lineStyle);
      }

      foreach (var yVal in Yvalues)
      {
        var points = new List<PointF>();
        foreach (var xVal in Xvalues)
        {
          var vx = context.Projection.Project(xVal, yVal, 0);
          var vscreen = context.Viewport.WorldToScreen(vx);

          points.Add(new PointF(vscreen.X, vscreen.Y));
        }

        for (int i = 0; i < points.Count - 1; i++)
          context.Renderer.DrawLine(context.Surface, points[i], points[i + 1], lineStyle);
      }

    }

  }
}
