/*
 * Drives import, export and tool plugins end to end through the application controller, with a
 * proxy standing in for the user interface and with files written to a per-instance temp folder.
 * xUnit makes a new instance for each test, so every test gets a freshly loaded shipped
 * configuration, a new controller and a new folder, and Dispose then deletes that folder. Tests
 * build input files with Write, Zip or MapFile and bring them in with Import or Trip. InMap places
 * layers in the active map, and exports run through plugins loaded by Load and found by Plugin.
 * The Answer timer fills in modal dialogs that tools and exports open during their calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TalsaTor.BaseMap;
using TalsaTor.Controls;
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
    public class FormatsTests : IDisposable
    {
        /// <summary>
        /// The proxy's Answers, keyed by member names such as "FindWindow" and "ShowDialog" set
        /// below, supply what the UI calls return.
        /// </summary>
        readonly Answering m_ui = new Answering(typeof(IUIManager));
        readonly AppController m_controller;
        /// <summary>
        /// A fresh GUID for each instance keeps tests from sharing a folder.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "formats-" + Guid.NewGuid());

        public FormatsTests()
        {
            // LoadConfig also sets Configuration.Current, which Load and the babel settings test
            // read.
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            Configuration.RegisterPaths();
            Directory.CreateDirectory(m_dir);
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
            // Exports run for the active map shown in a (windowless) map window.
            m_ui.Answers["FindWindow"] = new Answering(typeof(IMapForm)).GetTransparentProxy();
        }

        /// <summary>
        /// Deletes everything written under this test's folder. Files a test writes elsewhere, such
        /// as the temp-folder KML, must be deleted by that test.
        /// </summary>
        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>Loads the shipped configuration's plugins of these names, as the program does.</summary>
        void Load(params string[] names)
        {
            // Filtering the configured list keeps the configuration's order and each plugin's
            // stored settings. A name missing from the configuration is skipped without error.
            var data = new PluginDataCollection();
            data.AddRange(Configuration.Current.Plugins.Where(x => names.Contains(x.Name)));
            m_controller.Execute(new LoadPlugins(data));
        }

        /// <summary>
        /// Matches on the runtime class name, while Load matches the configuration's Name, and the
        /// tests pass the same string to both. Single throws if the plugin was not loaded or was
        /// loaded twice.
        /// </summary>
        T Plugin<T>(string name) => m_controller.Plugins.OfType<T>().Single(x => x.GetType().Name == name);

        /// <summary>
        /// Plays the user in the dialogs that open next: types each answer into the file name or port box,
        /// or picks it in the folder tree, and accepts; a dialog beyond the answers is closed.
        /// </summary>
        static Timer Answer(params string[] answers)
        {
            var queue = new Queue<string>(answers);
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while a dialog's
            // modal loop runs inside the plugin call. Callers dispose it after that call to stop
            // the answering.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The newest visible form not yet tagged is the dialog to answer. Tagging it means
                // each dialog is handled once, even if it stays open across several ticks.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Tag == null);
                if (form == null) return;
                form.Tag = "answered";
                // Dialogs beyond the answers are closed; a modal form closed this way returns
                // DialogResult.Cancel to its caller.
                if (queue.Count == 0) { form.Close(); return; }
                var tree = form.Controls.OfType<TreeView>().FirstOrDefault();
                // A dialog without a folder tree gets the answer typed into its first editable
                // drop-down, the file name or port box.
                if (tree == null)
                    form.Controls.OfType<ComboBox>().First(x => x.DropDownStyle == ComboBoxStyle.DropDown).Text = queue.Dequeue();
                else
                {
                    // RealPath is read by reflection from whatever node type the tree holds. Both
                    // sides are made to end in exactly one "/", so "/tmp/x" matches "/tmp/x/", and
                    // a prefix test against "/tmp/x/" cannot match a sibling such as "/tmp/xy/".
                    string Real(TreeNode x) => ((string)x.GetType().GetProperty("RealPath").GetValue(x)).TrimEnd('/') + "/";
                    var path = queue.Dequeue().TrimEnd('/') + "/";
                    var node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(x => x.Text == "My Computer");
                    // Walks down from "My Computer", expanding each node so that its children
                    // exist, into the child whose path is a prefix of the target. First throws if
                    // no child leads there.
                    while (Real(node) != path)
                    {
                        node.Expand();
                        node = node.Nodes.Cast<TreeNode>().First(x => path.StartsWith(Real(x)));
                    }
                    tree.SelectedNode = node;
                }
                ((Button)form.AcceptButton ?? form.Controls.OfType<Button>().First(x => x.Text == "OK")).PerformClick();
            };
            timer.Start();
            return timer;
        }

        string Write(string name, string text)
        {
            var file = Path.Combine(m_dir, name);
            File.WriteAllText(file, text);
            return file;
        }

        List<ILayer> Import<T>(T plugin, string file) where T : IImportPlugin, IControllable
        {
            // A plugin made with new here is not loaded through the controller, so it is given the
            // controller by hand before importing.
            plugin.SetController(m_controller);
            return plugin.Import(m_controller, file, false);
        }

        /// <summary>
        /// Single throws when no feature, or more than one feature, has that name.
        /// </summary>
        static Feature Named(FeaturesLayer layer, string name) => layer.Data.Collection.Single(x => x.Name == name);

        /// <summary>
        /// One waypoint, a two-point route and a track of two segments with two points each;
        /// AssertTrip checks all of them.
        /// </summary>
        const string GPX = @"<?xml version=""1.0""?>
<gpx version=""1.1"" creator=""test"" xmlns=""http://www.topografix.com/GPX/1/1"">
  <metadata><name>Trip</name></metadata>
  <wpt lat=""45.5"" lon=""-75.25""><ele>100</ele><time>2020-05-01T08:00:00Z</time><name>Camp</name></wpt>
  <rte><name>Route A</name><rtept lat=""45.6"" lon=""-75.3""><name>R1</name></rtept><rtept lat=""45.7"" lon=""-75.4""><name>R2</name></rtept></rte>
  <trk><name>Walk</name><trkseg>
    <trkpt lat=""45.1"" lon=""-75.1""><time>2020-05-01T09:00:00Z</time></trkpt>
    <trkpt lat=""45.2"" lon=""-75.2""><time>2020-05-01T09:05:00Z</time></trkpt>
  </trkseg><trkseg><trkpt lat=""45.3"" lon=""-75.3""/><trkpt lat=""45.4"" lon=""-75.4""/></trkseg></trk>
</gpx>";

        static void AssertTrip(FeaturesLayer layer)
        {
            var camp = (WaypointFeature)Named(layer, "Camp");
            // Rounded to six places so that values that went through an export and back still
            // compare equal to the file's degrees.
            Assert.Equal(new[] { -75.25, 45.5, 100 }, new[] { camp.Location.X, camp.Location.Y, camp.Location.Z }.Select(x => Math.Round(x, 6)));
            // The file's times are UTC, so Created is compared after ToUniversalTime, whatever the
            // local time zone is.
            Assert.Equal(new DateTime(2020, 5, 1, 8, 0, 0, DateTimeKind.Utc), camp.Created.ToUniversalTime());

            var route = (RouteFeature)Named(layer, "Route A");
            Assert.Equal(new[] { "R1", "R2" }, route.Waypoints.Select(x => x.Name));
            Assert.Equal(-75.4, route.Waypoints[1].Location.X, 6);

            // The two trkseg elements become the track's two routes, in file order.
            var segments = ((TrackFeature)Named(layer, "Walk")).Routes;
            Assert.Equal(new[] { 45.1, 45.2, 45.3, 45.4 }, segments.SelectMany(x => x.Waypoints).Select(x => Math.Round(x.Location.Y, 6)));
            Assert.Equal(new DateTime(2020, 5, 1, 9, 5, 0, DateTimeKind.Utc), segments[0].Waypoints[1].Created.ToUniversalTime());
            Assert.Equal(new[] { 2, 2 }, segments.Select(x => x.Waypoints.Count));
            // Three top-level features: the route and track points live inside their features, not
            // beside them.
            Assert.Equal(3, layer.Data.Collection.Count);
        }

        /// <summary>The layer in the active (Web Mercator) map, made when there is none, as the import adds it.</summary>
        ILayer InMap(ILayer layer) => m_controller.Execute(new AddLayer(layer, m_controller.Maps.Active ?? m_controller.Execute(new CreateMap("Trip")), false, false, false));

        /// <summary>
        /// Single throws unless the GPX import gives exactly one layer. The layer returned is the
        /// one placed in the map.
        /// </summary>
        ILayer Trip() => InMap(Import(new ImportGpxFile(), Write("trip.gpx", GPX)).Single());

        [Fact]
        public void GpxImportsWaypointsRouteAndTrackAndExportsEachOnceInDegrees()
        {
            var layer = (FeaturesLayer)Assert.Single(Import(new ImportGpxFile(), Write("trip.gpx", GPX)));
            Assert.Equal("Trip", layer.Name);
            AssertTrip(layer);

            Load("ExportGpxFile");
            var copy = Path.Combine(m_dir, "copy.gpx");
            // The export reads the layer as it sits in the active map. Importing the copy and
            // running AssertTrip again shows there are still three features, with coordinates back
            // in degrees.
            Assert.True(Plugin<IExportPlugin>("ExportGpxFile").Export(m_controller, copy, new List<ILayer> { InMap(layer) }));
            AssertTrip((FeaturesLayer)Assert.Single(Import(new ImportGpxFile(), copy)));
        }

        [Fact]
        public void GpxImportRejectsOtherXml()
        {
            // A file named .gpx with a KML root element: the import throws ImportException despite
            // the extension.
            var file = Write("other.gpx", "<kml xmlns=\"http://www.opengis.net/kml/2.2\"/>");
            Assert.Throws<TalsaTor.Common.ImportException>(() => Import(new ImportGpxFile(), file));
        }

        [Fact]
        public void OziAndRxfFilesImport()
        {
            // Waypoint lines give latitude before longitude; Location holds them as X = longitude
            // and Y = latitude.
            var wpt = (FeaturesLayer)Import(new ImportOziFile(), Write("camp.wpt", "OziExplorer Waypoint File Version 1.1\nWGS 84\nReserved 2\ngarmin\n"
                + "1,CAMP,45.500000,-75.250000,36000.0,0,1,3,0,65535,,0,0,0,-777,6,0,17\n"))[0];
            var camp = (WaypointFeature)Named(wpt, "CAMP");
            Assert.Equal(new[] { -75.25, 45.5 }, new[] { camp.Location.X, camp.Location.Y });

            var plt = (FeaturesLayer)Import(new ImportOziFile(), Write("walk.plt", "OziExplorer Track Point File Version 2.1\nWGS 84\nAltitude is in Feet\nReserved 3\n"
                + "0,2,255,Walk,0,0,2,8421376\n2\n45.100000,-75.100000,0,328.0,43952.375,01-May-20,09:00:00\n45.200000,-75.200000,0,330.0,43952.378,01-May-20,09:05:00\n"))[0];
            // The track is found as "walk", the file's name, although the header line calls it
            // "Walk".
            var track = (TrackFeature)Named(plt, "walk");
            // The header says the altitude is in feet, and the Z values are the file's 328 and 330
            // unchanged.
            Assert.Equal(new[] { 328.0, 330.0 }, track.Routes.Single().Waypoints.Select(x => x.Location.Z));

            var rte = (FeaturesLayer)Import(new ImportOziFile(), Write("a.rte", "OziExplorer Route File Version 1.0\nWGS 84\nReserved 1\nReserved 2\nR,  1,ROUTE A,first route,255\n"
                + "W,1,1,1,R1,45.600000,-75.300000,36000.0,0,1,3,0,65535,start,0,0\nW,1,2,2,R2,45.700000,-75.400000,36000.0,0,1,3,0,65535,end,0,0\n"))[0];
            // A route file comes in as a track holding one route named from the R line. Each W
            // line's comment field fills that waypoint's Comment.
            var route = ((TrackFeature)rte.Data.Collection.Single()).Routes.Single();
            Assert.Equal("ROUTE A", route.Name);
            Assert.Equal(new[] { "start", "end" }, route.Waypoints.Select(x => x.Comment));

            // The malformed middle line is left out. Names are the line indexes 0 and 2, counting
            // the bad line, and the quoted third field loses its quotes.
            var rxf = (FeaturesLayer)Import(new ImportRxfFile(), Write("points.rxf", "45.5,-75.25,\"Camp\",a,b,FF0000\nbad,line\n45.6,-75.3,Lake,a,b,0000FF\n"))[0];
            Assert.Equal(new[] { "Camp", "Lake" }, rxf.Data.Collection.Select(x => x.Comment));
            Assert.Equal(new[] { "0", "2" }, rxf.Data.Collection.Select(x => x.Name));
        }

        /// <summary>
        /// {0} takes the container element, Document or Folder, through string.Format, so the text
        /// can hold no other braces. KML colours are aabbggrr: ff0000ff is opaque red, and 7fff0000
        /// is blue at alpha 127. The lake's style goes through the StyleMap's normal pair to
        /// #water.
        /// </summary>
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
            // Coordinates are lon,lat,alt, giving X -75.25, Y 45.5 and an altitude of 100.
            Assert.Equal(new[] { -75.25, 45.5, 100 }, new[] { camp.Point.X, camp.Point.Y, camp.Altitude });
            Assert.Equal("tent", camp.Description);

            var trail = Named(layer, "Trail");
            Assert.Equal(3, trail.Points.Count);
            // Shared Style elements come back as a StyleGroup on the feature; the trail's group
            // holds the red line of width 3.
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
            // Document is the container here and Folder inside the KMZ below; both must give the
            // same layer.
            AssertKml((FeaturesLayer)Assert.Single(Import(new ImportKmlFile(), Write("doc.kml", string.Format(KML, "Document")))));

            AssertKml((FeaturesLayer)Assert.Single(Import(new ImportKmlFile(), Zip("pack.kmz", "doc.kml", string.Format(KML, "Folder")))));

            // a network link is fetched from the web only: one to a local file brings nothing in
            var link = $"<name>Doc</name><NetworkLink><Link><href>{new Uri(Write("linked.kml", string.Format(KML, "Document")))}</href></Link></NetworkLink>";
            var linking = (FeaturesLayer)Assert.Single(Import(new ImportKmlFile(), Write("link.kml", string.Format(KML, "Document").Replace("<name>Doc</name>", link))));
            // Three features: only the placemarks of the linking file itself, none from the linked
            // file.
            Assert.Equal(3, linking.Data.Collection.Count);

            // fill turned off while a colour is set: the lake gets no fill
            var hollow = (FeaturesLayer)Assert.Single(Import(new ImportKmlFile(), Write("hollow.kml", string.Format(KML, "Document").Replace("<fill>1</fill>", "<fill>0</fill>"))));
            Assert.False(Named(hollow, "Lake").Style is StyleGroup group && group.Collection.OfType<SolidFillStyle>().Any());

            // a point with no coordinates fails the import, rather than leaving out what follows it
            Assert.Throws<TalsaTor.Common.ImportException>(() => Import(new ImportKmlFile(), Write("broken.kml", string.Format(KML, "Document").Replace("<coordinates>-75.25,45.5,100</coordinates>", ""))));
        }

        /// <summary>A ZIP archive of the given names and texts.</summary>
        string Zip(string name, params string[] entries)
        {
            var file = Path.Combine(m_dir, name);
            // Disposing the stream finishes the archive before the path is returned.
            using (var zip = new ZipOutputStream(File.Create(file)))
                for (var i = 0; i < entries.Length; i += 2)
                {
                    // Entries come in name-then-text pairs; an odd count throws on the missing
                    // text.
                    var data = Encoding.UTF8.GetBytes(entries[i + 1]);
                    zip.PutNextEntry(new ZipEntry(entries[i]));
                    zip.Write(data, 0, data.Length);
                }
            return file;
        }

        [Fact]
        public void KmlExportWritesAnImportedLineWithItsPoints()
        {
            Load("ExportGpxFile", "ExportBabel", "ExportKmlFile");
            var layer = InMap(Import(new ImportKmlFile(), Write("doc.kml", string.Format(KML, "Document"))).Single());
            var file = Path.Combine(m_dir, "out.kml");
            Assert.True(Plugin<IExportPlugin>("ExportKmlFile").Export(m_controller, file, new List<ILayer> { layer }));
            // The line's vertices are written as lon,lat with six decimals, one per line, in their
            // original order.
            Assert.Contains("-75.100000,45.100000\n-75.200000,45.200000\n-75.300000,45.300000", File.ReadAllText(file));
        }

        [Fact]
        public void ZipOfGpxAndKmlOpensEachLayerOnceInAGroup()
        {
            Load("ImportGpxFile", "ImportKmlFile", "ImportZipFilePlugin");
            var zip = Zip("pack.zip", "trip.gpx", GPX, "doc.kml", string.Format(KML, "Document"));
            // The user accepts the archive's contents in the folder view.
            m_ui.Answers["ShowDialog"] = DialogResult.OK;
            m_controller.Execute(new OpenFile(zip));
            // Flatten lists the group named after the archive first, then its layers. Doc comes
            // before Trip, although trip.gpx is the first entry written to the archive.
            Assert.Equal(new[] { "pack", "Doc", "Trip" }, m_controller.Maps.Active.Layers.Flatten().Select(x => x.Name));
        }

        /// <summary>
        /// Type 0x66 with SubType 0x16 gives the code 0x6616, with the type in the high byte. The
        /// peak's label splits at ~[0x1f] into the text "Peak" and the elevation 1200. Data0 pairs
        /// are (lat,lon).
        /// </summary>
        internal const string MP = @"; Polish format test map
[IMG ID]
ID=1
Name=Test Map
Elevation=M
[END-IMG ID]

[POI]
Type=0x66
SubType=0x16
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
            // Each code maps to a named base-map style; the ?. keeps a feature with no style from
            // throwing.
            Assert.Equal(new[] { "BaseMap.Point.Peak", "BaseMap.Line.Residentialstreet", "BaseMap.Area.Lake" }, features.Select(x => x.Style?.Name));
            var peak = (PointFeature)features[0];
            Assert.Equal(new[] { -75.25, 45.5, 1200 }, new[] { peak.Point.X, peak.Point.Y, peak.Point.Z });

            var tzb = Path.Combine(m_dir, "test.tzb");
            // Saving to .tzb and reading it back keeps every feature's text and point count, in
            // order.
            BaseMapReader2.Save(features, tzb);
            var copy = BaseMapReader2.Read(tzb);
            Assert.Equal(features.Select(x => x.Text), copy.Select(x => x.Text));
            Assert.Equal(features.Select(x => x.Points.Count), copy.Select(x => x.Points.Count));
        }

        /// <summary>A Polish map file writes its numbers with a point, whatever the user's culture.</summary>
        [Fact]
        public void PolishMapFileReadsTheSameUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so parsing under the current culture
            // would misread 45.50000. The finally block restores the culture so later work on this
            // thread does not run under it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var peak = (PointFeature)BaseMapReader2.Read(Write("test.mp", MP))[0];
                Assert.Equal(new[] { -75.25, 45.5 }, new[] { peak.Point.X, peak.Point.Y });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BaseMapConfigurationOpensByItsFileName()
        {
            Load("ImportBaseMap");
            // One map file goes into a Level0 folder before the configuration is made from m_dir.
            MapFile(Directory.CreateDirectory(Path.Combine(m_dir, "Level0")).FullName + "/test.tnmb");
            var file = Path.Combine(m_dir, "Test.BaseMap.xml");
            BaseMapConfig.Create(m_dir).ToFile(file);
            // Opened by path alone; the layer's configuration is named after the folder, the last
            // part of m_dir.
            var layer = (BaseMapLayer)Assert.Single(m_controller.Execute(new OpenFile(file)));
            Assert.Equal(Path.GetFileName(m_dir), layer.BaseMapConfig.Name);
        }

        /// <summary>A base map file (.tnmb) of the Polish map.</summary>
        string MapFile(string file)
        {
            // Converts the Polish map text into a .tnmb at the given path; that path's folder must
            // already exist.
            BaseMapReader2.Save(BaseMapReader2.Read(Write("test.mp", MP)), file);
            return file;
        }

        [Fact]
        public void DivideFoldersSplitsTheMapFilesOfABaseMapFolder()
        {
            Load("DivideFilesFoldersPlugin");
            // Level0 holds the map file, Level1 and Level2 are made empty beside it, and the index
            // starts with no entries.
            var level0 = Directory.CreateDirectory(Path.Combine(m_dir, "Level0")).FullName;
            Directory.CreateDirectory(Path.Combine(m_dir, "Level1"));
            Directory.CreateDirectory(Path.Combine(m_dir, "Level2"));
            MapFile(Path.Combine(level0, "test.tnmb"));
            new IndexMapType().ToFile(Path.Combine(m_dir, "index.xml"));
            // The tool's folder dialog is answered by walking the tree down to m_dir.
            using (Answer(m_dir))
                Assert.True(Plugin<IToolPlugin>("DivideFilesFoldersPlugin").Execute(m_controller));
            // The index ends with one entry whose own entries list the pieces, each one a file
            // written into Level0.
            var pieces = IndexMapType.FromFile(Path.Combine(m_dir, "index.xml")).Entries.Entry.Single().Entries.Entry;
            Assert.NotEmpty(pieces);
            Assert.All(pieces, x => Assert.True(File.Exists(Path.Combine(level0, x.File))));
        }

        [Fact]
        public void RenameFilesNamesMapFilesAfterTheirMapsInFileAndIndex()
        {
            Load("RenameFilesPlugin");
            var file = MapFile(Path.Combine(m_dir, "a.tnmb"));
            var index = new IndexMapType();
            index.Entries.Add(new IndexEntryType { Name = "a", File = "a.tnmb" });
            index.ToFile(Path.Combine(m_dir, "index.xml"));
            // Two dialogs are answered in turn: first the map file to rename, then the index to
            // update.
            using (Answer(file, Path.Combine(m_dir, "index.xml")))
                Assert.True(Plugin<IToolPlugin>("RenameFilesPlugin").Execute(m_controller));
            // "Test Map" is the Name from the map's IMG ID section.
            Assert.True(File.Exists(Path.Combine(m_dir, "Test Map.tnmb")));
            Assert.Equal("Test Map.tnmb", IndexMapType.FromFile(Path.Combine(m_dir, "index.xml")).Entries.Entry.Single().File);
        }

        [Fact]
        public void MakeIndexWritesAnEntryForEachChosenMapFile()
        {
            Load("MakeIndexPlugin");
            var index = Path.Combine(m_dir, "made.xml");
            // Answers the map file dialog first, then the dialog for the path to save the index
            // to.
            using (Answer(MapFile(Path.Combine(m_dir, "a.tnmb")), index))
                Assert.True(Plugin<IToolPlugin>("MakeIndexPlugin").Execute(m_controller));
            var entry = IndexMapType.FromFile(index).Entries.Entry.Single();
            Assert.Equal("Test Map", entry.Name);
            // Contains takes x, then y: the peak's longitude -75.25 and latitude 45.5.
            Assert.True(entry.Extents.Contains(-75.25, 45.5));
        }

        [Fact]
        public void GpsBabelSettingsOfTheConfigurationNameTheProgramToRun()
        {
            // A clone, so changing Any leaves the plugin data in the shared configuration as it
            // was.
            var data = Configuration.Current.Plugins.Single(x => x.Name == "BabelSettingsPlugin").Clone();
            // echo stands in for gpsbabel: what it prints for -V becomes the plugin's information.
            data.Any = new GpsBabel.Settings { Path = "/bin/echo" }.ToElement();
            m_controller.Execute(new LoadPlugins(new PluginDataCollection { data }));
            var plugin = Plugin<IPlugin>("BabelSettingsPlugin");
            try
            {
                // Info is filled in some time after loading, so it is polled for up to 50 × 100
                // ms, five seconds, before the assertion.
                for (var i = 0; i < 50 && plugin.Info != "-V"; i++) System.Threading.Thread.Sleep(100);
                Assert.Equal("-V", plugin.Info);
            }
            finally
            {
                // Clears the echo settings from the loaded plugin even if the assertion failed.
                plugin.Any = null;
            }
        }

        [Fact]
        public void MagellanSerialExportAsksForThePortAndSendsTheMapToIt()
        {
            Load("ExportGpxFile", "ExportMagellanSerial");
            // Trip puts the GPX layer in the active map, which this export sends without being
            // given any layers or a file name.
            Trip();
            var port = Path.Combine(m_dir, "ttyMagellan");
            // The port is a plain file in the temp folder, typed into the port box.
            using (Answer(port))
                Assert.True(Plugin<IExportPlugin>("ExportMagellanSerial").Export(m_controller, "", null));
            // Latitude 45.1 becomes 4506.000 (45 degrees, plus 0.1 × 60 = 6 minutes), and
            // longitude -75.1 becomes 07506.000,W. Both are degrees and minutes, with a hemisphere
            // letter carrying the sign.
            Assert.Contains("$PMGNTRK,4506.000,N,07506.000,W", File.ReadAllText(port));
        }

        [Fact]
        public void NatGeoExportWritesTheLayerItIsGivenAndImportReadsIt()
        {
            Load("ImportGpxFile", "ExportGpxFile", "ExportNatGeo", "ImportNatGeo");
            var trip = Trip();
            // A second layer, with a differently named waypoint, is in the map too, so the export
            // must write only the layer it is given.
            InMap(Import(new ImportGpxFile(), Write("other.gpx", GPX.Replace("Camp", "Other"))).Single());
            var file = Path.Combine(m_dir, "trip.tpg");
            Assert.True(Plugin<IExportPlugin>("ExportNatGeo").Export(m_controller, file, new List<ILayer> { trip }));
            // The re-imported layer holds only the waypoint, with its name upper-cased to CAMP.
            var camp = (WaypointFeature)Assert.Single(((FeaturesLayer)Assert.Single(Plugin<IImportPlugin>("ImportNatGeo").Import(m_controller, file, true))).Data.Collection);
            Assert.Equal(new object[] { "CAMP", -75.25, 45.5 }, new object[] { camp.Name, Math.Round(camp.Location.X, 6), Math.Round(camp.Location.Y, 6) });
        }

        [Fact]
        public void MemoryMapExportAndImportKeepWaypointsRoutesAndTracks()
        {
            Load("ImportGpxFile", "ExportGpxFile", "ExportMemoryMap", "ImportMemoryMap");
            var file = Path.Combine(m_dir, "trip.mmo");
            Assert.True(Plugin<IExportPlugin>("ExportMemoryMap").Export(m_controller, file, new List<ILayer> { Trip() }));
            var layer = (FeaturesLayer)Assert.Single(Plugin<IImportPlugin>("ImportMemoryMap").Import(m_controller, file, true));
            // Sorted so the check does not depend on the order in which the import returns
            // features.
            Assert.Equal(new[] { "Camp", "Route A", "Walk" }, layer.Data.Collection.Select(x => x.Name).OrderBy(x => x));
        }

        [Fact]
        public void OziExplorerExportWritesWaypointTrackAndRouteFilesThatImportReads()
        {
            Load("ImportGpxFile", "ExportGpxFile", "ExportOziExplorer", "ImportOziExplorer");
            // The export is given a .wpt path and also writes trip.plt beside it, which is read
            // next.
            Assert.True(Plugin<IExportPlugin>("ExportOziExplorer").Export(m_controller, Path.Combine(m_dir, "trip.wpt"), new List<ILayer> { Trip() }));
            var import = Plugin<IImportPlugin>("ImportOziExplorer");
            Assert.Equal("Camp", ((FeaturesLayer)import.Import(m_controller, Path.Combine(m_dir, "trip.wpt"), true).Single()).Data.Collection.Single().Name);
            var track = (TrackFeature)((FeaturesLayer)import.Import(m_controller, Path.Combine(m_dir, "trip.plt"), true).Single()).Data.Collection.Single();
            // All four track points across both segments come back in order.
            Assert.Equal(new[] { 45.1, 45.2, 45.3, 45.4 }, track.Routes.SelectMany(x => x.Waypoints).Select(x => Math.Round(x.Location.Y, 6)));
        }

        [Fact]
        public void GarminGdbImportReadsAMapSourceFile()
        {
            Load("ImportGpxFile", "ImportGdbFile");
            var gdb = Path.Combine(m_dir, "trip.gdb");
            // Runs gpsbabel to turn the GPX into a .gdb file, so this test needs that program
            // installed.
            new GpsBabel.ExecuteBabel().Execute($"-i gpx -f \"{Write("trip.gpx", GPX)}\" -o gdb -F \"{gdb}\"");
            var layer = (FeaturesLayer)Assert.Single(Plugin<IImportPlugin>("ImportGdbFile").Import(m_controller, gdb, true));
            // The layer is named after the file, trip, not after the GPX metadata name Trip.
            Assert.Equal("trip", layer.Name);
            // A MapSource file holds route points as waypoints too.
            Assert.Equal(new[] { "Camp", "R1", "R2", "Route A", "Walk" }, layer.Data.Collection.Select(x => x.Name).OrderBy(x => x));
        }

        [Fact]
        public void SendToGoogleEarthWritesTheMapAsKmlAndStartsTheViewer()
        {
            Load("ExportGpxFile", "ExportBabel", "SendToGoogleEarth");
            Trip();
            // Lists the SendTo*.kml files already in the shared temp folder, so the new one can be
            // told apart.
            var before = Directory.GetFiles(Path.GetTempPath(), "SendTo*.kml");
            // No program opens .kml files here: the viewer's start fails once the file is written.
            Assert.False(Plugin<IToolPlugin>("SendToGoogleEarth").Execute(m_controller));
            var kml = Assert.Single(Directory.GetFiles(Path.GetTempPath(), "SendTo*.kml").Except(before));
            var text = File.ReadAllText(kml);
            // Deleted here because the file lies outside m_dir, which is the only folder Dispose
            // removes.
            File.Delete(kml);
            Assert.Contains("<name>Camp</name>", text);
        }
    }
}
