// Stand-in for SkiaSharp.Views.WPF's SKElement (not served here): a WPF element that lets
// PaintSurface draw on a Skia surface and shows the pixels as a bitmap.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SkiaSharp.Views.Desktop;

namespace SkiaSharp.Views.WPF
{
	public class SKElement : FrameworkElement
	{
		public bool IgnorePixelScaling { get; set; }

		public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

		protected override void OnRender(DrawingContext drawingContext)
		{
			var scale = IgnorePixelScaling ? 1.0 : PresentationSource.FromVisual(this)?.CompositionTarget.TransformToDevice.M11 ?? 1.0;
			var width = (int)(ActualWidth * scale);
			var height = (int)(ActualHeight * scale);
			if (width <= 0 || height <= 0) return;

			var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul);
			var bitmap = new WriteableBitmap(width, height, 96 * scale, 96 * scale, PixelFormats.Pbgra32, null);
			bitmap.Lock();
			using (var surface = SKSurface.Create(info, bitmap.BackBuffer, bitmap.BackBufferStride))
				PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
			bitmap.AddDirtyRect(new Int32Rect(0, 0, width, height));
			bitmap.Unlock();
			drawingContext.DrawImage(bitmap, new Rect(0, 0, ActualWidth, ActualHeight));
		}
	}
}
