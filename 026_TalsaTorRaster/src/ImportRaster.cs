/*
 * Turns a raster file path into one raster layer. RasterImporter, given the GDAL driver name
 * looked up from the file's extension, produces the file the layer draws. The layer keeps both
 * that file and the original path as its source.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PrideLix.GDAL;
using TalsaTor.Common;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
    /// <summary>
    /// Base of the raster importers: reprojects the file to Web Mercator and opens it as a raster layer.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class ImportRaster : ImportPluginBase
    {
        public ImportRaster(string id, string name, string description) : base(id, name, description)
        {
            GDALConfiguration.GdalInitialize();
            Priority = 700;
            Icon = Resources.layer_raster;
        }

        public override string Info
        {
            get => "GDAL Version: " + GDALConfiguration.Version;
            // The setter ignores assignments, so Info keeps reporting the GDAL version.
            protected set { }
        }

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // The extension is lower-cased before lookup, and an unknown one falls back to the
            // name "Raster".
            var importer = new RasterImporter(FormatInfo.Instance.GetDriver(Path.GetExtension(connection).ToLower()) ?? "Raster", this);
            var file = importer.Execute(connection);
            if (file == null)
            {
                // A null result after cancelling gives an empty list instead of an error; any
                // other null result throws with the importer's message.
                if (importer.Cancelled) return new List<ILayer>();
                throw new ImportException(importer.ErrorMessage);
            }

            var name = Path.GetFileNameWithoutExtension(connection);
            return new List<ILayer>
            {
                new RasterLayer { Name = name, Source = connection, Config = new RasterLayerConfig { FileName = file, Name = name, Source = connection } }
            };
        }
    }
}
