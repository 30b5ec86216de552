/*
 * Draws label text with SkiaSharp in three ways: centred in a rectangle, at a point with optional
 * offset, or along a straight segment or polyline. Each label style is turned into one SKPaint by
 * FontPaint, which converts point size to pixels using DPI and stores the paint on the style for
 * reuse. The shadow option draws white copies of the text before the real text. Because the cached
 * paint is shared, its colour is swapped for white and restored on every shadow pass.
 */
using SkiaSharp;

using System;
using System.Drawing;

using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;

namespace TalsaTor.Renderer.Skia
{
	internal static class TextRenderer
	{
		/// <summary>
		/// Dot per inch for font scaling
		/// </summary>
		public static float DPI = 96;

		#region Public\Internal Methods

		/// <summary>
		/// Centres every non-empty line horizontally in rect and the block vertically. It uses the
		/// height measured for the whole text as the line step, with 10 extra pixels between lines.
		/// The y value passed to DrawText is the baseline.
		/// </summary>
		public static void DrawText(this SKCanvas canvas, string text, SKRect rect, LabelStyle labelStyle)
		{
			if (string.IsNullOrEmpty(text)) return;

			SKPaint fontPaint = FontPaint(labelStyle);

			var size = new SKRect();

			fontPaint.MeasureText(text, ref size);

			var lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

			if (lines.Length == 0) return;

			// For example, a measured height of 16, three lines and MidY of 100 give a starting
			// baseline of 76.
			var y = rect.MidY - size.Height * lines.Length / 2;
			foreach (var line in lines)
			{
				var width = fontPaint.MeasureText(line);
				var x = rect.MidX - width / 2;

				// support shadow
				if (labelStyle.Shadow)
				{
					var color = fontPaint.Color;
					fontPaint.Color = SKColors.White;
					// The white copy sits one pixel right and one pixel up from the real text.
					canvas.DrawText(line, x + 1, y - 1, fontPaint);
					fontPaint.Color = color;
				}

				canvas.DrawText(line, x, y, fontPaint);
				y += size.Height + 10; // leading
			}
		}

		/// <summary>
		/// Places text on the segment from start to end, ordered left to right so the text is never
		/// upside down. A segment shorter than the text is extended along the same angle to the
		/// text width.
		/// </summary>
		public static void DrawText(this SKCanvas canvas, string text, SKPoint start, SKPoint end, SKPoint offset,
			SKPaint paint, bool shadow = false)
		{
            if (end.X - start.X < 0)
            {
                SKPoint swap = start;
                start = end;
                end = swap;
            }

            PointF deltaP = new PointF(end.X - start.X, end.Y - start.Y);
            double angle = Math.Atan2(deltaP.Y, deltaP.X);

            using (SKPath path = new SKPath())
			{
				path.MoveTo(start);

				float width = paint.MeasureText(text);
                float length = (float)deltaP.Length();
                if (width > length)
					end = new SKPoint(
						start.X + (float)(Math.Cos(angle) * width), 
						start.Y + (float)(Math.Sin(angle) * width));

				path.LineTo(end);

                // The caller's X offset is replaced by a quarter of the spare length: a 200-pixel
                // segment and 80-pixel text give 30. Only offset.Y is kept from the caller.
                offset.X = (length / 4) - (width / 4);
                var x = offset.X;
                var y = offset.Y;

				// support shadow
				if (shadow)
				{
					var color = paint.Color;
					paint.Color = SKColors.White;

					canvas.DrawTextOnPath(text, path, x + 1, y - 1, paint);

					paint.Color = color;
				}

				canvas.DrawTextOnPath(text, path, x, y, paint);
			}
		}

        internal static void DrawText(SKCanvas canvas, string text, PointF p1, PointF p2, LabelStyle labelStyle)
        {
            DrawText(canvas, text, p1, p2, labelStyle, (PointF)PointFType.Empty);
        }

        /// <summary>
        /// Converts the points to Skia types and takes the shadow flag from the label style.
        /// </summary>
        internal static void DrawText(SKCanvas canvas, string text, PointF p1, PointF p2, LabelStyle labelStyle, PointF offset)
		{
			DrawText(canvas, text, p1.ToSkia(), p2.ToSkia(), offset.ToSkia(), FontPaint(labelStyle), labelStyle.Shadow);
		}

