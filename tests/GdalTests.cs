/*
 * Integration tests that drive the application controller with its shipped configuration, loading
 * GDAL-backed import and export plugins by name and running them against files written into a
 * fresh temporary folder. Each test instance creates that folder, loads the configuration, builds
 * a controller whose UI manager is a proxy that records every call and returns canned answers by
 * method name, loads the rendering and projection plugins, and creates a map. The map window proxy
 * answers for that map, its projection and the viewport that View sets. Tests check results
 * through files read back, rendered pixels, extents, or calls recorded on the UI proxy. Dispose
 * removes the folder and everything written to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using OSGeo.OSR;
using PrideLix.GDAL;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Features;
using TalsaTor.GDAL;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Raster;
using TalsaTor.Raster.Tile;
using TalsaTor.Tiles;
using Xunit;
using AppController = TalsaTor.Controller.Controller;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Tests
{
    /// <summary>
    /// Loads a single plugin from the shipped configuration through the controller's LoadPlugins
    /// command, so tests get the same instance setup the program uses.
    /// </summary>
    static class ShippedPlugins
    {
        /// <summary>The plugin of the shipped configuration, loaded as the program loads it.</summary>
        public static T Load<T>(this AppController controller, string name, Func<PluginData, PluginData> change = null) where T : class
        {
            // Single throws unless exactly one configured plugin has this name.
            var data = Configuration.Current.Plugins.Single(p => p.Name == name);
            // If change is absent or returns null, the configured data is used as is; Last picks
            // the loaded plugin whose full type name matches the configured type and throws if
            // none does.
            return (T)controller.Execute(new LoadPlugins(new PluginDataCollection { change?.Invoke(data) ?? data })).Last(p => p.GetType().FullName == data.Type);
        }
    }

    public class GdalTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format adds 32 hex digits without hyphens, so separate test instances
        /// never share a folder.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "GdalTests" + Guid.NewGuid().ToString("N"));
        readonly Answering m_ui = new Answering(typeof(IUIManager));
        readonly Answering m_window = new Answering(typeof(IMapForm));
        readonly AppController m_controller;
        readonly IMap m_map;

        public GdalTests()
        {
            Directory.CreateDirectory(m_dir);
            Paths.Register("{TalsaTorTemp}", m_dir);
            // The configuration must be loaded before any Load call, since Load reads
            // Configuration.Current.
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
            Load("SkiaPlugin");
            Load("GDALProjectionPlugin");
            // The map must exist before the window proxy's answers below, which hand it out.
            m_map = m_controller.Execute(new CreateMap("Raster"));
            m_window.Answers["get_Map"] = m_map;
            m_window.Answers["get_Projection"] = m_map.Projection;
            // Plugins that ask the UI manager for a window get the window proxy, and through it
            // this map, its projection and the viewport.
            m_ui.Answers["FindWindow"] = m_window.GetTransparentProxy();
        }

        public void Dispose() => Directory.Delete(m_dir, true);

        T Load<T>(string name, Func<PluginData, PluginData> change = null) where T : class => m_controller.Load<T>(name, change);

        IPlugin Load(string name) => Load<IPlugin>(name);

        /// <summary>The map window shows the given longitude/latitude box at 100 pixels a degree of longitude.</summary>
        void View(double west, double south, double east, double north)
        {
            // Both corners are projected into the map's projection and the extents enclose them.
            var e = Extents.FromPoints(new[] { m_map.Projection.Project(west, south), m_map.Projection.Project(east, north) });
            // The width is 100 pixels per degree of longitude and the height keeps the projected
            // aspect ratio; for example View(-76, 47, -75.5, 47.5) gives a width of 50 pixels.
            m_window.Answers["get_Viewport"] = new TalsaTor.Core.Viewport(e, new SizeF((float)(100 * (east - west)), (float)(100 * (east - west) * e.Height / e.Width)));
        }

        /// <summary>A GeoTIFF in EPSG:4326 with the given top-left corner and square pixels.</summary>
        string MakeGeoTiff(string name, double left, double top, double pixel, int w, int h, Func<int, int, Color> color)
        {
            // The image is drawn with System.Drawing first, where x is the column and y the row
            // counted from the top.
            var png = Path.Combine(m_dir, name + ".png");
            using (var bmp = new Bitmap(w, h))
            {
                for (int x = 0; x < w; x++)
                    for (int y = 0; y < h; y++)
                        bmp.SetPixel(x, y, color(x, y));
                // A new Bitmap is 32-bit ARGB, so the PNG and the GeoTIFF copied from it carry
                // four bands, which the VRT test relies on.
                bmp.Save(png, ImageFormat.Png);
            }
            var tif = Path.Combine(m_dir, name + ".tif");
            // The datasets are closed at the end of this block, before the path is returned, so
            // later readers see the finished file with its georeferencing.
            using (var src = GDALHelper.OpenDataSet(png, true))
            using (var ds = src.Copy(tif, "GTiff", null, null))
            using (var srs = OSRHelper.SRSFromEPSG("4326"))
            {
                ds.SetProjection(srs.ToWkt());
                // The origin is the top-left corner and the row step is negative because rows run
                // south; with left -77, top 48, pixel 0.125 and 24 x 16 pixels the raster covers
                // 77–74 W and 46–48 N.
                ds.SetGeoTransform(new[] { left, pixel, 0, top, 0, -pixel });
            }
            return tif;
        }

        /// <summary>A green raster in the map, whose window shows 76.0–75.5 W 47.0–47.5 N.</summary>
        void GreenView()
        {
            // The raster is 24 x 16 pixels of 0.125°, covering 77–74 W and 46–48 N, so the whole
            // view lies inside it and every shown pixel is lime.
            m_map.Layers.Add(new RasterLayer { Config = new RasterLayerConfig { FileName = MakeGeoTiff("green", -77, 48, 0.125, 24, 16, (x, y) => Color.Lime) } });
            View(-76, 47, -75.5, 47.5);
        }

        static void Near(double expected, double actual, double tolerance = 1e-6) => Assert.InRange(actual, expected - tolerance, expected + tolerance);

        /// <summary>
        /// Joins the string arguments of the most recent DisplayError call on the UI proxy; it is
        /// null when no error was shown.
        /// </summary>
        string Error() => m_ui.Calls.Where(c => c.MethodName == "DisplayError").Select(c => string.Join(" ", c.InArgs.OfType<string>())).LastOrDefault();

        FeaturesLayer Survey()
        {
            var point = new PointFeature(new Point(-75.5, 45.25)) { Name = "well" };
            // A double and an int field let the round-trip test check that both field types
            // survive.
            point.Fields.Set("depth", 12.5);
            point.Fields.Set("count", 3);
            var line = new LineFeature(new[] { new Point(-75, 45), new Point(-74.5, 45.5) }) { Name = "road" };
            line.Fields.Set("kind", "gravel");
            // The ring is closed by repeating its first point and runs counter-clockwise: east,
            // then north, then back.
            var poly = new PolygonFeature(new[] { new Point(-76, 45), new Point(-75, 45), new Point(-75, 46), new Point(-76, 45) }) { Name = "lot" };
            var data = new FeaturesData();
            data.AddRange(new Feature[] { point, line, poly });
            var layer = new FeaturesLayer(data) { Name = "survey" };
            // in a map the features are held projected; files get longitude/latitude
            m_map.Layers.Add(layer);
            return layer;
        }

        [Fact]
        public void ShapefileExportReadsBackThroughShapefileImport()
        {
            var layer = Survey();
            var shp = Path.Combine(m_dir, "out.shp");

            Assert.True(Load<IExportPlugin>("ExportShapeFile").Export(m_controller, shp, new List<ILayer> { layer }));
            // The import is given the folder, not the file, so it reads every shapefile there;
            // ToDictionary throws if two features share a name.
            var read = Load<IImportPlugin>("ImportShapeFile").Import(m_controller, m_dir, false).OfType<FeaturesLayer>().SelectMany(l => l.Features).ToDictionary(f => f.Name);

            // Exactly the three surveyed features come back, since this export is the only
            // shapefile in the folder.
            Assert.Equal(3, read.Count);
            var p = Assert.IsType<PointFeature>(read["well"]);
            Near(-75.5, p.Point.X);
            Near(45.25, p.Point.Y);
            Assert.Equal(12.5, p.Fields.Get<double>("depth"));
            Assert.Equal(3, p.Fields.Get<int>("count"));
            var l2 = Assert.IsType<LineFeature>(read["road"]);
            // Coordinates are rounded to six decimals to absorb the noise of projecting and
            // unprojecting, and they come back in degrees.
            Assert.Equal(new[] { -75, 45, -74.5, 45.5 }, l2.Vertices.SelectMany(v => new[] { Math.Round(v.X, 6), Math.Round(v.Y, 6) }));
            Assert.Equal("gravel", l2.Fields.Get<string>("kind"));
            var pg = Assert.IsType<PolygonFeature>(read["lot"]);
            // a shapefile keeps outer rings clockwise
            Assert.Equal(new[] { (-76.0, 45.0), (-75.0, 46.0), (-75.0, 45.0), (-76.0, 45.0) }, pg.Vertices.Select(v => (Math.Round(v.X, 6), Math.Round(v.Y, 6))));
        }

        [Fact]
        public void VectorExportFilterPairsEachFormatWithItsPatterns()
        {
            // The filter alternates description and pattern, so the odd-indexed parts are the
            // patterns.
            var parts = Load<IExportPlugin>("ExportVector").Filter.Split('|');
            Assert.Contains("GeoJSON", parts);
            Assert.All(parts.Where((x, i) => i % 2 == 1), x => Assert.StartsWith("*.", x));

            // a file name whose extension no format lists is refused for want of a driver
            var error = Assert.Throws<ArgumentException>(() => new TalsaTor.Vector.VectorIO().ExportVector(Path.Combine(m_dir, "out.xyz"), "Export Vector Data", m_map, new List<ILayer> { Survey() }, null));
            Assert.StartsWith("No OGR driver", error.Message);
        }

        [Fact]
        public void MapWithImportedGeoTiffAndShapefileHasExtentsCoveringBothInItsProjection()
        {
            // a raster over 77–76 W 46.5–47 N, and points reaching east and north of it
            var tif = MakeGeoTiff("area", -77, 47, 1 / 100.0, 100, 50, (x, y) => Color.White);
            var data = new FeaturesData();
            // The second point lies east and north of the raster, so it sets the combined extents'
            // right and top edges.
            data.AddRange(new[] { new PointFeature(new Point(-76.5, 46.8)), new PointFeature(new Point(-75.5, 47.2)) });
            var shp = Path.Combine(m_dir, "wells.shp");
            Assert.True(Load<IExportPlugin>("ExportShapeFile").Export(m_controller, shp, new List<ILayer> { new FeaturesLayer(data) }));

            // as the Import menu adds what each import gives to the active map
            foreach (var import in new[] { new[] { "ImportGeoTIFF2", tif }, new[] { "ImportShapeFile", shp } })
                Assert.True(m_controller.Execute(new AddLayers(m_map, Load<IImportPlugin>(import[0]).Import(m_controller, import[1], true))));

            // Both the imported raster and the imported points report their extents in EPSG:3857.
            Assert.Equal(new[] { "3857", "3857" }, m_map.Layers.Select(l => l.Extents.SRS));
            var extents = m_map.Projection.Unproject(m_map.Extents);
            // West and south come from the raster (-77, 46.5) and east and north from the second
            // point (-75.5, 47.2), compared after rounding to two decimals.
            Assert.Equal(new[] { -77d, 46.5, -75.5, 47.2 }, new[] { extents.Left, extents.Bottom, extents.Right, extents.Top }.Select(v => Math.Round(v, 2)));
        }

        [Fact]
        public void GeodatabaseExportWritesFileGeodatabaseThatImportReads()
        {
            var layer = Survey();
            var gdb = Path.Combine(m_dir, "out.gdb");

            Assert.True(Load<IExportPlugin>("ExportEsriGeodatabase").Export(m_controller, gdb, new List<ILayer> { layer }));

            // The export target is a folder, which must hold geodatabase tables and no shapefiles.
            Assert.NotEmpty(Directory.GetFiles(gdb, "*.gdbtable"));
            Assert.Empty(Directory.GetFiles(gdb, "*.shp"));
            var read = Load<IImportPlugin>("ImportEsriGeodatabase").Import(m_controller, gdb, false).OfType<FeaturesLayer>().SelectMany(l => l.Features);
            // Names are sorted because the order of the imported layers and features is not
            // checked.
            Assert.Equal(new[] { "lot", "road", "well" }, read.Select(f => f.Name).OrderBy(n => n));
        }

        [Fact]
        public void GeoTiffImportDrawsOverItsPlace()
        {
            // white, with a blue square of 0.1° around 75.5 W 47.25 N
            var tif = MakeGeoTiff("geo", -76, 47.5, 1 / 200.0, 100, 100, (x, y) => Math.Abs(x - 50) < 10 && Math.Abs(y - 50) < 10 ? Color.Blue : Color.White);

            var layer = Assert.IsType<RasterLayer>(Assert.Single(Load<IImportPlugin>("ImportGeoTIFF2").Import(m_controller, tif, false)));
            m_map.Layers.Add(layer);

            // The layer's raster file is in Web Mercator, EPSG:3857, after import.
            Assert.Equal("3857", GDALImage.FromFile(layer.Config.FileName, true).EPSG);
            View(-76, 47, -75, 47.5);
            var viewport = (IViewport)m_window.Answers["get_Viewport"];
            using (var image = (Bitmap)RenderFactory.Create("Skia").RenderToImage(viewport, m_map))
            {
                // The cast truncates the screen point to the pixel that contains it.
                var p = viewport.WorldToScreen(m_map.Projection.Project(-75.75, 47.25));
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel((int)p.X, (int)p.Y).ToArgb());
            }
        }

        [Fact]
        public void GeoTiffExportCoversTheViewInUtm()
        {
            GreenView();
            var file = Path.Combine(m_dir, "map.tif");
            // No layers are passed, so the export covers the map window's current view, the green
            // one.
            Assert.True(Load<IExportPlugin>("ExportGeoTIFF").Export(m_controller, file, new List<ILayer>()));

            using (var image = GDALImage.FromFile(file, true))
            using (var bmp = image.GetImage(image.GetExtents(), image.Size))
            using (var utm = new GDALProjection(image.EPSG))
            {
                // EPSG 32618 is UTM zone 18 N, which spans 78–72 W and contains the view's 76–75.5
                // W.
                Assert.Equal("32618", image.EPSG);
                var e = image.GetExtents();
                // Unprojecting the middle of the top and bottom edges gives latitudes within 0.01°
                // of the view's north and south.
                Near(47.5, utm.Unproject(e.Center.X, e.Top).Y, 0.01);
                Near(47.0, utm.Unproject(e.Center.X, e.Bottom).Y, 0.01);
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(bmp.Width / 2, bmp.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void GeoPdfExportImportsBackAsRaster()
        {
            GreenView();
            var pdf = Path.Combine(m_dir, "map.pdf");

            Assert.True(Load<IExportPlugin>("ExportGeoPDF").Export(m_controller, pdf, new List<ILayer>()));
            var layer = Assert.IsType<RasterLayer>(Assert.Single(Load<IImportPlugin>("ImportGeoPDF2").Import(m_controller, pdf, false)));

            var e = layer.Extents;
            // The view's centre is at -75.75, 47.25; a 0.02° tolerance allows for how the PDF is
            // georeferenced.
            Near(-75.75, e.Center.X, 0.02);
            Near(47.25, e.Center.Y, 0.02);
        }

        [Fact]
        public void OziMapImportsAsRasterLayer()
        {
            // MakeGeoTiff also writes ozi.png, which is the image file that the .map text names.
            MakeGeoTiff("ozi", -76, 46, 1 / 64.0, 64, 64, (x, y) => Color.Red);
            var map = Path.Combine(m_dir, "ozi.map");
            // The control points tie pixel (0,0) to 46 N 76 W, (64,64) to 45 N 75 W and (0,64) to
            // 45 N 76 W, so the image's centre falls at 75.5 W 45.5 N.
            File.WriteAllText(map, "OziExplorer Map Data File Version 2.2\nozi\nozi.png\n1 ,Map Code,\nWGS 84,WGS 84,0.0,0.0,WGS 84\nR1\nR2\nMagnetic Variation,,,E\n" +
                "Map Projection,Latitude/Longitude,PolyCal,No,AutoCalOnly,No,BSBUseWPX,No\n" +
                "Point01,xy,0,0,in, deg,46,0.0,N,76,0.0,W, grid, , , ,N\nPoint02,xy,64,64,in, deg,45,0.0,N,75,0.0,W, grid, , , ,N\n" +
                "Point03,xy,0,64,in, deg,45,0.0,N,76,0.0,W, grid, , , ,N\nProjection Setup,,,,,,,,,,\n");

            var layer = Assert.IsType<RasterLayer>(Assert.Single(Load<IImportPlugin>("ImportOziMap").Import(m_controller, map, false)));

            var e = layer.Extents;
            Near(-75.5, e.Center.X, 0.02);
            Near(45.5, e.Center.Y, 0.02);
        }

        [Theory]
        [InlineData("ImportECW", "photo.ecw")]
        [InlineData("ImportSID", "photo.sid")]
        public void CompressedRasterWithoutItsDriverShowsTheError(string plugin, string name)
        {
            var file = Path.Combine(m_dir, name);
            // The file's content is plain text, so no raster driver can open it.
            File.WriteAllText(file, "not readable here");

            // The failed import returns null instead of throwing, and reports the error through
            // the UI manager.
            Assert.Null(Load<IImportPlugin>(plugin).Import(m_controller, file));

            Assert.Contains("Error importing " + name, Error());
        }

        [Fact]
        public void GeoTiffImportFromTheMenuCompletesUnderItsProgressWindow()
        {
            var tif = MakeGeoTiff("menu", -76, 47.5, 1 / 200.0, 200, 100, (x, y) => Color.Blue);
            List<ILayer> layers = null;

            // the progress window is the UI manager's, shown while GDAL's warp threads report to it
            CommonUITests.OnStaThread(() =>
            {
                using (var main = CommonUITests.MainWindowWith())
                    layers = ((AppController)main.Controller).Load<IImportPlugin>("ImportGeoTIFF2").Import(main.Controller, tif, true);
            });

            // The layer is named after the file without its extension.
            Assert.Equal("menu", Assert.IsType<RasterLayer>(Assert.Single(layers)).Name);
        }

        [Fact]
        public void RasterInfoShowsTheGdalReport()
        {
            var tif = MakeGeoTiff("info", -76, 46, 0.5, 8, 4, (x, y) => Color.Blue);

            // The info plugin adds no layer; its report goes to the UI manager as a dialog.
            Assert.Null(Load<IImportPlugin>("GetGDALInfo").Import(m_controller, tif, false));

            // Collects the text of a control and of all its descendants, the children before the
            // control's own text.
            IEnumerable<string> Texts(System.Windows.Forms.Control c) => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(Texts).Append(c.Text);
            // The first argument of the single ShowDialog call is the dialog control that holds
            // the report.
            var text = string.Join("\n", Texts((System.Windows.Forms.Control)m_ui.Calls.Single(c => c.MethodName == "ShowDialog").InArgs[0]));
            Assert.Contains("Driver: GTiff/GeoTIFF", text);
            // GDAL reports the size as columns then rows, here 8 by 4.
            Assert.Contains("Size is 8, 4", text);
        }

        /// <summary>Hands each starting job a progress window, as the main window's UI manager does.</summary>
        public class ProgressWindow
        {
            [PrideLix.EventBroker.EventSubscription("event:Progress/Start", PrideLix.EventBroker.HandlerStrategy.Publisher)]
            public void Start(object sender, ProgressParametersEventArgs e) => e.Form = new TalsaTor.CommonUI.ProgressFormAppRun();
        }

        [Fact]
        public void DemImportMakesHillshadeLitFromTheNorthWest()
        {
            // a valley running north-south: the west side faces east (away from the light), the east side faces west
            var dem = MakeGeoTiff("dem", -76, 46, 0.01, 20, 20, (x, y) => { var v = 10 * Math.Abs(x - 10); return Color.FromArgb(v, v, v); });
            // Registering the subscriber means a progress window is handed to the DEM job when it
            // starts.
            m_controller.Register(new ProgressWindow());
            // The DEM import shows its dialog modally, so this timer closes each open
            // ProcessDEMDialog with OK every 200 ms; a Windows Forms timer ticks on the UI thread
            // while the modal loop pumps messages.
            var ok = new System.Windows.Forms.Timer { Interval = 200 };
            ok.Tick += (s, e) =>
            {
                foreach (var dialog in System.Windows.Forms.Application.OpenForms.OfType<ProcessDEMDialog>().ToList())
                    dialog.DialogResult = System.Windows.Forms.DialogResult.OK;
            };
            ok.Start();

            var layer = Assert.IsType<RasterLayer>(Assert.Single(Load<IImportPlugin>("ImportDEM").Import(m_controller, dem)));
            ok.Dispose();

            // The hillshade layer is added with alpha 40.
            Assert.Equal(40, layer.Alpha);
            using (var image = GDALImage.FromFile(layer.Config.FileName, true))
            using (var bmp = image.GetImage(image.GetExtents(), image.Size))
            {
                // The pixel at three quarters of the width lies on the slope facing west toward
                // the light and must be more than 50 levels redder than the one at a quarter of
                // the width, which faces east.
                Assert.True(bmp.GetPixel(bmp.Width * 3 / 4, bmp.Height / 2).R > bmp.GetPixel(bmp.Width / 4, bmp.Height / 2).R + 50);
            }
        }

        [Fact]
        public void GarminRasterMapOfSmallPageWritesKmzWithItsTile()
        {
            GreenView();
            var kmz = Path.Combine(m_dir, "trip.kmz");
            var plugin = Load<IExportPlugin>("GarminRasterMapExport");

            // the area is chosen in the select area window, which holds the WPF map control
            Assert.False(plugin.Export(m_controller, kmz));
            Assert.Contains("SelectAreaForm", string.Join(" ", m_ui.Calls.Where(c => c.MethodName == "DisplayError").SelectMany(c => c.InArgs).OfType<Exception>()));

            // the page that window gives, 400 x 300 pixels, is exported while the UI manager's progress window is up
            typeof(TalsaTor.CommonUI.ExportPluginBase).GetField("m_form", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(plugin, new TalsaTor.CommonUI.ProgressFormAppRun());
            var view = (IViewport)m_window.Answers["get_Viewport"];
            // The private DoExport is called with the window proxy, the target file, a 400 x 300
            // page and the current view's extents.
            Assert.True((bool)plugin.GetType().GetMethod("DoExport", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(plugin, new object[] { m_window.GetTransparentProxy(), kmz, new Rectangle(0, 0, 400, 300), view.Extents }));

            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(kmz))
            {
                // The archive holds exactly the KML document and one JPEG tile, named after the
                // file with a _0 suffix.
                Assert.Equal(new[] { "doc.kml", "trip_0.jpg" }, zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(z => z.Name).OrderBy(n => n));
                var kml = new StreamReader(zip.GetInputStream(zip.GetEntry("doc.kml"))).ReadToEnd();
                Assert.Contains("<href>trip_0.jpg</href>", kml);
                // The KML text must end with its closing tag, so the document was written out
                // completely.
                Assert.EndsWith("</kml>", kml);
            }
        }

        [Fact]
        public void TileSettingsWindowSetsTheCacheFolder()
        {
            var plugin = Load<IPlugin>("TileSettingsPlugin");
            // OpenWindow answers with an IForm proxy, so the settings window opens without a real
            // host.
            m_ui.Answers["OpenWindow"] = new Answering(typeof(IForm)).GetTransparentProxy();

            Assert.True(plugin.Configure(null));

            // The control handed to OpenWindow is the settings panel.
            var control = (System.Windows.Forms.Control)m_ui.Calls.Single(c => c.MethodName == "OpenWindow").InArgs[0];
            // Hosting the panel in a shown form creates its child controls so typing into them
            // takes effect.
            using (var window = new System.Windows.Forms.Form { Controls = { control } })
            {
                window.Show();
                control.Controls[0].Controls.OfType<System.Windows.Forms.TextBox>().Single().Text = "/data/tiles";
                // Setting the text box alone updates the plugin's configuration XML, with no save
                // step.
                Assert.Contains("/data/tiles", ((IPluginData)plugin).Any.OuterXml);
            }
        }

        [Fact]
        public void RasterTilesOfVrtMatchTheRasterAndFillTheCacheFolder()
        {
            // Two halves of a red/blue raster in one VRT; the raster's west edge falls inside the tile.
            var west = MakeGeoTiff("west", -75.9, 46, 1 / 64.0, 32, 64, (x, y) => Color.Red);
            var east = MakeGeoTiff("east", -75.4, 46, 1 / 64.0, 32, 64, (x, y) => Color.Blue);
            var vrt = Path.Combine(m_dir, "halves.vrt");
            // Each of the four bands places the west file at destination column 0 and the east
            // file at column 32.
            var bands = string.Concat(Enumerable.Range(1, 4).Select(b => $"<VRTRasterBand dataType='Byte' band='{b}'>" + string.Concat(new[] { (west, 0), (east, 32) }.Select(s =>
                $"<SimpleSource><SourceFilename>{s.Item1}</SourceFilename><SourceBand>{b}</SourceBand><SrcRect xOff='0' yOff='0' xSize='32' ySize='64'/><DstRect xOff='{s.Item2}' yOff='0' xSize='32' ySize='64'/></SimpleSource>")) + "</VRTRasterBand>"));
            // The VRT's origin and pixel size match the west file, so both halves keep their own
            // ground positions.
            File.WriteAllText(vrt, $"<VRTDataset rasterXSize='64' rasterYSize='64'><SRS>EPSG:4326</SRS><GeoTransform>-75.9, 0.015625, 0, 46, 0, -0.015625</GeoTransform>{bands}</VRTDataset>");
            var cache = Path.Combine(m_dir, "cache");
            // The tile settings plugin is loaded with the cache folder in its configuration, so
            // the tile layer caches into this test's folder.
            Load<IPlugin>("TileSettingsPlugin", d => new PluginData(d.Name, d.Type, d.Assembly, true, null) { Any = new TilePluginConfiguration { CachePath = cache }.ToElement() });

            var layer = Assert.IsType<RasterTileLayer>(Assert.Single(Load<IImportPlugin>("ImportRasterTiles").Import(m_controller, vrt, false)));
            var mercator = m_map.Projection;
            // At zoom 6 a tile spans 5.625° of longitude; the tile holding 75.9 W runs from 78.75
            // W to 73.125 W, so the raster's west edge lies inside it.
            var tile = Assert.Single(layer.GetTiles(Extents.FromPoints(new[] { mercator.Project(-75.9, 45.5) }), 6));
            using (var bmp = new Bitmap(new MemoryStream(layer.Provider.GetTile(tile))))
            {
                // Maps a longitude and latitude to a pixel of the 256-pixel tile, with y measured
                // down from the tile's top edge.
                Color At(double lon, double lat)
                {
                    var p = mercator.Project(lon, lat);
                    return bmp.GetPixel((int)((p.X - tile.Extent.MinX) / (tile.Extent.MaxX - tile.Extent.MinX) * 256),
                                        (int)((tile.Extent.MaxY - p.Y) / (tile.Extent.MaxY - tile.Extent.MinY) * 256));
                }
                // The point at 76.2 W lies west of the raster and must be transparent.
                Assert.Equal(0, At(-76.2, 45.5).A);
                Assert.Equal(Color.Red.ToArgb(), At(-75.8, 45.2).ToArgb());
                // The point at 75.6 W still lies in the west half, which ends at 75.4 W.
                Assert.Equal(Color.Red.ToArgb(), At(-75.6, 45.8).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), At(-75.2, 45.2).ToArgb());
            }
            // Exactly one tile image is written into the cache folder, counting its subfolders.
            Assert.Single(Directory.GetFiles(cache, "*.png", SearchOption.AllDirectories));
            layer.Dispose();
        }
    }
}
