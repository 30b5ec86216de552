using System;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Raster.Tile
{
    /// <summary>
    /// The saved settings of a raster tiles layer: the raster (VRT, KML ground overlay or any GDAL raster) it
    /// cuts tiles from.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.example/TalsaTor/TileSettings")]
    [XmlRoot(Namespace = "http://schemas.example/TalsaTor/TileSettings", IsNullable = false)]
    public class RasterTileConfig : Serializable<RasterTileConfig>
    {
        /// <summary>The raster file; may hold path tokens such as {TalsaTorMaps}.</summary>
        public string FilePath { get; set; }

        public string Name { get; set; }

        [XmlIgnore]
        public string ResolvedFilePath => Paths.Expand(FilePath);
    }
}
