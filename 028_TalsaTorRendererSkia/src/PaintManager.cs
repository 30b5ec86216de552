/*
 * Builds SkiaSharp paints from the program's style objects and maps line types, caps and joins
 * onto their Skia equivalents. GetPaint picks a builder by the style's runtime type. Every builder
 * except StrokePaint stores the paint it creates in the style's CachedStyle and returns that same
 * instance on later calls, so a style's settings are read only the first time it is painted.
 * StrokePaint builds a fresh paint on every call.
 */
using System.Drawing;
using SkiaSharp;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Renderer.Skia
{
	internal static class PaintManager
	{
		public static SKPaint GetPaint(IStyle style)
		{
			SKPaint p = null;

			// Type patterns are tried in order, so a style matching more than one case gets the
			// first case's paint.
			switch (style)
			{
				case LineStyle lineStyle:
					p = LinePaint(lineStyle);
					break;

				case FontPointStyle fontPointStyle:
					p = FontPointPaint(fontPointStyle);
					break;

				case PointStyle pointStyle:
					p = PointPaint(pointStyle);
					break;

				case HatchFillStyle fillStyle:
					p = HatchPaint(fillStyle);
					break;

				case SolidFillStyle fillStyle:
					p = FillPaint(fillStyle);
					break;
			}

			// This sets the flag on the shared cached instance, which later callers of the same
			// style also receive.
			p.IsAntialias = true;

			return p;
		}

		internal static SKPaint PointPaint(PointStyle pointStyle)
		{
			if (pointStyle == null) return null;
			if (pointStyle.CachedStyle is SKPaint cachedPaint) return cachedPaint;

			var paint = new SKPaint
			{
				IsAntialias = true,
				Color = pointStyle.Colour.ToSkia(),
				Style = SKPaintStyle.Fill,
				StrokeCap = SKStrokeCap.Round
			};

			// Stroke width is twice the point size, so Size 3 gives 6; a zero size keeps Skia's
			// default width.
			if (pointStyle.Size != 0) paint.StrokeWidth = pointStyle.Size * 2;

			pointStyle.CachedStyle = paint;

			return paint;
		}

		internal static SKPaint StrokePaint(ColourType colour, float width = 1)
		{
			return new SKPaint
			{
				IsAntialias = true,
				StrokeWidth = width,
				Color = colour.ToSkia(),
				Style = SKPaintStyle.Stroke
			};
		}

		internal static SKPaint HatchPaint(HatchFillStyle fillStyle)
		{
			if (fillStyle == null) return null;
			if (fillStyle.CachedStyle is SKPaint cachedPaint) return cachedPaint;

			// The path below is one 20×20 tile; the 2D path effect stamps it at every point of a
			// lattice scaled by 20 in both directions, filling the painted area with repeats.
			var scale = SKMatrix.CreateScale(20, 20);
			var paint = new SKPaint
			{
				IsAntialias = true,
				Color = fillStyle.Colour.ToSkia(),
				Style = SKPaintStyle.Stroke,
				StrokeWidth = 1
			};
			var path = new SKPath();

			switch (fillStyle.Hatch)
			{
				case HatchType.BackwarDiago:
					// This cross is drawn within 16 units rather than the full 20 used by the
					// other patterns.
					path.MoveTo(16, 16);
					path.LineTo(0, 0);
					path.MoveTo(0, 16);
					path.LineTo(16, 0);
					break;

				case HatchType.BackwardDiago:
					path.MoveTo(0, 20);
					path.LineTo(20, 0);
					break;

				case HatchType.ForwardDiago:
					path.MoveTo(20, 20);
					path.LineTo(0, 0);
					break;

				case HatchType.Circle:
					// A circle tile is filled as well as stroked, giving a dot of radius 7 centred
					// in each cell.
					paint.Style = SKPaintStyle.StrokeAndFill;
					path.AddCircle(10, 10, 7);
					break;

				case HatchType.Horz:
					path.MoveTo(0, 10);
					path.LineTo(20, 10);
					break;

				case HatchType.Vert:
					path.MoveTo(10, 0);
					path.LineTo(10, 20);
					break;

				case HatchType.Both:
					path.MoveTo(20, 20);
					path.LineTo(0, 0);
					path.MoveTo(0, 20);
					path.LineTo(20, 0);
					break;

				case HatchType.Solid:
					paint.Style = SKPaintStyle.Fill;
					break;
			}

			// A solid hatch fills the whole area, so it takes no lattice.
			if (fillStyle.Hatch != HatchType.Solid) paint.PathEffect = SKPathEffect.Create2DPath(scale, path);

			fillStyle.CachedStyle = paint;

			return paint;
		}

		internal static SKPaint FillPaint(SolidFillStyle fillStyle)
		{
			if (fillStyle == null) return null;
			if (fillStyle.CachedStyle is SKPaint cachedPaint) return cachedPaint;

			var paint = new SKPaint
			{
				IsAntialias = true,
				Color = fillStyle.Colour.ToSkia(),
				Style = SKPaintStyle.Fill
			};

			fillStyle.CachedStyle = paint;

			return paint;
		}

		internal static SKPaint LinePaint(LineStyle lineStyle)
		{
			if (lineStyle == null) return null;
			if (lineStyle.CachedStyle is SKPaint cachedPaint) return cachedPaint;

			var paint = new SKPaint
			{
				IsAntialias = true,
				IsStroke = true,
				Color = lineStyle.Colour.ToSkia(),
				StrokeWidth = lineStyle.Width,
				StrokeCap = ToSkia(lineStyle.Cap),
				StrokeJoin = ToSkia(lineStyle.Join),
				Style = SKPaintStyle.Stroke
			};

			// A dash effect is applied only when a line type was explicitly set; otherwise the
			// line stays solid.
			if (lineStyle.TypeSpecified) paint.PathEffect = ToSkia(lineStyle);

			lineStyle.CachedStyle = paint;

			return paint;
		}

		internal static SKPaint FontPointPaint(FontPointStyle fontPointStyle)
		{
			if (fontPointStyle.CachedStyle is SKPaint cachedPaint) return cachedPaint;

			// Text is centred on the draw point; a null font falls back to Skia's default typeface
			// and FontType.DefaultSize.
			var paint = new SKPaint
			{
				IsAntialias = true,
				SubpixelText = true,
				Color = fontPointStyle.Colour.ToSkia(),
				TextAlign = SKTextAlign.Center,
				Typeface = fontPointStyle.Font.ToSkia(),
				TextSize = fontPointStyle.Font?.Size ?? FontType.DefaultSize
			};

			fontPointStyle.CachedStyle = paint;

			return paint;
		}

		internal static SKPaint ShapePaint(ShapePointStyle shapePointStyle)
		{
			if (shapePointStyle.CachedStyle is SKPaint cachedPaint) return cachedPaint;

			var paint = new SKPaint
			{
				IsAntialias = true,
				Color = shapePointStyle.Colour.ToSkia(),
				Style = SKPaintStyle.Fill
			};

			shapePointStyle.CachedStyle = paint;

			return paint;
		}

		internal static SKPathEffect ToSkia(LineStyle lineStyle)
		{
			switch (lineStyle.Type)
			{
				// The SO type returns no path effect, so the stroke is drawn without dashes.
				case LineType.SO:
					return null;

				case LineType.Pattern:
					// A dash pattern needs an even number of on/off lengths; null, empty or
					// odd-length patterns fall back to an empty dash array.
					if (lineStyle.DashPattern == null || lineStyle.DashPattern.Length == 0 ||
					    lineStyle.DashPattern.Length%2 != 0)
						return SKPathEffect.CreateDash(new float[0], 0);

					var pattern = new float[lineStyle.DashPattern.Length];

					// Entries are multiples of the line width, so [2,1] at width 3 becomes 6 on, 3
					// off.
					for (int i = 0; i < lineStyle.DashPattern.Length; i++)
						pattern[i] = lineStyle.DashPattern[i]*lineStyle.Width;

					return SKPathEffect.CreateDash(pattern, 0);

				case LineType.Dash:
					// Fixed patterns are also scaled by width: a Dash at width 2 is 8 on and 6
					// off.
					return SKPathEffect.CreateDash(new[]
					{
						lineStyle.Width*4,
						lineStyle.Width*3
					}, 0);

				case LineType.Dot:
					return SKPathEffect.CreateDash(new[]
					{
						lineStyle.Width*1,
						lineStyle.Width*3
					}, 0);

				case LineType.DashDot:
					return SKPathEffect.CreateDash(new[]
					{
						lineStyle.Width*4,
						lineStyle.Width*3,
						lineStyle.Width*1,
						lineStyle.Width*3
					}, 0);

				case LineType.DashDotDot:
					return SKPathEffect.CreateDash(new[]
					{
						lineStyle.Width*4,
						lineStyle.Width*3,
						lineStyle.Width*1,
						lineStyle.Width*3,
						lineStyle.Width*1,
						lineStyle.Width*3
					}, 0);
			}

			// Any type not listed above gets an empty dash array.
			return SKPathEffect.CreateDash(new float[0], 0);
		}

		internal static SKStrokeCap ToSkia(LineCapType? cap)
		{
			// A missing cap means Butt; Flat and SquareAnchored also map to Butt, and Triangle
			// maps to Square.
			if (!cap.HasValue) return SKStrokeCap.Butt;

			switch (cap.Value)
			{
				case LineCapType.Flat:
					return SKStrokeCap.Butt;

				case LineCapType.SquareAnchored:
					return SKStrokeCap.Butt;

				case LineCapType.Round:
					return SKStrokeCap.Round;

				case LineCapType.Triangle:
					return SKStrokeCap.Square;
			}

			return SKStrokeCap.Butt;
		}

		internal static SKStrokeJoin ToSkia(LineJoinType? join)
		{
			// A missing or unlisted join falls back to Miter.
			if (!join.HasValue) return SKStrokeJoin.Miter;

			switch (join.Value)
			{
				case LineJoinType.Bevel:
					return SKStrokeJoin.Bevel;

				case LineJoinType.Round:
					return SKStrokeJoin.Round;

				case LineJoinType.Miter:
					return SKStrokeJoin.Miter;
			}

			return SKStrokeJoin.Miter;
		}
	}
}
