#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml.Serialization;

    using TalsaTor.Core;
    using TalsaTor.Data;
    using TalsaTor.Data.StyleModel;
    using TalsaTor.DefaultGrid.Properties;
    using TalsaTor.Interfaces;
    using TalsaTor.Geographic;
    using TalsaTor.Geographic.Projections;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    [XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable=true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UTMGridOverlayType : GridOverlayType, IOverlayType, IDisposable {
        
        [NonSerialized]
        private readonly LabelStyle m_labelStyleX, m_labelStyleY;

        [NonSerialized] private UTMZone m_zone = UTMZone.Empty;

        [NonSerialized] private readonly EllipsoidType m_ellipse = EllipsoidType.Clarke1880RGS;
        
        public UTMGridOverlayType() : base("UTM Grid", "Universal Transverse Mercator grid") {
            MajorInterval = new IntervalType(1000) {
                Line = new LineStyle(Colours.Black, 1, LineType.Dash),
                EnabledSet = true
            };
            MinorInterval = new IntervalType(1000) {
                Line = new LineStyle(Colours.Gray, 1, LineType.DashDot),
                EnabledSet = true
            };

            m_labelStyleX = new LabelStyle(MajorInterval.Label.Font, "UTM X Label", new OffsetType(ContentAlignmentType.BottomCenter, 0, 3));
            m_labelStyleY = new LabelStyle(MajorInterval.Label.Font, "UTM Y Label", new OffsetType(ContentAlignmentType.MiddleRight, 3, 0));
            Icon = Resources.layer_grid;
        }

        private Coordinate GetMapPoint(double x, double y) {
            return TalsaTor.Geographic.Convert.ToGeographic(x, y, m_ellipse, m_zone);
        }

        internal override int Multiplier(double pixelSize = -1) {
            if (pixelSize <= 0)
                return 0;
            if (pixelSize <= 50)
                return 1;
            if (pixelSize > 50 && pixelSize <= 100)
                return 2;
            if (pixelSize > 100 && pixelSize <= 200)
                return 5;
            if (pixelSize > 200 && pixelSize <= 500)
                return 10;
            if (pixelSize > 500 && pixelSize <= 1000)
                return 20;
            if (pixelSize > 1000 && pixelSize <= 2000)
                return 50;
            if (pixelSize > 2000 && pixelSize <= 5000)
                return 100;

            return 0;
        }

        internal override void GetIntervals(out double[] xValues, out double[] yValues, Extents gridRect, IntervalType interval, int mult) {
            if (!gridRect.IsValid()) {
                xValues = new double[1];
                yValues = new double[1];
            } else if (mult == 0){
                xValues = null;
                yValues = null;
            }
            else {
                int num = (int)(gridRect.Width / (interval.Size * mult));

                xValues = new double[num + 1];
                for (var i = 0; i <= num; i++)
                    xValues[i] = gridRect.Left + (interval.Size * mult * i);

                num = (int)(gridRect.Height / (interval.Size * mult));

                yValues = new double[num + 1];
                for (var i = 0; i <= num; i++)
                    yValues[i] = gridRect.Bottom + (interval.Size * mult * i);
            }
        }

        public override System.Windows.Forms.Control GetControl() {
            return new GridControl() {Overlay = this};
        }

        public override void Draw(IRenderContext context) {
            if (context.Fields.Contains("NoGrid"))
                return;
            var pixelSize = context.Viewport.GetPixelSize();
            if (pixelSize > 10000)
                return;
            var extents = context.Projection.Unproject(context.Viewport.Extents);
            var zbounds = UTMZones.Query(extents);
            foreach (var z in zbounds) {
                var r1 = z.GeographicExtents.Intersect(extents);
                var gridExtents = TalsaTor.Geographic.Convert.ToUTM(r1);
                DrawGrid(context, gridExtents, pixelSize);
            }
        }

        private void DrawGrid(IRenderContext context, Extents gridRect, double pixelSize) {
            if (!gridRect.IsValid())
                return;

            m_zone = new UTMZone(gridRect.SRS);

            var mult = Multiplier(pixelSize);
            if (mult == 0)
                return;

            if (MinorInterval != null && MinorInterval.Enabled) {
                var minorExtents = AdjustForScreen(gridRect, MinorInterval, mult);
                GetIntervals(out var minorX, out var minorY, minorExtents, MinorInterval, mult);
                DrawLines(context, minorX, minorY, MinorInterval.Line);
            }

            var adjustedExtents = AdjustForScreen(gridRect, MajorInterval, mult);

            if (MajorInterval != null && MajorInterval.Enabled) {
                GetIntervals(out var xValues, out var yValues, adjustedExtents, MajorInterval, mult);
                DrawLines(context, xValues, yValues, MajorInterval.Line);
                if (MajorInterval.Labeled)
                    DrawLabels(context, xValues, yValues, gridRect);
            }
        }

        private Extents AdjustForScreen(Extents gridRect, IntervalType interval, int mult) {
            var newrect = gridRect.Clone();
            var size = interval.Size * mult;
            newrect.Left = gridRect.Left - (gridRect.Left % size) - size;
            newrect.Right = gridRect.Right - (gridRect.Right % size) + size;
            newrect.Bottom = gridRect.Bottom - (gridRect.Bottom % size) - size;
            newrect.Top = gridRect.Top - (gridRect.Top % size) + size;
            return newrect;
        }

        private void DrawLines(IRenderContext context, double[] Xvalues, double[] Yvalues, LineStyle lineStyle) {
            if (Xvalues == null || Yvalues == null)
                return;
            foreach (var xv in Xvalues) {
                var linePoints = new List<PointF>();
                foreach (var yv in Yvalues) {
                    var mapPoint = GetMapPoint(xv, yv);
                    var point = context.Projection.Project(mapPoint);
                    var spoint = context.Viewport.WorldToScreen(point);
                    linePoints.Add(new PointF(spoint.X, spoint.Y));
                }
                for (var i = 0; i < linePoints.Count - 1; i++) {
                    context.Renderer.DrawLine(context.Surface, linePoints[i], linePoints[i + 1], lineStyle);
                }
            }
            foreach (var yv in Yvalues) {
                var linePoints = new List<PointF>();
                foreach (var xv in Xvalues) {
                    var mapPoint = GetMapPoint(xv, yv);
                    var point = context.Projection.Project(mapPoint);
                    var spoint = context.Viewport.WorldToScreen(point);

                    linePoints.Add(new PointF(spoint.X, spoint.Y));
                }
                for (var i = 0; i < linePoints.Count - 1; i++) {
                    context.Renderer.DrawLine(context.Surface, linePoints[i], linePoints[i + 1], lineStyle);
                }
            }
        }

        private void DrawLabels(IRenderContext context, double[] Xvalues, double[] Yvalues, Extents gridRect) {
            #region Test for poster export
            if (context.Fields.Contains("Poster")) {
                int currentX = context.Fields.Get<int>("CurrentX");
                int currentY = context.Fields.Get<int>("CurrentY");
                if (currentX != 0)
                    Yvalues = new double[0];
                if (currentY != 0)
                    Xvalues = new double[0];
            }
            #endregion
            foreach (var v in Xvalues) {
                var ll = GetMapPoint(v, gridRect.Top);
                var p = context.Projection.Project(ll);
                var sp = context.Viewport.WorldToScreen(p);
                if (sp.Y < 0)
                    sp.Y = 0;
                context.Renderer.DrawText(context.Surface, sp, $"{v:F0}", m_labelStyleX);
            }
            foreach (var v in Yvalues) {
                var ll = GetMapPoint(gridRect.Left, v);
                var p = context.Projection.Project(ll);
                var sp = context.Viewport.WorldToScreen(p);
                if (sp.X < 0)
                    sp.X = 0;
                context.Renderer.DrawText(context.Surface, sp, $"{v:F0}", m_labelStyleY);
            }
        }
    }
}
