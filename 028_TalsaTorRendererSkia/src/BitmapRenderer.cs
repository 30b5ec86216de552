/*
 * Draws a System.Drawing bitmap onto a Skia canvas at a given pixel point, placing it by the
 * alignment of an optional offset. A null offset behaves as MiddleCenter. At draw time the bitmap
 * is converted to an SKImage and the rectangle to an SKRect.
 */
using System.Drawing;
using SkiaSharp;
using SkiaSharp.Views.Desktop;
using TalsaTor.Data;

namespace TalsaTor.Renderer.Skia
{
	internal static class BitmapRenderer
	{
		public static void DrawImage(SKCanvas canvas, Image image, System.Drawing.PointF pixelPoint, OffsetType offset)
		{
			var alignment = offset?.GetAlignment() ?? ContentAlignmentType.MiddleCenter;
			// Start from a zero-size rectangle at the point; inflating it grows it equally on
			// every side, so it ends up centred on the point.
			var rect = new System.Drawing.RectangleF(pixelPoint.X, pixelPoint.Y, 0, 0);
			SizeF size = new Size(image.Width, image.Height);
            switch (alignment)
			{
				case ContentAlignmentType.MiddleCenter:
					// Inflating by half the size plus one makes the rectangle one pixel larger on
					// each side: a 10×6 image at (100,50) gets left 94, top 46, width 12, height
					// 8.
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					break;

				case ContentAlignmentType.MiddleLeft:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset(-(size.Width / 2), 0);
					break;

				case ContentAlignmentType.MiddleRight:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset((size.Width / 2), 0);
					break;

				case ContentAlignmentType.TopCenter:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset(0, -(size.Height / 2));
					break;

				case ContentAlignmentType.TopLeft:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset(-(size.Width / 2), -(size.Height / 2));
					break;

				case ContentAlignmentType.TopRight:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset((size.Width / 2), -(size.Height / 2));
					break;

				case ContentAlignmentType.BottomCenter:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset(0, (size.Height / 2));
					break;

				case ContentAlignmentType.BottomLeft:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset(-(size.Width / 2), (size.Height / 2));
					break;

				case ContentAlignmentType.BottomRight:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					rect.Offset((size.Width / 2), (size.Height / 2));
					break;

                // Here the point is the top-left corner at the image's exact size, moved back by
                // the offset's X and Y, so offset (5,3) puts the corner at (95,47) for point
                // (100,50).
                case ContentAlignmentType.UserDefined:
                    rect = new System.Drawing.RectangleF(pixelPoint, size);
                    rect.Offset(-offset.X, -offset.Y);
                    break;

				default:
					rect.Inflate((size.Width / 2) + 1, (size.Height / 2) + 1);
					break;
			}

			canvas.DrawImage((image as Bitmap).ToSKImage(), rect.ToSKRect());
		}
	}
}
