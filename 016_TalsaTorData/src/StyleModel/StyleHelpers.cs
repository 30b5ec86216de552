using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.StyleModel
{
    /// <summary>
    /// Resolving style references and names, and reading the images of image styles.
    /// </summary>
    public static class StyleHelpers
    {
        public static bool IsNullOrEmpty(this IStyle style) => style == null || style.IsEmpty();

        /// <summary>A reference to the style by its path</summary>
        public static StyleRef ToReference(this IStyle style) => new StyleRef(style);

        /// <summary>Looks the dotted name up from the group, then from each parent group in turn</summary>
        public static T Resolve<T>(this IStyleGroup group, string name) where T : class, IStyle
        {
            if (name.IsNullOrEmpty()) return null;
            for (var g = group; g != null; g = g.Parent)
            {
                var parts = name.Split('.');
                IStyleGroup current = g;
                for (int i = 0; i < parts.Length - 1 && current != null; i++)
                    current = current.Collection.OfType<IStyleGroup>().FirstOrDefault(x => x.Name == parts[i]);
                var found = current?.FindStyle<T>(parts.Last());
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The style a reference points to, looked up in the style library; other styles as they are</summary>
        public static IStyle Resolve(this IStyle style) => style is StyleRef reference ? StyleLibrary.Instance.Resolve(reference) : style;

        /// <summary>The library's style for the feature's type, "Default.&lt;type&gt;"</summary>
        public static IStyle GetDefaultStyle(this IStyleManager manager, IFeature feature) => manager.FindStyle<IStyle>("Default." + feature.ResolveType());

        /// <summary>The feature's own style, else its default style; resolved if asked</summary>
        public static IStyle GetStyle(this IStyleManager manager, IFeature feature, bool resolve)
        {
            var style = feature.Style.IsNullOrEmpty() ? manager.GetDefaultStyle(feature) : feature.Style;
            return resolve ? manager.Resolve(style) : style;
        }

        public static IStyle ResolveStyle(this IStyleManager manager, IFeature feature) => manager.GetStyle(feature, true);

        /// <summary>
        /// The label style of a style: the style itself or the first label in its group; with
        /// labelRef also the label its LabelRef names.
        /// </summary>
        public static LabelStyle ResolveLabelStyle(IStyleManager manager, IStyle style, bool labelRef = true)
        {
            var resolved = style == null ? null : manager?.Resolve(style) ?? style;
            if (resolved is LabelStyle label) return label;
            label = (resolved as StyleGroup)?.Collection.OfType<LabelStyle>().FirstOrDefault();
            if (label != null || !labelRef || !(resolved is Style s) || s.LabelRef.IsNullOrEmpty()) return label;
            return s.GetLabelStyle() ?? manager?.FindStyle<LabelStyle>(s.LabelRef);
        }

        public static IStyle FindByName(IStyleGroup group, string name) => group?.Collection.FirstOrDefault(x => x?.Name == name);

        /// <summary>The kind of feature a style draws, for previews</summary>
        public static FeatureType ToFeatureType(this IStyle style)
        {
            switch (style)
            {
                case PointStyle _: return FeatureType.Point;
                case LineStyle _: return FeatureType.Line;
                case FillStyle _: return FeatureType.Polygon;
                case LabelStyle _: return FeatureType.Location;
                case StyleGroup _: return FeatureType.Any;
                default: return FeatureType.Unknown;
            }
        }

        /// <summary>The image bytes: the inline data, else the symbol cache entry, else the file at Uri</summary>
        public static byte[] GetImageData(ImageType image)
        {
            if (image == null) return null;
            if (image.Data != null && image.Data.Length > 0) return image.Data;
            var cache = Singleton<SymbolCache>.Instance;
            if (!image.Name.IsNullOrEmpty() && cache.Contains(image.Name)) return cache.Retrieve(image.Name);
            if (image.Uri.IsNullOrEmpty()) return null;
            if (cache.Contains(image.Uri)) return cache.Retrieve(image.Uri);
            var path = Paths.Expand(image.Uri);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>Cell Index (square, as high as the image) of the sprite strip, as PNG bytes</summary>
        public static byte[] GetImageData(SpritePointStyle sprite)
        {
            var data = GetImageData(sprite?.Icon);
            if (data == null) return null;
            using (var strip = new Bitmap(new MemoryStream(data)))
            {
                var size = strip.Height;
                if ((sprite.Index + 1) * size > strip.Width) return null;
                using (var cell = strip.Clone(new Rectangle(sprite.Index * size, 0, size, size), PixelFormat.Format32bppArgb))
                using (var stream = new MemoryStream())
                {
                    cell.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }
    }
}
