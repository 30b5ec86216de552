using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using TalsaTor.BaseMap;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features;
using TalsaTor.Gpx;
using TalsaTor.Interfaces;
using TalsaTor.Kml;
using Xunit;
using AppController = TalsaTor.Controller.Controller;

namespace TalsaTor.Tests
{
    /// <summary>Runs the GPX export without the save dialog and map window the menu path needs.</summary>
    class GpxExport : ExportGpxFile
    {
        public bool Run(IController controller, string file, IList<ILayer> layers) => ExportInternal(controller, file, layers);
    }

    public class FormatsTests : IDisposable
    {
        readonly AppController m_controller = new AppController(null, (IUIManager)new NoWindows().GetTransparentProxy());
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "formats-" + Guid.NewGuid());

        public FormatsTests()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose() => Directory.Delete(m_dir, true);

        string Write(string name, string text)
        {
            var file = Path.Combine(m_dir, name);
            File.WriteAllText(file, text);
            return file;
        }

        List<ILayer> Import<T>(T plugin, string file) where T : IImportPlugin, IControllable
        {
            plugin.SetController(m_controller);
            return plugin.Import(m_controller, file, false);
        }

        static Feature Named(FeaturesLayer layer, string name) => layer.Data.Collection.Single(x => x.Name == name);

        const string GPX = @"<?xml version=""1.0""?>
<gpx version=""1.1"" creator=""test"" xmlns=""http://www.topografix.com/GPX/1/1"">
  <metadata><name>Trip</name></metadata>
  <wpt lat=""45.5"" lon=""-75.25""><ele>100</ele><time>2020-05-01T08:00:00Z</time><name>Camp</name></wpt>
  <rte><name>Route A</name><rtept lat=""45.6"" lon=""-75.3""><name>R1</name></rtept><rtept lat=""45.7"" lon=""-75.4""><name>R2</name></rtept></rte>
  <trk><name>Walk</name><trkseg>
    <trkpt lat=""45.1"" lon=""-75.1""><time>2020-05-01T09:00:00Z</time></trkpt>
    <trkpt lat=""45.2"" lon=""-75.2""><time>2020-05-01T09:05:00Z</time></trkpt>
  </trkseg></trk>
</gpx>";

        static void AssertTrip(FeaturesLayer layer)
        {
            var camp = (WaypointFeature)Named(layer, "Camp");
            Assert.Equal(new[] { -75.25, 45.5, 100 }, new[] { camp.Location.X, camp.Location.Y, camp.Location.Z });
            Assert.Equal(new DateTime(2020, 5, 1, 8, 0, 0, DateTimeKind.Utc), camp.Created.ToUniversalTime());

            var route = (RouteFeature)Named(layer, "Route A");
            Assert.Equal(new[] { "R1", "R2" }, route.Waypoints.Select(x => x.Name));
            Assert.Equal(-75.4, route.Waypoints[1].Location.X, 6);

            var points = ((TrackFeature)Named(layer, "Walk")).Routes.Single().Waypoints;
            Assert.Equal(new[] { 45.1, 45.2 }, points.Select(x => Math.Round(x.Location.Y, 6)));
            Assert.Equal(new DateTime(2020, 5, 1, 9, 5, 0, DateTimeKind.Utc), points[1].Created.ToUniversalTime());
        }

        [Fact]
        public void GpxImportsWaypointsRouteAndTrackAndExportsThemBack()
        {
            var layer = (FeaturesLayer)Assert.Single(Import(new ImportGpxFile(), Write("trip.gpx", GPX)));
            Assert.Equal("Trip", layer.Name);
            AssertTrip(layer);

            layer.SetController(m_controller);
            var copy = Path.Combine(m_dir, "copy.gpx");
            Assert.True(new GpxExport().Run(m_controller, copy, new List<ILayer> { layer }));
            AssertTrip((FeaturesLayer)Assert.Single(Import(new ImportGpxFile(), copy)));
        }

        [Fact]
        public void GpxExportWritesDegreesForLayerInWebMercatorMap()
        {
            var layer = new FeaturesLayer();
            layer.SetController(m_controller);
            layer.Data.Collection.Add(new WaypointFeature(new Data.GeometryModel.Point(-75.7, 45.4, "4326")));
            m_controller.Execute(new CreateMap("Trip")).Layers.Add(layer);
            var file = Path.Combine(m_dir, "map.gpx");
            Assert.True(new GpxExport().Run(m_controller, file, new List<ILayer> { layer }));
            var wpt = System.Xml.Linq.XDocument.Load(file).Descendants().Single(x => x.Name.LocalName == "wpt");
            Assert.Equal(new[] { 45.4, -75.7 }, new[] { (double)wpt.Attribute("lat"), (double)wpt.Attribute("lon") }.Select(x => Math.Round(x, 6)));
        }

