using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PrideLix.GDAL;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Features;
using TalsaTor.GDAL;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;
using TalsaTor.Raster;
using TalsaTor.Raster.Tile;
using TalsaTor.Renderer.Skia;
using TalsaTor.Vector;
using Xunit;
using AppController = TalsaTor.Controller.Controller;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Tests
{
    public class GdalTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "GdalTests" + Guid.NewGuid().ToString("N"));
        readonly AppController m_controller = new AppController(null, (IUIManager)new NoWindows().GetTransparentProxy());

        public GdalTests()
        {
            Directory.CreateDirectory(m_dir);
            Paths.Register("{TalsaTorTemp}", m_dir);
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            new GDALProjectionPlugin();
        }

        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>A GeoTIFF in EPSG:4326 with the given top-left corner and square pixels.</summary>
        string MakeGeoTiff(string name, double left, double top, double pixel, int w, int h, Func<int, int, Color> color)
        {
            var png = Path.Combine(m_dir, name + ".png");
            using (var bmp = new Bitmap(w, h))
            {
                for (int x = 0; x < w; x++)
                    for (int y = 0; y < h; y++)
                        bmp.SetPixel(x, y, color(x, y));
                bmp.Save(png, ImageFormat.Png);
            }
            var tif = Path.Combine(m_dir, name + ".tif");
            using (var src = GDALHelper.OpenDataSet(png, true))
            using (var ds = src.Copy(tif, "GTiff", null, null))
            using (var srs = OSRHelper.SRSFromEPSG("4326"))
            {
                ds.SetProjection(srs.ToWkt());
                ds.SetGeoTransform(new[] { left, pixel, 0, top, 0, -pixel });
            }
            return tif;
        }

        static void Near(double expected, double actual, double tolerance = 1e-6) => Assert.InRange(actual, expected - tolerance, expected + tolerance);

        [Fact]
        public void ShapefileExportOfMapLayerReadsBackSameGeometriesAndFields()
        {
            var point = new PointFeature(new Point(-75.5, 45.25)) { Name = "well" };
            point.Fields.Set("depth", 12.5);
            point.Fields.Set("count", 3);
            var line = new LineFeature(new[] { new Point(-75, 45), new Point(-74.5, 45.5) }) { Name = "road" };
            line.Fields.Set("kind", "gravel");
            var poly = new PolygonFeature(new[] { new Point(-76, 45), new Point(-75, 45), new Point(-75, 46), new Point(-76, 45) }) { Name = "lot" };
            var data = new FeaturesData();
            data.AddRange(new Feature[] { point, line, poly });
            var layer = new FeaturesLayer(data) { Name = "survey" };
            // in a map the features are held projected; the file must still get longitude/latitude
            m_controller.Execute(new CreateMap("Vector")).Layers.Add(layer);

            var shp = Path.Combine(m_dir, "out.shp");
            Assert.True(new VectorIO().ExportVector(shp, "ESRI ShapeFile", layer.Map, new List<ILayer> { layer }, null));
            var read = new VectorIO().ImportVector(m_dir).OfType<FeaturesLayer>().SelectMany(l => l.Features).ToDictionary(f => f.Name);

            Assert.Equal(3, read.Count);
            var p = Assert.IsType<PointFeature>(read["well"]);
            Near(-75.5, p.Point.X);
            Near(45.25, p.Point.Y);
            Assert.Equal(12.5, p.Fields.Get<double>("depth"));
            Assert.Equal(3, p.Fields.Get<int>("count"));
            var l2 = Assert.IsType<LineFeature>(read["road"]);
            Assert.Equal(new[] { -75, 45, -74.5, 45.5 }, l2.Vertices.SelectMany(v => new[] { Math.Round(v.X, 6), Math.Round(v.Y, 6) }));
            Assert.Equal("gravel", l2.Fields.Get<string>("kind"));
            var pg = Assert.IsType<PolygonFeature>(read["lot"]);
            // a shapefile keeps outer rings clockwise
            Assert.Equal(new[] { (-76.0, 45.0), (-75.0, 46.0), (-75.0, 45.0), (-76.0, 45.0) }, pg.Vertices.Select(v => (Math.Round(v.X, 6), Math.Round(v.Y, 6))));
        }

        [Fact]
        public void GeoTiffImportsAsRasterLayerWithItsExtents()
        {
            var tif = MakeGeoTiff("geo", -76, 46, 1 / 64.0, 64, 64, (x, y) => Color.Red);

            var layer = Assert.IsType<RasterLayer>(Assert.Single(new ImportRaster("{36E16411-B332-47ED-BF6A-7569D08B1821}", "GeoTIFF", "test")
                .Import(m_controller, tif, false)));

            Assert.NotEqual(tif, layer.Config.FileName);
            Assert.Equal("3857", GDALImage.FromFile(layer.Config.FileName, true).EPSG);
            var e = layer.Extents;
            // the warp keeps the pixel count, so the edges may move by a pixel
            Near(-76, e.Left, 0.02);
            Near(-75, e.Right, 0.02);
            Near(46, e.Top, 0.02);
            Near(45, e.Bottom, 0.02);
        }

        [Fact]
        public void GdalInfoDescribesTheFile()
        {
            var info = GDALHelper.GdalInfo(MakeGeoTiff("info", -76, 46, 0.5, 8, 4, (x, y) => Color.Blue));
            Assert.Contains("Driver: GTiff/GeoTIFF", info);
            Assert.Contains("Size is 8, 4", info);
            Assert.Contains("WGS 84", info);
        }

        [Fact]
        public void DemBecomesHillshadeLitFromTheNorthWest()
        {
            // a valley running north-south: the west side faces east (away from the light), the east side faces west
            var dem = MakeGeoTiff("dem", -76, 46, 0.01, 20, 20, (x, y) => { var v = 10 * Math.Abs(x - 10); return Color.FromArgb(v, v, v); });

            var hillshade = new PrideLix.GDAL.Utility().DigitalElevationModel(dem, m_dir, "hillshade", "-z 200 -s 111120", null);

            using (var image = GDALImage.FromFile(hillshade, true))
            using (var bmp = image.GetImage(image.GetExtents(), image.Size))
            {
                Assert.Equal(new Size(20, 20), image.Size);
                Assert.True(bmp.GetPixel(15, 10).R > bmp.GetPixel(5, 10).R + 50);
            }
        }

        /// <summary>Exposes ExportRaster's export of a view.</summary>
        class ViewExport : ExportRaster
        {
            public ViewExport(IMap map) : base("{C2A0D43E-DD37-4012-8831-41B48F85C3DC}", "Export GeoTIFF", "test") => Map = map;
            public bool Export(IController c, string file, Extents extents, Rectangle rect) => ExportFile(c, file, "GTiff", extents, rect);
        }

        [Fact]
        public void MapExportsToGeoTiffWithUtmGeoreferencing()
        {
            var skia = new SkiaPlugin();
            skia.SetController(m_controller);
            skia.Starting();
            var map = m_controller.Execute(new CreateMap("Raster"));
            map.Layers.Add(new RasterLayer { Config = new RasterLayerConfig { FileName = MakeGeoTiff("green", -76, 46, 0.125, 8, 8, (x, y) => Color.Lime) } });
            var extents = Extents.FromMinMax(-8460000, -8360000, 5650000, 5750000, "3857");   // inside the raster, near 75.5 W 45.4 N
            var file = Path.Combine(m_dir, "map.tif");

            Assert.True(new ViewExport(map).Export(m_controller, file, extents, new Rectangle(0, 0, 100, 100)));

            using (var image = GDALImage.FromFile(file, true))
            using (var bmp = image.GetImage(image.GetExtents(), image.Size))
            {
                Assert.Equal("32618", image.EPSG);
                var t = new double[6];
                image.Dataset.GetGeoTransform(t);
                Assert.InRange(t[0], 420000, 425000);   // UTM 18N easting of 76.0 W at 45.7 N
                Assert.InRange(t[3], 5000000, 5100000);
                Assert.True(t[5] < 0);
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(50, 50).ToArgb());
            }
        }

        [Fact]
        public void RasterTileProviderCutsTileOfTheRaster()
        {
            var layer = new RasterTileLayer(new RasterTileConfig { FilePath = MakeGeoTiff("tiles", -76, 46, 0.125, 8, 8, (x, y) => Color.Red) });
            IPointD center;
            using (var mercator = new GDALProjection("3857"))
                center = mercator.Project(-75.5, 45.5);
            var tile = Assert.Single(layer.GetTiles(Extents.FromMinMax(center.X, center.X, center.Y, center.Y), 8));

            using (var bmp = new Bitmap(new MemoryStream(layer.Provider.GetTile(tile))))
            {
                Assert.Equal(new Size(256, 256), bmp.Size);
                int px = (int)((center.X - tile.Extent.MinX) / (tile.Extent.MaxX - tile.Extent.MinX) * 256);
                int py = (int)((tile.Extent.MaxY - center.Y) / (tile.Extent.MaxY - tile.Extent.MinY) * 256);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(px, py).ToArgb());
            }
            Assert.Null(layer.Provider.GetTile(layer.GetTiles(Extents.FromMinMax(0, 0, 0, 0), 8).First()));
            layer.Dispose();
        }
    }
}
