using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PrideLix.Utility
{
    /// <summary>
    /// Loading, converting and combining images.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// The image in bytes, or null for no bytes.
        /// </summary>
        public static Image FromBytes(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            // GDI+ needs the stream for the life of the image, so it is copied into a Bitmap.
            using (var stream = new MemoryStream(data))
            using (var image = Image.FromStream(stream))
                return new Bitmap(image);
        }

        /// <summary>
        /// The image in a local file (path or file URI), or null when there is no such file.
        /// </summary>
        public static Image LoadImage(string path)
        {
            if (Uri.TryCreate(path, UriKind.Absolute, out var uri) && uri.IsFile) path = uri.LocalPath;
            return File.Exists(path) ? FromBytes(File.ReadAllBytes(path)) : null;
        }

        /// <summary>
        /// A copy of background with overlay drawn over it, scaled to the same size.
        /// </summary>
        public static Image Composite(Image background, Image overlay)
        {
            var result = new Bitmap(background.Width, background.Height);
            using (var g = Graphics.FromImage(result))
            {
                g.DrawImage(background, 0, 0, background.Width, background.Height);
                g.DrawImage(overlay, 0, 0, background.Width, background.Height);
            }
            return result;
        }

        /// <summary>
        /// A copy scaled to fit in size x size pixels, keeping its aspect ratio.
        /// </summary>
        public static Image Resize(this Image image, int size)
        {
            var scale = Math.Min((double)size / image.Width, (double)size / image.Height);
            var result = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
            using (var g = Graphics.FromImage(result))
                g.DrawImage(image, 0, 0, result.Width, result.Height);
            return result;
        }

        /// <summary>
        /// A copy drawn at exactly the given size.
        /// </summary>
        public static Image Resize(this Image image, Size size)
        {
            var result = new Bitmap(size.Width, size.Height);
            using (var g = Graphics.FromImage(result))
                g.DrawImage(image, 0, 0, size.Width, size.Height);
            return result;
        }

        /// <summary>
        /// The image encoded in format; the image is disposed afterwards when dispose is set.
        /// </summary>
        public static byte[] ToBytes(this Image image, ImageFormat format, bool dispose)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                if (dispose) image.Dispose();
                return stream.ToArray();
            }
        }
    }
}