        /// <summary>
        /// Sums the segment lengths; (0,0),(3,4),(3,10) gives 5 + 6 = 11, and fewer than two points
        /// give 0.
        /// </summary>
        static float LineLength(this PointF[] points)
        {
            float length = 0;

            if (points.Length < 2) return length;

            for (int i = 1; i < points.Length; i++) 
                length += new PointF(points[i].X - points[i - 1].X, points[i].Y - points[i - 1].Y).Length();

            return length;
        }

        /// <summary>
        /// Follows the polyline with the same quarter-of-spare-length start offset as the segment
        /// overload. Unlike the other overloads, it takes the shadow flag as a parameter rather
        /// than from labelStyle.
        /// </summary>
        internal static void DrawText(SKCanvas canvas, string text, PointF[] points, LabelStyle labelStyle, bool shadow)
        {
            SKPaint fontPaint = FontPaint(labelStyle);

            float length = LineLength(points);
            float width = fontPaint.MeasureText(text);

            var offset = new SKPoint((length / 4) - (width / 4), 0);
            var x = offset.X;
            var y = offset.Y;

            using (SKPath path = points.ToSkPath(false))
            {
                // support shadow
                if (shadow)
                {
                    var color = fontPaint.Color;
                    fontPaint.Color = SKColors.White;

                    canvas.DrawTextOnPath(text, path, x + 1, y - 1, fontPaint);

                    fontPaint.Color = color;
                }

                canvas.DrawTextOnPath(text, path, x, y, fontPaint);
            }
        }
		
		/// <summary>
		/// Returns the paint cached on labelStyle if one exists, without re-reading Font. Otherwise
		/// it builds one whose size in pixels is points times DPI over 72, so 12 points at 96 DPI
		/// gives 16.
		/// </summary>
		static SKPaint FontPaint(LabelStyle labelStyle)
		{
			var fontPaint = labelStyle.CachedStyle as SKPaint;
			if (fontPaint != null) return fontPaint;

			float size = labelStyle.Font.Size * DPI / 72.0F;
			fontPaint = new SKPaint
			{
				IsAntialias = true,
                SubpixelText = true,
				Color = labelStyle.Font.Colour.ToSkia(),
				TextSize = size, 
				Typeface = labelStyle.Font.ToSkia()
			};
			
			// Changing DPI or the font afterwards has no effect on a style that already holds a
			// paint.
			labelStyle.CachedStyle = fontPaint;

			return fontPaint;
		}

		#endregion

		#region Private Methods\Rendering

		internal static void DrawText(SKCanvas canvas, string text, PointF p1, LabelStyle labelStyle)
		{
			SKPaint fontPaint = FontPaint(labelStyle);

			// run text render to get text height and width
			var point = GetPoint(text, p1, labelStyle, fontPaint);

			if (labelStyle.Shadow) // support shadow
				RenderShadow(canvas, text, fontPaint, point);

			// Finaly render the text
			canvas.DrawText(text, point, fontPaint);
		}

		/// <summary>
		/// Centres the text horizontally on p1 and places the baseline half the text height below
		/// p1. It then adds the label offset, computed from the measured text bounds.
		/// </summary>
		private static SKPoint GetPoint(string text, PointF p1, LabelStyle labelStyle, SKPaint paint)
		{
			var size = new SKRect();

			paint.MeasureText(text, ref size);
			var point = new SKPoint(p1.X - size.Width / 2, p1.Y + size.Height / 2);

			if (labelStyle.Offset != null)
			{
				var offset = labelStyle.Offset.GetPosition(size.ToRectangleF());
				point = new SKPoint(point.X + offset.X, point.Y + offset.Y);
			}

			return point;
		}

		/// <summary>
		/// Draws four white copies at (+1,+1), (+1,-1), (-1,-1) and (-1,+1) around the point,
		/// forming a halo. The paint's original colour is then restored.
		/// </summary>
		private static void RenderShadow(SKCanvas canvas, string text, SKPaint paint, SKPoint point)
		{
			SKPoint shadow = new SKPoint(point.X, point.Y);
			SKColor color = paint.Color;

			paint.Color = SKColors.White;

			shadow.Offset(1, 1);
			canvas.DrawText(text, shadow, paint);
			shadow.Offset(0, -2);
			canvas.DrawText(text, shadow, paint);
			shadow.Offset(-2, 0);
			canvas.DrawText(text, shadow, paint);
			shadow.Offset(0, 2);
			canvas.DrawText(text, shadow, paint);
			paint.Color = color;
		}

		#endregion
	}
}
