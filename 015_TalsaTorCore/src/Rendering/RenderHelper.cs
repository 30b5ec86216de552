using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;
using TalsaTor.Geometry.Algorithms;
using TalsaTor.Interfaces;

namespace TalsaTor.Core.Rendering
{
	/// <summary>
	/// Extension methods for rendering
	/// </summary>
	public static class RenderHelper
	{
		/// <summary>
		/// Both highlight styles use half-transparent yellow (alpha 128 of 255), so the feature
		/// under the highlight stays visible.
		/// </summary>
		private static readonly LineStyle s_highlightLine = new LineStyle(new ColourType(Colours.Yellow, 128), 10);
		private static readonly PointStyle s_highlightPoint = new PointStyle(new ColourType(Colours.Yellow, 128), 20);
		
		
		/// <summary>
		/// Highlight a feature on supplied renderer.
		/// </summary>
		/// <param name="renderer">The renderer to use.</param>.
		/// <param name="context">The render context.</param>.
		/// <param name="feature">The feature to render.</param>.
		public static void RenderHighlight1(this IMapRenderer renderer, IRenderContext context, IFeature feature)
		{
			List<IPointD> highlightPts = GetHighlightPoints(feature);
			IList<PointF> scrPts = GeometryHelper.WorldToScreen(context.Viewport, highlightPts);

			switch (feature.GetFetureType())
			{
				case FeatureType.Polygon:
					renderer.Internal.DrawPolygon(context.Surface, scrPts, s_highlightLine);
					break;

				case FeatureType.Point:
					renderer.Internal.DrawPoints(context.Surface, scrPts, s_highlightPoint);
					break;

				case FeatureType.LineString:
					renderer.Internal.DrawLines(context.Surface, scrPts, s_highlightLine);
					break;

				case FeatureType.Location:
					renderer.Internal.DrawPolygon(context.Surface, scrPts, s_highlightLine);
					break;

				case FeatureType.Any:
					break;

				case FeatureType.Graphic:
					// A graphic is outlined by its convex hull instead of its own point order, so
					// the highlight is one closed shape however the points are arranged.
					scrPts = GeometryHelper.WorldToScreen(context.Viewport, ConvexHull.GetConvexHull(highlightPts));
					renderer.Internal.DrawPolygon(context.Surface, scrPts, s_highlightLine);
					break;

				case FeatureType.None:
					break;
			}
			
		}


		/// <summary>
		/// Gets a preview image for a style
		/// </summary>
		/// <param name="renderer">The renderer to use.</param>.
		/// <param name="size">The size of the image.</param>
		/// <param name="style">The style to use.</param>
		/// <param name="type">The feature type to render.</param>
		/// <param name="text">Text to display.</param>
		/// <returns>an image</returns>
		public static Image GetPreview(this IMapRenderer renderer, Size size, IStyle style, FeatureType? type = null, string text = "")
		{
			if (renderer is null || style is null)
				return null;

			// A zero or negative side cannot make a bitmap, so it is logged and a null image
			// returned instead of an exception.
			if (size.Width <= 0 || !(size.Height > 0))
			{
				Trace.TraceWarning("RenderHelper.GetPreview: height or width are less than or equal to zero");
				return null;
			}

			style = renderer.StyleManager.Resolve(style);
	
			Size sz = size;
			// An explicit type overrides the one derived from the style, so a caller can preview a
			// style as a different kind of feature.
			PointF[] points = GetPoints(sz, type ?? style.ToFeatureType());
			using (Stream stream = renderer.RenderPreview(size, points, style, text))
			{
				// A null stream from the renderer gives a null image rather than an error, the
				// same result as the invalid-input checks above.
				if (stream != null) using (Image img = Image.FromStream(stream)) return new Bitmap(img);
			}
			
			return null;
		}

		/// <summary>
		/// Gets the points to use to render a preview.
		/// </summary>
		/// <param name="size">The size.</param>
		/// <param name="type">The type.</param>
		/// <returns>array of screen points</returns>
		private static PointF[] GetPoints(Size size, FeatureType type)
		{
			switch (type)
			{
				case FeatureType.Point:
					return OnePt(size.Width, size.Height);
				case FeatureType.LineString:
					return FourPts(size.Width, size.Height);
				case FeatureType.Polygon:
				case FeatureType.Location:
				case FeatureType.Any:
				case FeatureType.Graphic:
					return SixPts(size.Width, size.Height);
				// Any other type not listed gets no points, so the preview shows only what the
				// renderer draws without geometry.
				default:
					return new PointF[0];
			}
		}

		private static PointF[] FourPts(float w, float h)
		{
			return new[]
			{
				new PointF(w * 0.8f, h * 0.2f),
				new PointF(w * 0.3f, h * 0.4f),
				new PointF(w * 0.7f, h * 0.6f),
				new PointF(w * 0.2f, h * 0.9f),
			};
		}

		private static PointF[] SixPts(float w, float h)
		{
			return new[]
			{
				new PointF(w * 0.2f, h * 0.1f),
				new PointF(w * 0.8f, h * 0.1f),
				new PointF(w * 0.6f, h * 0.4f),
				new PointF(w * 0.8f, h * 0.9f),
				new PointF(w * 0.4f, h * 0.9f),
				new PointF(w * 0.2f, h * 0.5f),
			};
		}

