/*
 * Decodes encoded raster images with SkiaSharp and draws them onto the render context's canvas,
 * either stretched into a given rectangle or placed around a point. Decoded images are kept in one
 * static cache keyed by name, and each entry records the frame number of its last use. LoadBitmap
 * fills and refreshes that cache as the Draw methods request images. ClearCache must be called
 * with the current frame to dispose and drop entries that have not been used recently. The cache
 * is shared by every caller in the process.
 */
using SkiaSharp;
using SkiaSharp.Views.Desktop;

using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Renderer.Skia
{
    internal class RasterRenderer
    {
        /// <summary>
        /// Shared paint used by the point-based Draw, so placed images are resampled with low
        /// filter quality.
        /// </summary>
        static readonly SKPaint DefaultPaint = new SKPaint { FilterQuality = SKFilterQuality.Low };

        /// <summary>
        /// Maps an image key to its decoded image; entries stay until ClearCache removes and
        /// disposes them.
        /// </summary>
        static readonly Dictionary<string, CachedImage> m_rasterCache = new Dictionary<string, CachedImage>();

        /// <summary>
        /// Pairs a decoded image with the last frame that requested it; Frame is the only mutable
        /// part and drives eviction.
        /// </summary>
        [DebuggerDisplay("ID {ID}, Frame {Frame}")]
        class CachedImage
        {
            readonly string ID;
            public long Frame;
            public readonly SKImage Image;

            public CachedImage(string id, SKImage image, long frame)
            {
                ID = id;
                Frame = frame;
                Image = image;
            }
        }

        /// <summary>
        /// Stretches the image into rect, caching it under the feature's name; empty data or an
        /// undecodable image draws nothing.
        /// </summary>
        internal static void Draw(IRenderContext context, IFeature feature, byte[] data, RectangleF rect)
        {
            if (data == null || data.Length == 0) return;

            // A cache hit on feature.Name returns the stored image even if data now holds
            // different bytes.
            SKImage image = LoadBitmap(data, context.Frame, feature.Name);

            if (image == null) return;

            (context.Surface as SKCanvas)?.DrawImage(image, rect.ToSKRect());
        }

        /// <summary>
        /// Lazily fills imageType.Data on first use and keeps it there, so later calls skip
        /// StyleHelpers.GetImageData.
        /// </summary>
        internal static void Draw(IRenderContext context, PointF point, ImageType imageType, OffsetType offset)
        {
            if (context == null || imageType == null) return;

            if (imageType.Data == null)
                imageType.Data = StyleHelpers.GetImageData(imageType);

            if (imageType.Data == null || imageType.Data.Length == 0) return;

            Draw(context, point, imageType.Data, imageType.Name, offset, 1);
        }

        /// <summary>
        /// Draws the image at its pixel size times scale, positioned around point by the offset's
        /// alignment and shift.
        /// </summary>
        internal static void Draw(IRenderContext context, PointF point, byte[] data, string name, OffsetType offset = null, float scale = 1)
        {
            if (context == null || data == null || data.Length == 0) return;

            SKImage bitmap = LoadBitmap(data, context.Frame, name);

            if (bitmap == null) return;

            SKRect rect = GetRect(point, bitmap, offset, scale);

            (context.Surface as SKCanvas)?.DrawImage(bitmap, rect, DefaultPaint);
        }

        /// <summary>
        /// Builds the target rectangle by inflating a zero-size rect at point, then shifting it per
        /// alignment. For example, a 20x10 image at (100,50), scale 1, MiddleCenter gives left 89,
        /// top 44, right 111, bottom 56. Each inflated case adds one pixel of padding per side;
        /// MiddleLeft then shifts that rectangle by -10 to span 79 to 101.
        /// </summary>
        private static SKRect GetRect(PointF point, SKImage image, OffsetType offset, float scale = 1)
        {
            // A null offset means centring with no extra shift.
            var alignment = offset == null ? ContentAlignmentType.MiddleCenter : offset.GetAlignment();

            SKRect rect = SKRect.Create(point.X, point.Y, 0, 0);
            SKSize size = new SKSize(image.Width * scale, image.Height * scale);

            switch (alignment)
            {
                case ContentAlignmentType.MiddleCenter:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);

                    break;

                case ContentAlignmentType.MiddleLeft:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(-size.Width / 2, 0);

                    break;

                case ContentAlignmentType.MiddleRight:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(size.Width / 2, 0);

                    break;

                case ContentAlignmentType.TopCenter:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(0, -size.Height / 2);

                    break;

                case ContentAlignmentType.TopLeft:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(-size.Width / 2, -size.Height / 2);

                    break;

                case ContentAlignmentType.TopRight:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(size.Width / 2, -size.Height / 2);

                    break;

                case ContentAlignmentType.BottomCenter:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(0, size.Height / 2);

                    break;

                case ContentAlignmentType.BottomLeft:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(-size.Width / 2, size.Height / 2);

                    break;

                case ContentAlignmentType.BottomRight:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);
                    rect.Offset(size.Width / 2, size.Height / 2);

                    break;

                // Only this case anchors the image's top-left corner at point and adds no padding.
                case ContentAlignmentType.TopLeftBound:
                    rect = SKRect.Create(point.X, point.Y, size.Width, size.Height);

                    break;

                default:
                    rect.Inflate(size.Width / 2f + 1, size.Height / 2f + 1);

                    break;
            }

            // The offset is subtracted and scaled, so a positive X moves the image left.
            if (offset != null)
                rect.Offset(-offset.X * scale, -offset.Y * scale);

            return rect;
        }

        /// <summary>
        /// Copies the bytes into SKData before decoding; nothing is cached.
        /// </summary>
        public static SKImage LoadBitmap(byte[] bitmapStream)
        {
            SKData data = SKData.CreateCopy(bitmapStream);
            return SKImage.FromEncodedData(data);
        }

        /// <summary>
        /// Evicts entries whose last use is more than three frames behind; at frame 10, an entry
        /// last used at 6 is removed and one at 7 is kept.
        /// </summary>
        internal static void ClearCache(long frame)
        {
            // Materialised with ToList so removing entries does not modify the dictionary while it
            // is being enumerated.
            List<KeyValuePair<string, CachedImage>> imagesToRemove =
                m_rasterCache.Where(x => frame - x.Value.Frame > 3).ToList();

            foreach (KeyValuePair<string, CachedImage> image in imagesToRemove)
            {
                image.Value.Image?.Dispose();

                m_rasterCache.Remove(image.Key);
            }
        }

        /// <summary>
        /// Returns the cached image for key and stamps it with frame; on a miss, decodes and caches
        /// it.
        /// </summary>
        public static SKImage LoadBitmap(byte[] data, long frame, string key)
        {
            if (data == null || data.Length == 0) 
                return null;

            // Without a key the decoded image is returned but never stored, so ClearCache will not
            // dispose it.
            if (string.IsNullOrEmpty(key))
                return SKImage.FromEncodedData(data);

            if (m_rasterCache.ContainsKey(key))
            {
                CachedImage cachedImage = m_rasterCache[key];
                cachedImage.Frame = frame;

                return cachedImage.Image;
            }

            SKImage image = SKImage.FromEncodedData(data);
            // A failed decode is not cached, so the same key is decoded again on the next call.
            if (image != null)
                m_rasterCache.Add(key, new CachedImage(key, image, frame));

            return image;
        }
    }
}
