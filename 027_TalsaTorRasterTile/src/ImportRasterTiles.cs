using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PrideLix.GDAL;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.Raster.Tile
{
    /// <summary>
    /// Opens a virtual raster (VRT), a KML ground overlay or another GDAL raster as a layer of tiles cut on
    /// the fly (RASTER_TILES_IMPORT_ID).
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ImportRasterTiles : ImportPluginBase
    {
        public ImportRasterTiles() : base("{47AB4D55-692A-46DC-8D6A-A2273F0D6267}", "Import Raster Tiles", "Import a virtual raster (VRT) as map tiles")
        {
            GDALConfiguration.GdalInitialize();
            Priority = 720;
            Requires(Edition.Standard);
            Filter = "Virtual Raster|*.vrt";
            Extensions = new List<string> { ".vrt" };
        }

        public override string Info
        {
            get => "GDAL Version: " + GDALConfiguration.Version;
            protected set { }
        }

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // fail here, not at the first drawing, when GDAL cannot read the file
            using (GDALImage.FromFile(connection, true)) { }
            var config = new RasterTileConfig { FilePath = connection, Name = Path.GetFileNameWithoutExtension(connection) };
            return new List<ILayer> { new RasterTileLayer(config) { Source = connection } };
        }
    }
}