		private static PointF[] OnePt(float w, float h)
		{
			return new[]
			{
				new PointF(w * 0.5f, h * 0.5f),
			};
		}


		public static List<IPointD> GetHighlightPoints(this IFeature feature)
		{
			List<IPointD> pts = new List<IPointD>();
			switch (feature)
			{
				case CircleFeature circle:
					// A circle is approximated by 20 points around its centre and radius, so it
					// can be drawn and hulled like any outline.
					pts = BasicGeometry.Circle(circle.Centre, circle.Radius, 20);
					break;

				case RouteFeature route:
					pts.AddRange(route.LineString.Vertices);
					break;

				case FeatureGroup group:
					lock (group.Collection)
						pts = group.Collection.SelectMany(f => GetHighlightPoints(f)).ToList();
					break;

				default:
					pts.AddRange(feature.Points);
					break;
			}

			return pts;
		}


		/// <summary>
		/// Highlight a feature on supplied renderer.
		/// </summary>
		/// <param name="renderer">The renderer to use.</param>.
		/// <param name="context">The render context.</param>.
		/// <param name="feature">The feature to render.</param>.
		public static void RenderHighlight(this IMapRenderer renderer, IRenderContext context, IFeature feature)
		{
			RenderHighlightGeometry(renderer, context, GetHighlightGeometry(feature));
		}
		public static void RenderCircle(this ILowLevelRenderer renderer, IRenderContext context, IList<PointF> points, IStyle style)
		{
			// The first point is the centre and the second lies on the rim, so the radius is their
			// distance; fewer than two points throws.
			renderer.DrawCircle(context.Surface, points[0], (float)GeometryHelper.Distance(points[0], points[1]), style);
		}

		private static void RenderHighlightGeometry(this IMapRenderer renderer, IRenderContext context, IGeometry geometry)
		{
			// A geometry collection is drawn by recursing into each member, so nested collections
			// end up highlighted part by part rather than as one outline.
			if (geometry is Geometries geometries)
			{
				foreach(var geom in geometries.Collection)
					RenderHighlightGeometry(renderer, context, geom);

				return;
			}

			List<IPointD> highlightPts = GeometryHelper.GetPoints(geometry);
			IList<PointF> scrPts = GeometryHelper.WorldToScreen(context.Viewport, highlightPts);

			switch (geometry)
			{
				case Circle _:
					renderer.Internal.RenderCircle(context, scrPts, s_highlightLine);
					break;
				case TalsaTor.Data.GeometryModel.Point _:
					renderer.Internal.DrawPoints(context.Surface, scrPts, s_highlightPoint);
					break;

				case Line _:
				case LineString _:
					renderer.Internal.DrawLines(context.Surface, scrPts, s_highlightLine);
					break;

				case Polygon _:
					renderer.Internal.DrawPolygon(context.Surface, scrPts, s_highlightLine);
					break;

				default:
					// Any other geometry is drawn as the convex hull of its points, so a shape
					// with no specific drawing rule still gets a single closed outline around it.
					scrPts = GeometryHelper.WorldToScreen(context.Viewport, ConvexHull.GetConvexHull(highlightPts));
					renderer.Internal.DrawPolygon(context.Surface, scrPts, s_highlightLine);
					break;
			}
		}

		public static IGeometry GetHighlightGeometry(this IFeature feature)
		{
			return feature?.Geometry; 
		}


		public static Image RenderToImage(this IMapRenderer renderer, IViewport viewport, IMap map)
		{
			// The image is decoded before the stream is disposed; the stream is assumed to be
			// non-null and positioned at image data.
			using (MemoryStream stream = renderer.RenderToStream(viewport, map))
			{
				using (Image img = Image.FromStream(stream)) return new Bitmap(img);
			}
		}

		/// <summary>
		/// Resolves the given feature taking the feature's existing cached style into account.
		/// </summary>
		public static IStyle Resolve(this IRenderContext context, IFeature feature)
			=> feature.CachedStyle ?? (feature.CachedStyle = StyleHelpers.ResolveStyle(context.Renderer.StyleManager, feature));

		/// <summary>
		/// Pushes the given layer onto the style stack.
		/// </summary>
		public static void Push(this IRenderContext context, ILayer layer)
			=> context.Renderer.StyleManager.Push((layer as IHasStyle)?.Style as IStyleGroup, layer.Name);

		/// <summary>
		/// Pushes the given map onto the style stack.
		/// </summary>
		public static void Push(this IRenderContext context, IMap map)
			=> context.Renderer.StyleManager.Push(map?.Style as IStyleGroup, map.Name);

		/// <summary>
		/// Pushes the given feature onto the style stack.
		/// </summary>
		public static void Push(this IRenderContext context, IFeature feature)
		{
			// NOTE: If we have a 'cached' style (from a run through PrepareForRender), then we should use that instead of resolving the style.
			if (feature.CachedStyle is IStyleGroup style_group) context.Renderer.StyleManager.Push(style_group, feature.Name);
			else context.Renderer.StyleManager.Push(feature?.Style as IStyleGroup, feature.Name);
		}

		/// <summary>
		/// Each Push must be matched by one Pop, or later features resolve against the wrong style
		/// stack.
		/// </summary>
		public static void Pop(this IRenderContext context)
			=> context.Renderer.StyleManager.Pop();
	}
}
