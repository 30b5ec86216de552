using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Settings shared by the GpsBabel plugins: where the program is, and which GpsBabel format
    /// reads and writes each file extension.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor.GpsBabel/BabelSettings")]
    [XmlRoot("BabelSettings", Namespace = "http://PrideLix.ca/TalsaTor.GpsBabel/BabelSettings")]
    public class Settings : Serializable<Settings>
    {
        /// <summary>
        /// The formats used when <see cref="Formats"/> names none for an extension.
        /// </summary>
        private static readonly FormatCollection Defaults = new FormatCollection
        {
            new Format(".gdb", "gdb"),
            new Format(".mmo", "mmo"),
            new Format(".wpt", "ozi"),
            new Format(".plt", "ozi"),
            new Format(".rte", "ozi"),
            new Format(".kml", "kml"),
        };

        /// <summary>
        /// Path of the gpsbabel program; may hold {Tokens} for Paths.Expand.
        /// </summary>
        public string Path { get; set; } = "gpsbabel";

        /// <summary>
        /// Formats that replace or add to the defaults, by extension.
        /// </summary>
        public FormatCollection Formats { get; set; } = new FormatCollection();

        /// <summary>
        /// The format for the extension of connection, or null.
        /// </summary>
        public Format GetFormat(string connection)
        {
            var extension = System.IO.Path.GetExtension(connection);
            return Formats.Concat(Defaults).FirstOrDefault(x => string.Equals(x.Extension, extension, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// A file extension and the GpsBabel format (-i/-o name) for it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor.GpsBabel/BabelSettings")]
    public class Format
    {
        public Format()
        {
        }

        public Format(string extension, string type)
        {
            Extension = extension;
            Type = type;
        }

        [XmlAttribute]
        public string Extension { get; set; }

        [XmlAttribute]
        public string Type { get; set; }
    }
}
