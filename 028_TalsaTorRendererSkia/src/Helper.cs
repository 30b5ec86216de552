/*
 * Extension methods that turn the program's colour, font, point and point-list types into their
 * SkiaSharp forms, and draw an arc on a Skia canvas.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using SkiaSharp;
using TalsaTor.Data;

namespace TalsaTor.Renderer.Skia
{
	internal static class Helper
	{
		[DebuggerStepThrough]
		public static RectangleF ToRectangleF(this SKRect rect)
		{
			return RectangleF.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
		}

		public static SKColor ToSkia(this ColourType colour, float layerOpacity = 1)
		{
			// A null colour becomes fully transparent grey; otherwise alpha is scaled by
			// layerOpacity, so A=200 at 0.5 gives 100.
			if (colour == null) return new SKColor(128, 128, 128, 0);
			return new SKColor(colour.R, colour.G, colour.B, (byte) ((float) colour.A*layerOpacity));
		}

		[DebuggerStepThrough]
		public static SKTypeface ToSkia(this FontType font)
		{
			if (font == null) return SKTypeface.Default;
			return SKTypeface.FromFamilyName(font.Name);
		}

		[DebuggerStepThrough]
		public static SKPoint ToSkia(this PointF point)
		{
			return new SKPoint(point.X, point.Y);
		}

		public static SKPath ToSkPath(this IEnumerable<PointF> points, bool close = true)
		{
			var path = new SKPath();

			// Count() walks the sequence once before the loop walks it again; an empty sequence
			// yields an empty path.
			if (points.Count() == 0) return path;

			var counter = 0;

			foreach (var point in points)
			{
				// Only the first point starts the figure; later points add straight segments.
				if ((counter++) == 0)
				{
					path.MoveTo(point.X, point.Y);
				}
				else
				{
					path.LineTo(point.X, point.Y);
				}
			}
			if (close) path.Close();

			return path;
		}

		public static void DrawArc(this SKCanvas canvas, SKRect rect, float startAngle, float sweepAngle,
			SKPaint paint)
		{
			using (var path = new SKPath())
			{
				path.AddArc(rect, startAngle, sweepAngle);
				canvas.DrawPath(path, paint);
			}
		}
	}
}
