/*
 * Draws maps with SkiaSharp, either as an encoded image or as a PDF or XPS document. The
 * constructor pairs each feature type with a handler. The generic handler switches on geometry
 * type and sends points, lines, polygons, circles and rasters to draw methods. These project world
 * coordinates to screen points and pass them to the inner low-level renderer twice: once with the
 * style and once with the resolved label style. Group, route and track handlers pass their
 * children back through RenderFeature(context, item). The output methods size a surface or page
 * from the viewport and DPI, scale and clear the canvas, then hand it to the base Render.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using SkiaSharp;
using PrideLix.Utility;

using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Interfaces;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;


using Color = SkiaSharp.SKColor;
using Point = TalsaTor.Data.GeometryModel.Point;

#endregion

namespace TalsaTor.Renderer.Skia
{
    [DebuggerDisplay("{Name}")]
    internal class SkiaMapRenderer : MapRenderer
    {
        #region Constructors

        /// <summary>
        /// Plain features, polygons, lines, points and circles all share the geometry switch in
        /// RenderFeature; the other types get dedicated handlers.
        /// </summary>
        public SkiaMapRenderer() : base("Skia")
        {
            Register<Feature>(RenderFeature);
            Register<SimpleFeature>(RenderFeature);
            Register<PolygonFeature>(RenderFeature);
            Register<LineFeature>(RenderFeature);
            Register<PointFeature>(RenderFeature);
            Register<CircleFeature>(RenderFeature);
            Register<WaypointFeature>(RenderWaypoint);
            Register<RouteFeature>(RenderRoute);
            Register<TrackFeature>(RenderTrack);
            Register<FeatureGroup>(RenderFeatures);
            Register<RasterFeature>(RenderRaster);
            Register<TileFeature>(RenderTile);
            // Internal is created inside the constructor, before any object initializer runs, so
            // the StyleManager setter used by SkiaPlugin.Create can already forward to it.
            Internal = new SkiaRenderer();
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Forwarded to Internal, so the inner renderer and the ResolveLabelStyle calls in this
        /// class read from one style manager.
        /// </summary>
        public override IStyleManager StyleManager
        {
            get => Internal.StyleManager;
            set => Internal.StyleManager = value;
        }
        #endregion

        #region Methods

        /// <summary>
        /// RenderToStream also accepts "img" as a synonym for png, although only these three are
        /// advertised.
        /// </summary>
        public override string[] GetFormatsSupported() => new[] { "pdf", "xps", "png" };
        protected override void Start(IRenderContext context)
        {
            base.Start(context);
            // The context's DPI is copied to TextRenderer at the start of every render, so each
            // render uses its own context's resolution.
            TextRenderer.DPI = context.Flags.DPI;
        }
        protected override void Finish(IRenderContext context)
        {
            base.Finish(context);
            // The raster cache is cleared for this frame once the base finish has run.
            RasterRenderer.ClearCache(context.Frame);
        }
        #region Individual Features

        private void RenderFeature(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style)
        {
            switch (geometry)
            {
                // Geometries is matched first, so a collection is split into its members, and each
                // member comes back through this switch with the same feature and style.
                case Geometries geometries:
                    DrawGeometries(context, feature, geometries, style);
                    break;
                case Point point:
                    DrawPoint(context, feature, point, style);
                    break;
                case LineString line:
                    DrawLine(context, feature, line, style);
                    break;
                case Polygon polygon:
                    DrawPolygon(context, feature, polygon, style);
                    break;
                case Circle circle:
                    DrawCircle(context, feature, circle, style);
                    break;
                case Raster raster:
                    DrawRaster(context, raster);
                    break;
                // Any other Geometry subtype matches here and nothing is drawn.
                case Data.GeometryModel.Geometry geometry1:
                    break;
            }
        }
        private void RenderFeatures(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style)
        {
            // The group's own geometry, if it has one, is drawn before its children and outside
            // the push.
            if (!(feature is FeatureGroup featureGroup)) return;
            if (!GeometryHelper.IsNullOrEmpty(feature.Geometry))
                RenderFeature(context, feature, feature.Geometry, style);
            RenderHelper.Push(context, feature);
            // While children render, Selected mirrors the group's selection, which lets
            // RenderRoute and RenderTrack highlight them. Afterwards it is set to false rather
            // than restored to its earlier value.
            context.Flags.Selected = feature.IsSelected;
            featureGroup.ForEach(f => RenderFeature(context, f));
            context.Flags.Selected = false;
            RenderHelper.Pop(context);
        }
        private void RenderRaster(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style) =>
            RasterRenderer.Draw(context, feature, (geometry as Raster)?.Data,
                GeometryHelper.WorldToScreen(context.Viewport, geometry.Envelope));
        /// <summary>
        /// Tiles take their image and extents from the TileFeature itself; the geometry argument is
        /// not used.
        /// </summary>
        private void RenderTile(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style) =>
            RasterRenderer.Draw(context, feature, (feature as TileFeature)?.Data,
                GeometryHelper.WorldToScreen(context.Viewport, (feature as TileFeature)?.Extents));

        private void RenderWaypoint(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style) =>
            DrawPoint(context, feature, geometry as Point, style);
        private void RenderRoute(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style)
        {
            if (!(feature is RouteFeature route)) return;
            // The highlight is drawn first, so the points and line drawn after it paint over it.
            if (feature.State != ItemState.Normal|| context.Flags.Selected)
                RenderHelper.RenderHighlight(this, context, feature);

            // Only selected route points are drawn, each through the full dispatch; the route line
            // then goes through the geometry switch with the route's style.
            route.Search(x => x.IsSelected).ForEach(point => RenderFeature(context, point));
            RenderFeature(context, route, route.LineString, style);
        }
        private void RenderTrack(IRenderContext context, IFeature feature, IGeometry geometry, IStyle style)
        {
            if (!(feature is TrackFeature track)) return;
            // This push is matched by the Pop at the end; both happen even when no route is
            // visible.
            context.Renderer.StyleManager.Push(style as IStyleGroup, "");
            foreach (var route in track.Routes.Where(x => !x.Hidden))
            {
                // The highlight is rendered for the whole track feature once per qualifying route,
                // not for the route alone.
                if (route.State != ItemState.Normal || context.Flags.Selected)
                    RenderHelper.RenderHighlight(this, context, feature);

                route.Search(x => x.IsSelected).ForEach(point => RenderFeature(context, point));
                // If the style is not a group, the loop continues: the selected points are drawn
                // but the route line is not.
                if (!(style is IStyleGroup styleGroup)) continue;
                foreach (var s in styleGroup.Collection)
                    DrawLine(context, feature, route.LineString, s);
            }
            context.Renderer.StyleManager.Pop();
        }
        #endregion
        #region Draw Geometries Methods

        private void DrawGeometries(IRenderContext context, IFeature feature, Geometries geometries, IStyle style) =>
            geometries.Collection.ForEach(x => RenderFeature(context, feature, x, style));
        private void DrawPoint(IRenderContext context, IFeature feature, Point point, IStyle style)
        {
            var points = new List<PointF>
            {
                context.Viewport.WorldToScreen(point.X, point.Y)
            };
            Internal.Render(context, points, style, feature);
            Internal.Render(context, points, StyleHelpers.ResolveLabelStyle(StyleManager, style), feature);
        }
        private void DrawLine(IRenderContext context, IFeature feature, LineString line, IStyle style)
        {
            // A line needs at least two vertices; shorter lines draw nothing, including no label.
            if (line.Vertices.Count < 2) return;
            var points = GeometryHelper.WorldToScreen(context.Viewport, line.Vertices);
            Internal.Render(context, points, style, feature);
            Internal.Render(context, points, StyleHelpers.ResolveLabelStyle(StyleManager, style), feature);
        }
        private void DrawPolygon(IRenderContext context, IFeature feature, Polygon polygon, IStyle style)
        {
            // A ring needs at least three vertices to enclose an area; otherwise nothing is drawn.
            if (polygon.ExteriorRing.Vertices.Count < 3) return;
            var points = GeometryHelper.WorldToScreen(context.Viewport, polygon.ExteriorRing.Vertices);
            Internal.Render(context, points, style, feature);
            Internal.Render(context, points, StyleHelpers.ResolveLabelStyle(StyleManager, style), feature);
        }
        private void DrawCircle(IRenderContext context, IFeature feature, Circle circle, IStyle style)
        {
            // A zero, negative or NaN radius falls back to drawing the centre as a plain point.
            if (circle.Radius <= 0 || double.IsNaN(circle.Radius))
            {
                DrawPoint(context, feature, circle.Centre, style);
                return;
            }
            var screenPoint = context.Viewport.WorldToScreen(circle.Centre);
            var edgePoint = context.Viewport.WorldToScreen(circle.Edge);
            // The radius is measured on screen, so projection scaling is applied. For example, a
            // centre at (100,100) and an edge at (130,140) give 50 pixels.
            var screenRadius = screenPoint.Distance(edgePoint);
            var points = new[] { screenPoint };
            if (style is IStyleGroup group)
                foreach (var style1 in group.Collection)
                {
                    // Label styles inside a group are drawn at the centre point, and every other
                    // style in the group draws the circle outline or fill.
                    if (style1 is LabelStyle)
                        Internal.Render(context, points, style1, feature);
                    else
                        Internal.DrawCircle(context.Surface, screenPoint, (float)screenRadius, style1);
                }
            else
                Internal.DrawCircle(context.Surface, screenPoint, (float)screenRadius, style);

            // Check for label
            var labelStyle = StyleHelpers.ResolveLabelStyle(StyleManager, style);
            if (labelStyle != null)
                Internal.Render(context, points, labelStyle, feature);
        }
        private void DrawRaster(IRenderContext context, Raster raster)
        {
            // No feature is passed, so the raster is drawn without feature context.
            RasterRenderer.Draw(context, null, raster?.Data, GeometryHelper.WorldToScreen(context.Viewport, raster.Envelope));
        }
        #endregion
        #endregion

        #region Rendering Methods

        /// <summary>
        /// The page is sized in viewport units times dpi/96 and the canvas is scaled by dpi/96. For example, 192
        /// dpi gives a scale of 2, so drawing in 96-dpi units fills the page.
        /// </summary>
        private void RenderToXPS(System.IO.Stream stream, IViewport viewport, IMap map, float dpi)
        {
            // The document is given the DPI, and BeginPage gets the viewport size scaled by
            // dpi/96.
            using (var document = SKDocument.CreateXps(stream, dpi))
            {
                var canvas = document.BeginPage(viewport.Bounds.Width * dpi / 96, viewport.Bounds.Height * dpi / 96);
                canvas.Scale(dpi / 96);
                canvas.Clear(SKColors.WhiteSmoke);
                Render(canvas, viewport, map);
                document.EndPage();
            }
        }
        private void RenderToImage(System.IO.Stream stream, IViewport viewport, IMap map, float dpi = 96)
        {
            // For example, 144 dpi gives a scale of 1.5, so an 800×600 viewport becomes a 1200×900
            // pixel image while drawing still uses viewport units.
            var scale = dpi / 96f;
            var imageInfo = new SKImageInfo((int)(viewport.Bounds.Width * scale), (int)(viewport.Bounds.Height * scale), SKColorType.Bgra8888,
                SKAlphaType.Unpremul);
            using (var surface = SKSurface.Create(imageInfo))
            {
                surface.Canvas.Scale(scale);
                surface.Canvas.Clear(SKColors.WhiteSmoke);
                Render(surface.Canvas, viewport, map);
                // SKImage.Encode with no arguments produces PNG, which is why both "png" and "img"
                // end up here.
                using (var img = surface.Snapshot())
                using (var data = img.Encode())
                    data.SaveTo(stream);
            }
        }
        /// <summary>
        /// Uses the same page sizing and canvas scaling as RenderToXPS, but writes a PDF document.
        /// </summary>
        private void RenderToPDF(System.IO.Stream stream, IViewport viewport, IMap map, float dpi)
        {
            using (var document = SKDocument.CreatePdf(stream, dpi))
            {
                var canvas = document.BeginPage(viewport.Bounds.Width * dpi / 96, viewport.Bounds.Height * dpi / 96);
                canvas.Scale(dpi / 96);
                canvas.Clear(SKColors.WhiteSmoke);
                Render(canvas, viewport, map);
                document.EndPage();
            }
        }
        public override System.IO.MemoryStream RenderToStream(IViewport viewport, IMap map)
        {
            try
            {
                var stream = new System.IO.MemoryStream();

                // Same pipeline as RenderToImage, but it takes its DPI from the renderer's own
                // Flags and owns the stream it returns.
                var scale = Flags.DPI / 96f;
                var imageInfo = new SKImageInfo((int)(viewport.Bounds.Width * scale), (int)(viewport.Bounds.Height * scale),
                    SKColorType.Bgra8888,
                    SKAlphaType.Unpremul);
                using (var surface = SKSurface.Create(imageInfo))
                {
                    surface.Canvas.Scale(scale);
                    surface.Canvas.Clear(SKColors.WhiteSmoke);
                    Render(surface.Canvas, viewport, map);
                    using (var img = surface.Snapshot())
                    using (var data = img.Encode())
                        data.SaveTo(stream);

                }

                // SaveTo leaves the position at the end of the data, so callers must rewind the
                // stream before reading it.
                return stream;
            }
            catch (Exception e)
            {
                Trace.TraceError("SkiaMapRenderer.RenderToStream: Error\r\n{0}", e);
                // Any failure is traced and reported as null rather than thrown.
                return null;
            }
        }
        public override System.IO.MemoryStream RenderPreview(System.Drawing.Size size, IEnumerable<PointF> points, IStyle style, string text = "")
        {
            try
            {
                var imageInfo = new SKImageInfo(size.Width,
                    size.Height,
                    SKColorType.Bgra8888, SKAlphaType.Unpremul);
                var rect = new RectangleF(0, 0, size.Width, size.Height);
                // The world extents equal the pixel rectangle, so the given points are used
                // directly as pixel positions.
                var viewport = new Viewport(new Extents(rect, ""), rect);
                using (var surface = SKSurface.Create(imageInfo))
                {

                    // Just render at a 1:1 scale
                    var context = new RenderContext(surface.Canvas, viewport, null, Internal, Flags);
                    Internal.Render(context, points, style, null);
                    using (var img = surface.Snapshot())
                    using (var data = img.Encode())
                    {
                        var stream = new System.IO.MemoryStream();
                        data.SaveTo(stream);
                        return stream;
                    }

                }
            }
            catch (Exception e)
            {
                Trace.TraceError("SkiaMapRenderer.RenderToStream: Error\r\n{0}", e);
                return null;
            }
        }

        public override void RenderToStream(System.IO.Stream stream, IViewport viewport, IMap map, string format)
        {
            // Matching ignores case. An unknown format writes nothing and raises no error.
            switch (format.ToLower())
            {
                case "pdf":
                    RenderToPDF(stream, viewport, map, Flags.DPI);
                    break;
                case "xps":
                    RenderToXPS(stream, viewport, map, Flags.DPI);
                    break;
                case "png":
                case "img":
                    RenderToImage(stream, viewport, map, Flags.DPI);
                    break;
            }
        }
        #endregion
    }
}