        [Fact]
        public void GpxImportRejectsOtherXml()
        {
            var file = Write("other.gpx", "<kml xmlns=\"http://www.opengis.net/kml/2.2\"/>");
            Assert.Throws<TalsaTor.Common.ImportException>(() => Import(new ImportGpxFile(), file));
        }

        [Fact]
        public void OziAndRxfFilesImport()
        {
            var wpt = (FeaturesLayer)Import(new ImportOziFile(), Write("camp.wpt", "OziExplorer Waypoint File Version 1.1\nWGS 84\nReserved 2\ngarmin\n"
                + "1,CAMP,45.500000,-75.250000,36000.0,0,1,3,0,65535,,0,0,0,-777,6,0,17\n"))[0];
            var camp = (WaypointFeature)Named(wpt, "CAMP");
            Assert.Equal(new[] { -75.25, 45.5 }, new[] { camp.Location.X, camp.Location.Y });

            var plt = (FeaturesLayer)Import(new ImportOziFile(), Write("walk.plt", "OziExplorer Track Point File Version 2.1\nWGS 84\nAltitude is in Feet\nReserved 3\n"
                + "0,2,255,Walk,0,0,2,8421376\n2\n45.100000,-75.100000,0,328.0,43952.375,01-May-20,09:00:00\n45.200000,-75.200000,0,330.0,43952.378,01-May-20,09:05:00\n"))[0];
            var track = (TrackFeature)Named(plt, "walk");
            Assert.Equal(new[] { 328.0, 330.0 }, track.Routes.Single().Waypoints.Select(x => x.Location.Z));

            var rte = (FeaturesLayer)Import(new ImportOziFile(), Write("a.rte", "OziExplorer Route File Version 1.0\nWGS 84\nReserved 1\nReserved 2\nR,  1,ROUTE A,first route,255\n"
                + "W,1,1,1,R1,45.600000,-75.300000,36000.0,0,1,3,0,65535,start,0,0\nW,1,2,2,R2,45.700000,-75.400000,36000.0,0,1,3,0,65535,end,0,0\n"))[0];
            var route = ((TrackFeature)rte.Data.Collection.Single()).Routes.Single();
            Assert.Equal("ROUTE A", route.Name);
            Assert.Equal(new[] { "start", "end" }, route.Waypoints.Select(x => x.Comment));

            var rxf = (FeaturesLayer)Import(new ImportRxfFile(), Write("points.rxf", "45.5,-75.25,\"Camp\",a,b,FF0000\nbad,line\n45.6,-75.3,Lake,a,b,0000FF\n"))[0];
            Assert.Equal(new[] { "Camp", "Lake" }, rxf.Data.Collection.Select(x => x.Comment));
            Assert.Equal(new[] { "0", "2" }, rxf.Data.Collection.Select(x => x.Name));
        }

        const string KML = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<kml xmlns=""http://www.opengis.net/kml/2.2"">
<{0}><name>Doc</name>
  <Style id=""red""><LineStyle><color>ff0000ff</color><width>3</width></LineStyle></Style>
  <StyleMap id=""lake""><Pair><key>normal</key><styleUrl>#water</styleUrl></Pair></StyleMap>
  <Style id=""water""><PolyStyle><color>7fff0000</color><fill>1</fill></PolyStyle></Style>
  <Placemark><name>Camp</name><description>tent</description><Point><coordinates>-75.25,45.5,100</coordinates></Point></Placemark>
  <Placemark><name>Trail</name><styleUrl>#red</styleUrl><LineString><coordinates>-75.1,45.1 -75.2,45.2 -75.3,45.3</coordinates></LineString></Placemark>
  <Placemark><name>Lake</name><styleUrl>#lake</styleUrl><Polygon><outerBoundaryIs><LinearRing><coordinates>-75,45 -75.1,45 -75.1,45.1 -75,45</coordinates></LinearRing></outerBoundaryIs></Polygon></Placemark>
</{0}></kml>";

