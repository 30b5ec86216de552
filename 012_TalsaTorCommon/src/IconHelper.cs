using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TalsaTor.Common
{
    /// <summary>
    /// Conversions between icons, images and bytes.
    /// </summary>
    public static class IconHelper
    {
        /// <summary>
        /// The icon's image nearest the given square size; null for no icon.
        /// </summary>
        public static Image ToImage(this Icon icon, int size)
        {
            if (icon == null)
                return null;
            using (var sized = new Icon(icon, size, size))
                return sized.ToBitmap();
        }

        /// <summary>The icon in .ico form.</summary>
        public static byte[] ToBytes(this Icon icon)
        {
            using (var stream = new MemoryStream())
            {
                icon.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>An icon from .ico bytes; null for no bytes.</summary>
        public static Icon FromBytes(byte[] data) => data == null || data.Length == 0 ? null : new Icon(new MemoryStream(data));

        /// <summary>
        /// The icon embedded as a manifest resource named "....<paramref name="name"/>.ico" in a
        /// loaded assembly, at the size nearest <paramref name="size"/>; null if there is none.
        /// </summary>
        public static Icon GetIconFromEmbeddedResource(string name, Size size)
        {
            var suffix = "." + name + ".ico";
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic))
            {
                var resource = assembly.GetManifestResourceNames().FirstOrDefault(x => x.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
                if (resource != null)
                    using (var stream = assembly.GetManifestResourceStream(resource))
                        return new Icon(stream, size);
            }
            return null;
        }
    }
}
