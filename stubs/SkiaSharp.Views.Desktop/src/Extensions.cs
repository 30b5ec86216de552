// Stand-in for SkiaSharp.Views.Desktop (not served here): the conversions the Skia renderer calls.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SkiaSharp.Views.Desktop
{
	public static class Extensions
	{
		public static SKRect ToSKRect(this RectangleF rect) => SKRect.Create(rect.X, rect.Y, rect.Width, rect.Height);

		/// <summary>
		/// Copies the bitmap through a PNG stream.
		/// </summary>
		public static SKImage ToSKImage(this Bitmap bitmap)
		{
			using (var stream = new MemoryStream())
			{
				bitmap.Save(stream, ImageFormat.Png);
				return SKImage.FromEncodedData(stream.ToArray());
			}
		}
	}

	public class SKPaintSurfaceEventArgs : System.EventArgs
	{
		public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
		{
			Surface = surface;
			Info = info;
		}

		public SKSurface Surface { get; }
		public SKImageInfo Info { get; }
	}
}