        static void AssertKml(FeaturesLayer layer)
        {
            Assert.Equal("Doc", layer.Name);
            var camp = (WaypointFeature)Named(layer, "Camp");
            Assert.Equal(new[] { -75.25, 45.5, 100 }, new[] { camp.Point.X, camp.Point.Y, camp.Altitude });
            Assert.Equal("tent", camp.Description);

            var trail = Named(layer, "Trail");
            Assert.Equal(3, trail.Points.Count);
            var line = ((StyleGroup)trail.Style).Collection.OfType<LineStyle>().Single();
            Assert.Equal(new[] { 255, 0, 0, 3 }, new[] { line.Colour.R, line.Colour.G, line.Colour.B, (int)line.Width });

            var lake = Named(layer, "Lake");
            Assert.IsType<PolygonFeature>(lake);
            var fill = ((StyleGroup)lake.Style).Collection.OfType<SolidFillStyle>().Single();
            Assert.Equal(new[] { 0, 0, 255, 127 }, new int[] { fill.Colour.R, fill.Colour.G, fill.Colour.B, fill.Colour.A });
        }

        [Fact]
        public void KmlAndKmzPlacemarksLinesPolygonsAndStylesImport()
        {
            AssertKml((FeaturesLayer)Assert.Single(Import(new ImportKmlFile(), Write("doc.kml", string.Format(KML, "Document")))));

            var kmz = Path.Combine(m_dir, "pack.kmz");
            using (var zip = new ZipOutputStream(File.Create(kmz)))
            {
                var data = Encoding.UTF8.GetBytes(string.Format(KML, "Folder"));
                zip.PutNextEntry(new ZipEntry("doc.kml"));
                zip.Write(data, 0, data.Length);
            }
            AssertKml((FeaturesLayer)Assert.Single(Import(new ImportKmlFile(), kmz)));
        }

        internal const string MP = @"; Polish format test map
[IMG ID]
ID=1
Name=Test Map
Elevation=M
[END-IMG ID]

[POI]
Type=0x6616
Label=Peak~[0x1f]1200
Data0=(45.50000,-75.25000)
[END]

[POLYLINE]
Type=0x06
Label=Main St
Data0=(45.1,-75.1),(45.2,-75.2)
[END]

[POLYGON]
Type=0x3c
Label=Lake
Data0=(45.0,-75.0),(45.0,-75.1),(45.1,-75.1)
[END]
";

        [Fact]
        public void PolishMapImportsAsBaseMapLayerAndSavesCompressed()
        {
            var layer = (BaseMapFileLayer)Assert.Single(Import(new ImportBaseMapFile(), Write("test.mp", MP)));
            Assert.Equal("Test Map", layer.Name);
            var features = layer.Features;
            Assert.Equal(new[] { "Peak", "Main St", "Lake" }, features.Select(x => x.Text));
            Assert.Equal(new short[] { 0x6616, 0x06, 0x3c }, features.Select(x => x.Code));
            Assert.Equal(new[] { "BaseMap.Point.Peak", "BaseMap.Line.Residentialstreet", "BaseMap.Area.Lake" }, features.Select(x => x.Style?.Name));
            var peak = (PointFeature)features[0];
            Assert.Equal(new[] { -75.25, 45.5, 1200 }, new[] { peak.Point.X, peak.Point.Y, peak.Point.Z });

            var tzb = Path.Combine(m_dir, "test.tzb");
            BaseMapReader2.Save(features, tzb);
            var copy = BaseMapReader2.Read(tzb);
            Assert.Equal(features.Select(x => x.Text), copy.Select(x => x.Text));
            Assert.Equal(features.Select(x => x.Points.Count), copy.Select(x => x.Points.Count));
        }

        [Fact]
        public void BaseMapFolderGetsAnIndexOfItsMapFiles()
        {
            Write("test.mp", MP);
            Write("notes.txt", "not a map");
            var config = BaseMapConfig.Create(m_dir);

            var index = IndexMapType.FromFile(config.IndexFileName);
            var entry = index.Entries.Entry.Single();
            Assert.Equal(new[] { "Test Map", "test.mp" }, new[] { entry.Name, entry.File });
            var peak = TalsaTor.Geographic.Projections.ProjectionFactory.Create(Configuration.Current.Settings.ProjectionLib, Configuration.Current.Settings.Projection).Project(-75.25, 45.5);
            Assert.True(entry.Extents.Contains(peak.X, peak.Y));
            Assert.Equal(Path.GetFileName(m_dir), config.Name);
        }
    }
}
