/*
 * Draws map features onto a SkiaSharp canvas by registering one render routine per style type in
 * the base class's RenderDictionary, so the routine is chosen from a style's runtime type. Point,
 * icon, sprite, font, XPM and shape styles draw markers, while line, solid-fill and hatch-fill
 * styles draw paths built by Helper.ToSkPath. A style group sends each resolved child back through
 * the same dictionary. Labels are not drawn when dispatched: RenderLabel filters out small
 * features, formats the text and queues it, and RenderDeferred drains that queue once the other
 * layers are rendered, so labels land on top.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using PrideLix.Utility;

using SkiaSharp;
using SkiaSharp.Views.Desktop;

using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Renderer.Skia
{
   /// <summary>
   /// Its only state of its own is the deferred label queue; the dispatch table is filled once in
   /// the constructor.
   /// </summary>
   internal class SkiaRenderer : LowLevelRendererBase
   {
      /// <summary>
      /// Carries labels from RenderLabel to RenderDeferred; a ConcurrentQueue lets enqueue and
      /// dequeue happen on different threads.
      /// </summary>
      private readonly ConcurrentQueue<DeferredLabel> Deferred = new ConcurrentQueue<DeferredLabel>();

      /// <summary>
      /// Keys are exact types: RenderGroup looks up a child by GetType(), so a derived style
      /// reaches only the routine registered for its own type.
      /// </summary>
      public SkiaRenderer()
      {
         RenderDictionary.Add(typeof(PointStyle), RenderPoint);
         RenderDictionary.Add(typeof(IconPointStyle), RenderIcon);
         RenderDictionary.Add(typeof(SpritePointStyle), RenderSprite);
         RenderDictionary.Add(typeof(FontPointStyle), RenderSymbol);
         RenderDictionary.Add(typeof(XPMPointStyle), RenderXPM);
         RenderDictionary.Add(typeof(ShapePointStyle), RenderShapePoint);
         RenderDictionary.Add(typeof(LineStyle), RenderLine);
         RenderDictionary.Add(typeof(LabelStyle), RenderLabel);
         // FillStyle maps to an empty routine, so a plain FillStyle reaching dispatch draws
         // nothing.
         RenderDictionary.Add(typeof(FillStyle), RenderFill);
         RenderDictionary.Add(typeof(SolidFillStyle), RenderSolidFill);
         RenderDictionary.Add(typeof(HatchFillStyle), RenderHatchFill);
         RenderDictionary.Add(typeof(TextureFillStyle), RenderTextureFill);
         RenderDictionary.Add(typeof(StyleGroup), RenderGroup);
      }

      /// <summary>
      /// Snapshot of everything needed to draw one label later; for polygons Points holds just the
      /// centroid, otherwise the feature's own point sequence.
      /// </summary>
      private struct DeferredLabel
      {
         public IEnumerable<PointF> Points;
         public string Label;
         public LabelStyle LabelStyle;

         public DeferredLabel(IEnumerable<PointF> points, string label, LabelStyle style)
         {
            Points = points;
            Label = label;
            LabelStyle = style;
         }
      }

      /// <summary>
      /// Resolves the generic style to a LabelStyle, then uses the LabelStyle overload below, which
      /// picks point or path placement.
      /// </summary>
      public override void DrawText(object surface, IEnumerable<PointF> points, string text, IStyle style) => DrawText(surface, points, text, StyleHelpers.ResolveLabelStyle(StyleManager, style, false));

      public override void DrawText(object surface, PointF p1, PointF p2, string text, IStyle style, PointF offset) => TextRenderer.DrawText(surface as SKCanvas, text, p1, p2, StyleHelpers.ResolveLabelStyle(StyleManager, style, false), offset);

      public override void DrawText(object surface, PointF p1, PointF p2, string text, IStyle style) => TextRenderer.DrawText(surface as SKCanvas, text, p1, p2, StyleHelpers.ResolveLabelStyle(StyleManager, style, false));

      public override void DrawText(object surface, PointF point, string text, IStyle style) => TextRenderer.DrawText(surface as SKCanvas, text, point, StyleHelpers.ResolveLabelStyle(StyleManager, style, false));

      public override void DrawText(object surface, RectangleF rect, string text, IStyle style) => TextRenderer.DrawText(surface as SKCanvas, text, rect.ToSKRect(), StyleHelpers.ResolveLabelStyle(StyleManager, style, false));

      /// <summary>
      /// One point draws text anchored there; two or more draw it along the polyline with the
      /// style's shadow. Empty text or no points draws nothing.
      /// </summary>
      public void DrawText(object surface, IEnumerable<PointF> points, string text, LabelStyle style)
      {
         if (text.IsNullOrEmpty()) return;
         var pts = points.ToArray();
         if (pts == null || pts.Length == 0) return;
         if (pts.Length == 1) TextRenderer.DrawText(surface as SKCanvas, text, pts[0], style);
         else TextRenderer.DrawText(surface as SKCanvas, text, pts, style, style.Shadow);
      }

      /// <summary>
      /// Only LineStyle (closed outline) and SolidFillStyle draw; hatch, texture and plain
      /// FillStyle fall through silently. Cases are tested top to bottom, so the specific fill
      /// types are matched before FillStyle.
      /// </summary>
      public override void DrawPolygon(object surface, IEnumerable<PointF> points, IStyle style)
      {
         switch (style)
         {
            case LineStyle s:
               using (var p = Helper.ToSkPath(points, true))
                  ((SKCanvas)surface).DrawPath(p, PaintManager.LinePaint(s));
               break;

            case HatchFillStyle _:
               break;

            case TextureFillStyle _:
               break;

            case SolidFillStyle s:
               using (var p = Helper.ToSkPath(points, true))
                  ((SKCanvas)surface).DrawPath(p, PaintManager.FillPaint(s));
               break;

            case FillStyle _:
               break;
         }
      }

      /// <summary>
      /// Fewer than two points draws nothing; the path is left open, unlike DrawPolygon.
      /// </summary>
      public override void DrawLines(object surface, IEnumerable<PointF> points, IStyle style)
      {
         if (points == null || points.Count() < 2) return;
         var paint = PaintManager.GetPaint(style);
         using (var path = Helper.ToSkPath(points, false))
            ((SKCanvas)surface).DrawPath(path, paint);
      }

      public override void DrawLine(object surface, PointF p1, PointF p2, IStyle style) => ((SKCanvas)surface).DrawLine(p1.ToSkia(), p2.ToSkia(), PaintManager.GetPaint(style));

      public override void DrawRectangle(object surface, RectangleF rect, IStyle style) => ((SKCanvas)surface).DrawRect(rect.ToSKRect(), PaintManager.GetPaint(style));

      /// <summary>
      /// Treats (x, y, width, height) as a bounding box: x=10, y=20, width=8, height=4 gives centre
      /// (14, 22) and radius 4; height only shifts the centre.
      /// </summary>
      public override void DrawCircle(object surface, float x, float y, float width, float height, IStyle style) => ((SKCanvas)surface).DrawCircle(x + width / 2f, y + height / 2f, width / 2f, PaintManager.GetPaint(style));

      public override void DrawCircle(object surface, PointF centre, float radius, IStyle style)
      {
         // For a PointStyle the radius is ignored and a single canvas point is drawn, its size
         // coming from the paint.
         if (style is PointStyle) ((SKCanvas)surface).DrawPoint(centre.X, centre.Y, PaintManager.GetPaint(style));
         else ((SKCanvas)surface).DrawCircle(centre.X, centre.Y, radius, PaintManager.GetPaint(style));
      }

      public override void DrawArc(object surface, RectangleF rect, float startAngle, float sweep, IStyle style) => Helper.DrawArc((SKCanvas)surface, rect.ToSKRect(), startAngle, sweep, PaintManager.GetPaint(style));

      /// <summary>
      /// Shape styles go to the shape routine; everything else goes to the point routine, which
      /// ignores non-PointStyle styles.
      /// </summary>
      public override void DrawPoints(object surface, IEnumerable<PointF> points, IStyle style)
      {
         if (style is ShapePointStyle)
            RenderShapePointInternal(surface, points, style);
         else
            RenderPointInternal(surface, points, style);
      }

      private void RenderLabel(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is LabelStyle labelStyle)) return;
         if (!labelStyle.Visible) return;

         if (feature != null)
         {
            // Example: a curve of length 400 in a viewport 10000 wide gives 0.04, which is at most
            // 0.05, so that label is skipped.
            if (GeometryHelper.IsLine(feature) && feature.Geometry is Curve curve)
            {
               // render labels of 5% of the viewport width and longer
               var p = curve.Length / context.Viewport.Extents.Width;
               if (p <= 0.05) return;
            }
            else if (GeometryHelper.IsPolygon(feature))
            {
               var surface = feature.Geometry as Surface;
               // Example: a polygon of area 50 in a viewport of area 100000 gives 0.0005, below
               // the 0.001 cutoff, so it gets no label.
               var p = (float)surface.Area / (float)context.Viewport.Extents.Area;
               if (p <= 0.001) return;
            }
         }

         var label = LabelFormatter.ExpandLabel(feature);
         if (string.IsNullOrEmpty(label)) return;

         // Polygons get one centroid point so DrawText uses single-point placement; lines keep all
         // points so text follows the path.
         var pts = GeometryHelper.IsPolygon(feature) ? new [] { GeometryHelper.Centroid(points) } : points;

         // queue-up the labels to be processed until they are to be rendered
         Deferred.Enqueue(new DeferredLabel(pts, label, labelStyle));
      }

      // called when all other layers are rendered
      public override void RenderDeferred(IRenderContext context)
      {
         // The loop rechecks Count after each attempt, so a failed TryDequeue just tries again
         // until the queue is empty.
         while (Deferred.Count>0)
         {
            if (Deferred.TryDequeue(out var label))
               DrawText(context.Surface, label.Points, label.Label, label.LabelStyle);
         }
      }

      private void RenderPoint(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature) => RenderPointInternal(context.Surface as SKCanvas, points, style);

      /// <summary>
      /// A missing image falls back to a red point of size 6 so the feature stays visible.
      /// </summary>
      private void RenderIcon(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is IconPointStyle iconPointStyle)) return;

         var image = StyleHelpers.GetImageData(iconPointStyle.Icon);
         if (image == null)
            RenderPoint(context, points, new PointStyle(Color.Red, 6), feature);
         else if (style is PointStyle pointStyle && pointStyle.FlagList.Contains("CENTROID"))
         {
            var p = GeometryHelper.Centroid(points);
            RasterRenderer.Draw(context, p, image, iconPointStyle.Icon.Uri, iconPointStyle.Offset, iconPointStyle.GetScale());
         }
         else foreach (var point in points)
               RasterRenderer.Draw(context, point, image, iconPointStyle.Icon.Uri, iconPointStyle.Offset, iconPointStyle.GetScale());
      }

      /// <summary>
      /// Same flow as RenderIcon, but the raster key combines icon URI and sprite index so each
      /// index gets its own key.
      /// </summary>
      private void RenderSprite(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is SpritePointStyle spriteStyle)) return;

         var image = StyleHelpers.GetImageData(spriteStyle);

         // to be used as a cache key
         var cacheKey = $"{spriteStyle.Icon.Uri}-{spriteStyle.Index}";
         if (image == null)
            RenderPoint(context, points, new PointStyle(Color.Red, 6), feature);
         else if (style is PointStyle pointStyle && pointStyle.FlagList.Contains("CENTROID"))
         {
            var p = GeometryHelper.Centroid(points);
            RasterRenderer.Draw(context, p, image, cacheKey, spriteStyle.Offset, spriteStyle.GetScale());
         }
         else
            foreach (var point in points)
               RasterRenderer.Draw(context, point, image, cacheKey, spriteStyle.Offset, spriteStyle.GetScale());
      }

      private void RenderSymbol(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is FontPointStyle fontStyle)) return;
         // Draws the style's character at each point, positioned by the font paint from
         // PaintManager.
         foreach (var p in points)
            ((SKCanvas)context.Surface).DrawText(fontStyle.Character, new SKPoint(p.X, p.Y), PaintManager.FontPointPaint(fontStyle));
      }

      private void RenderXPM(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is XPMPointStyle xpmStyle)) return;
         // The XPM name serves as the raster key; no offset is passed and scale is fixed at 1.
         foreach (var point in points)
            RasterRenderer.Draw(context, point, xpmStyle.GetBytes(), xpmStyle.Name, null, 1f);
      }

      private void RenderShapePoint(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature) => RenderShapePointInternal(context.Surface, points, style);

      private void RenderShapePointInternal(object surface, IEnumerable<PointF> points, IStyle style)
      {
         if (!(style is ShapePointStyle shapePointStyle)) return;

         foreach (var position in points)
         {
            // Shape vertices are offsets scaled by Size around each position: offset (0.5, -1),
            // Size 10 and position (100, 100) give (105, 90).
            var pts = shapePointStyle.Points.Select(x => new PointF(position.X + x.X * shapePointStyle.Size, position.Y + x.Y * shapePointStyle.Size));
            using (var skPath = Helper.ToSkPath(pts, true))
            {
               // Fill is drawn before the border so the 1-pixel outline sits on top; either is
               // skipped when its colour is named "Transparent".
               if (shapePointStyle.Colour.Name != "Transparent")
                  ((SKCanvas)surface).DrawPath(skPath, PaintManager.ShapePaint(shapePointStyle));
               if (shapePointStyle.Border != null && shapePointStyle.Border.Name != "Transparent")
                  using (var paint = PaintManager.StrokePaint(shapePointStyle.Border, 1f))
                     ((SKCanvas)surface).DrawPath(skPath, paint);
            }
         }
      }

      private void RenderPointInternal(object surface, IEnumerable<PointF> points, IStyle style)
      {
         // Non-point or transparent styles draw nothing.
         if (!(style is PointStyle pointStyle) || pointStyle.IsTransparent()) return;
         var pts = points.Select(x => new SKPoint(x.X, x.Y)).ToArray();
         ((SKCanvas)surface).DrawPoints(SKPointMode.Points, pts, PaintManager.PointPaint(pointStyle));
         // When LineColour is visible, a stroke circle of radius Size is drawn around every point
         // after the dots.
         if (!pointStyle.LineColour.IsTransparent())
            using (var paint = PaintManager.StrokePaint(pointStyle.LineColour, 1f))
               foreach (var pp in points)
                  ((SKCanvas)surface).DrawCircle(pp.X, pp.Y, pointStyle.Size, paint);
      }

      private void RenderLine(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is LineStyle lineStyle)) return;

         var canvas = context.Surface as SKCanvas;
         // With no feature isPoly is null and defaults to false, so the path stays open; only
         // polygon features get a closed outline.
         var isPoly = feature == null ? (bool?)null : GeometryHelper.IsPolygon(feature);
         using (var skPath = Helper.ToSkPath(points, isPoly.GetValueOrDefault(false)))
            canvas.DrawPath(skPath, PaintManager.LinePaint(lineStyle));
      }

      private void RenderFill(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         // not to be rendererd; pre-processing step to select the style for rendering
      }

      private void RenderSolidFill(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         // Fewer than three points cannot enclose an area, so nothing is drawn.
         if (!(style is SolidFillStyle styleRef) || points == null || points.Count() < 3)
            return;

         var canvas = context.Surface as SKCanvas;
         using (var skPath = Helper.ToSkPath(points, true))
            canvas.DrawPath(skPath, PaintManager.FillPaint(styleRef));
      }

      private void RenderHatchFill(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is HatchFillStyle styleRef)) return;
         if (points == null || points.Count() < 3)
            return;

         var canvas = context.Surface as SKCanvas;
         using (var skPath = Helper.ToSkPath(points, true))
         {
            // The background colour is filled first at full alpha factor, then the hatch paint is
            // drawn over the same path.
            using (var fillPaint = new SKPaint()
            {
               IsAntialias = true,
               Color = Helper.ToSkia(styleRef.BackgroundColor, 1f),
               Style = SKPaintStyle.Fill
            })
               (context.Surface as SKCanvas).DrawPath(skPath, fillPaint);

            canvas.DrawPath(skPath, PaintManager.HatchPaint(styleRef));
         }
      }

      private void RenderTextureFill(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
      }

      /// <summary>
      /// Children draw in collection order, so later children appear on top; nested groups recurse
      /// through the dictionary.
      /// </summary>
      private void RenderGroup(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature)
      {
         if (!(style is IStyleGroup styleRef)) return;
         foreach (var child in styleRef.Collection)
         {
            // Null children and children that resolve to null or transparent styles are skipped
            // without stopping the rest.
            var expanded = child == null ? null : child.Resolve();
            if (expanded == null || expanded.IsTransparent()) continue;
            RenderDictionary[(expanded).GetType()].Invoke(context, points, (IStyle)expanded, feature);
         }
      }
   }
}
