/*
 * Copies a rectangle of a Graphics into a new bitmap by handing both device contexts to GDI's
 * BitBlt.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TalsaTor.Common
{
    /// <summary>Copies what has been drawn on a Graphics into a bitmap.</summary>
    public static class GraphicsExtensions
    {
        private const int SRCCOPY = 0x00CC0020;

        /// <summary>A bitmap holding the pixels of the rectangle of the graphics.</summary>
        public static Bitmap ToBitmap(this Graphics graphics, Rectangle rect)
        {
            // The bitmap takes the source graphics' resolution.
            var bitmap = new Bitmap(rect.Width, rect.Height, graphics);
            using (var target = Graphics.FromImage(bitmap))
            {
                // While a Graphics holds its HDC, GDI+ drawing on it fails, so both handles are
                // released in the finally even if BitBlt throws.
                var source = graphics.GetHdc();
                var destination = target.GetHdc();
                try
                {
                    // A rect at (10,20) sized 100x50 is copied to the bitmap's origin and fills
                    // it.
                    BitBlt(destination, 0, 0, rect.Width, rect.Height, source, rect.X, rect.Y, SRCCOPY);
                }
                finally
                {
                    target.ReleaseHdc(destination);
                    graphics.ReleaseHdc(source);
                }
            }
            return bitmap;
        }

        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, int rop);
    }
}
