/*
 * Exercises the data model in memory and through XML. The configuration file is loaded, changed,
 * saved and loaded again, and maps, features and styles are written with ToXml and read back with
 * FromXml, so each assertion compares a copy with what was built. Colour conversions and the style
 * library seeded from the data assembly's string resource are checked directly. Only the
 * configuration test touches disk, in a uniquely named temp file removed in a finally block, and
 * it replaces Configuration.Current through LoadConfig.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using Xunit;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Tests
{
    public class DataTests
    {
        [Fact]
        public void ConfigurationIsReadUpdatedAndSavedWithPluginsAndSettings()
        {
            // A GUID file name keeps repeated or parallel runs from sharing a file. The XML names
            // two plugins: one with Enabled and Priority set and one without, so both stored
            // values and defaults get checked.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, @"<Configuration xmlns=""http://PrideLix.ca/TalsaTor/Configuration"" Key=""K-1"">
  <Plugins>
    <Plugin Name=""Grid"" Type=""TalsaTor.DefaultGrid.LayerPlugin"" Assembly=""TalsaTor.DefaultGrid"" Enabled=""false"" Priority=""10"" />
    <Plugin Name=""Gpx"" Type=""TalsaTor.Gpx.ImportGpx"" Assembly=""TalsaTor.Gpx"" />
  </Plugins>
  <Settings Projection=""3857"" SelectThreshold=""7.5"" PromptForLayerRemove=""false"">
    <MRU Max=""4"" />
    <Actions><Action Name=""geo"" Type=""IUrlHandler"" Implementation=""X.Handler"" /></Actions>
    <Fields xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:tnd=""http://PrideLix.ca/TalsaTor/Data"">
      <tnd:Field xsi:type=""tnd:BooleanField"" Name=""ZoomToImportedExtents"" Value=""true"" />
    </Fields>
  </Settings>
</Configuration>");
            try
            {
                var config = Configuration.LoadConfig(file);
                Assert.Same(config, Configuration.Current);
                Assert.True(config.IsFirstTime);
                Assert.Equal("K-1", config.Key);
                Assert.Equal(new[] { "Grid", "Gpx" }, config.Plugins.Select(x => x.Name));
                Assert.False(config.Plugins[0].Enabled);
                Assert.Equal(10, config.Plugins[0].Priority);
                // The second plugin sets neither attribute, so these check the defaults: enabled,
                // and PluginData.DefaultPriority.
                Assert.True(config.Plugins[1].Enabled);
                Assert.Equal(PluginData.DefaultPriority, config.Plugins[1].Priority);
                Assert.Equal(7.5, config.Settings.SelectThreshold);
                Assert.False(config.Settings.PromptForLayerRemove);
                Assert.Equal("X.Handler", config.Settings.Actions.Single(x => x.Name == "geo").Implementation);
                // The field is declared with xsi:type as a BooleanField, so reading it back as
                // bool depends on that typed field rather than on a plain string.
                Assert.True(config.Settings.Fields.Get<bool>("ZoomToImportedExtents"));

                // the first run gets an ID, which is saved; the next load is not a first run
                Configuration.Update();
                // Adding a recent file between Update and SaveConfig shows that the save writes
                // the in-memory settings as well as the ID.
                config.Settings.MRU.Add("/maps/a.tnm");
                Configuration.SaveConfig();
                // Reloading the same path replaces Configuration.Current. Every value checked next
                // must have survived the save, including the second plugin's Assembly attribute.
                var again = Configuration.LoadConfig(file);
                Assert.False(again.IsFirstTime);
                Assert.Equal(config.ID, again.ID);
                Assert.Equal("3857", again.Settings.Projection);
                Assert.True(again.Settings.MRU.Contains("/maps/a.tnm"));
                Assert.Equal(10, again.Plugins[0].Priority);
                Assert.Equal("TalsaTor.Gpx", again.Plugins[1].Assembly);
            }
            finally
            {
                // Runs even when an assertion fails, so a failed test does not leave the temp file
                // behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void RecentFilesDropTheOldestOnceFull()
        {
            // With Max 2, the third Add pushes out "/maps/a.tnm". Paths keeps the oldest first, so
            // the survivors are b, then c.
            var mru = new MRUType { Max = 2 };
            mru.Add("/maps/a.tnm");
            mru.Add("/maps/b.tnm");
            mru.Add("/maps/c.tnm");

            Assert.Equal(new[] { "/maps/b.tnm", "/maps/c.tnm" }, mru.Paths.ConvertAll(x => x.Path));
        }

        [Fact]
        public void MapDocumentRoundTripsLayersStylesAndFields()
        {
            var any = new XmlDocument();
            // An arbitrary element in a foreign namespace, carried as the layer's Any, checks that
            // XML the model does not know survives the round trip.
            any.LoadXml("<GridSettings xmlns=\"urn:grid\" Visible=\"true\" />");
            var map = new MapData { ID = Guid.NewGuid(), Name = "Trip", Directory = "/maps" };
            map.Layers.Add(new LayerData { Name = "Grid", Type = "TalsaTor.DefaultGrid.GridLayer", Assembly = "TalsaTor.DefaultGrid", Any = any.DocumentElement });
            map.Layers[0].Fields.Set("Group", "Overlays");
            // The style sits inside a group, so it is found again by the dotted path of group name
            // and style name, "Roads.Main". Its colour is red at alpha 128.
            map.Styles.AddStyle(new StyleGroup("Roads").AddStyle(new LineStyle(ColourType.FromName("Red", 128), 3) { Name = "Main" }));
            map.Fields.Set("Scale", 50000);

            var copy = MapData.FromXml(map.ToXml());

            Assert.Equal("Trip", copy.Name);
            Assert.Equal("/maps", copy.Directory);
            Assert.Equal(50000, copy.Fields.Get<int>("Scale"));
            var layer = copy.Layers.Single();
            Assert.Equal("TalsaTor.DefaultGrid", layer.Assembly);
            Assert.Equal("Overlays", layer.Fields.Get<string>("Group"));
            Assert.Equal("true", layer.Any.GetAttribute("Visible"));
            var line = copy.Styles.Resolve<LineStyle>("Roads.Main");
            Assert.Equal(3f, line.Width);
            // The alpha of 128 given to FromName survives as the colour's A, with red's 255, 0, 0
            // in R, G and B.
            Assert.Equal(Color.FromArgb(128, 255, 0, 0), line.Colour.ToColor());
            Assert.Equal("Roads.Main", line.Path);
        }

        [Fact]
        public void FeaturesDocumentRoundTripsTheCurrentModel()
        {
            var data = new FeaturesData { Name = "Import" };
            // AltitudeSpecified goes with Altitude; the copy's Location.Z of 80 shows the altitude
            // is written. The style is given as a StyleRef and comes back as its path string.
            data.Add(new WaypointFeature("Camp") { Point = new Point(-75.7, 45.4, "4326"), Altitude = 80, AltitudeSpecified = true, Text = "{Name}", Style = new StyleRef("s", "Default.WaypointFeature") });
            var route = new RouteFeature("Walk");
            route.Add(new WaypointFeature("a") { Point = new Point(0, 0, "4326") });
            route.Add(new WaypointFeature("b") { Point = new Point(0, 1, "4326") });
            data.Add(route);
            // A 4 by 3 rectangle: its area is 12, (1,1) lies inside it and (5,5) lies outside it.
            data.Add(new PolygonFeature(new[] { new Point(0, 0), new Point(4, 0), new Point(4, 3), new Point(0, 3) }) { Comment = "lot" });
            // The centre (10,10) and the rim point (13,14) are 3 and 4 apart on the axes, so the
            // radius is 5.
            data.Add(new CircleFeature(new Point(10, 10), new Point(13, 14)));
            data.Add(new PointFeature(1, 2) { Altitude = 5 });

            var copy = FeaturesData.FromXml(data.ToXml());

            Assert.Equal("Import", copy.Name);
            var camp = Assert.IsType<WaypointFeature>(copy.Collection[0]);
            Assert.Equal(-75.7, camp.Point.X);
            Assert.Equal(80, camp.Location.Z);
            Assert.Equal("Default.WaypointFeature", camp.StyleRef);
            var walk = Assert.IsType<RouteFeature>(copy.Collection[1]);
            Assert.Equal(new[] { "a", "b" }, walk.Waypoints.Select(x => x.Name));
            Assert.Equal(2, walk.LineString.Vertices.Count);
            // The route runs one degree of latitude, from (0,0) to (0,1). 111195 metres matches
            // one degree of arc on a sphere of radius 6371 km (6371000 × π / 180 ≈ 111194.9), and
            // it is checked to the nearest metre.
            Assert.Equal(111195, (double)walk.Length, 0);
            var lot = Assert.IsType<PolygonFeature>(copy.Collection[2]);
            Assert.Equal("lot", lot.Comment);
            Assert.Equal(12, lot.Polygon.Area);
            Assert.True(lot.Hit(new Point(1, 1), 0.1));
            Assert.False(lot.Hit(new Point(5, 5), 0.1));
            var circle = Assert.IsType<CircleFeature>(copy.Collection[3]);
            Assert.Equal(5, (double)circle.Radius);
            Assert.Equal(5, Assert.IsType<PointFeature>(copy.Collection[4]).Point.Z);
            // Wrapping each point geometry in a GeometryCollection checks that the original and
            // the copied geometry compare equal.
            Assert.True(new GeometryCollection { data.Collection[4].Geometry }.Equals(new GeometryCollection { copy.Collection[4].Geometry }));

            // a copied picture keeps its name and has a raster of its own
            var scan = new RasterFeature(new Bitmap(2, 2), TalsaTor.Geographic.Extents.FromLTRB(0, 1, 1, 0, "4326")) { Name = "Scan" };
            var scanCopy = scan.Clone();
            Assert.Equal("Scan", scanCopy.Name);
            Assert.NotSame(scan.Raster, scanCopy.Raster);
        }

        [Fact]
        public void ColourConvertsBetweenNamesHexAndArgb()
        {
            var red = ColourType.FromName("Red", 128);
            // FromName takes the named colour's RGB and sets the alpha separately.
            Assert.Equal(new byte[] { 255, 0, 0, 128 }, new[] { red.R, red.G, red.B, red.A });
            // ToAbgr packs alpha into the high byte and red into the low byte. A 0x80, B 0x00, G
            // 0x00, R 0xFF gives 0x800000FF.
            Assert.Equal(0x800000FFu, red.ToAbgr());
            Assert.Equal("Green", ColourType.ToName(Color.FromArgb(0, 128, 0)));
            // A colour with no known name falls back to "#RRGGBB", here built from 0x12, 0x34 and
            // 0x56.
            Assert.Equal("#123456", ColourType.ToName(Color.FromArgb(0x12, 0x34, 0x56)));
            Assert.Equal("Transparent", ColourType.ToName(Color.Transparent));
            // Eight hex digits are read as AARRGGBB. Six digits, with or without "#", get alpha
            // 255, and five digits give null.
            Assert.Equal(Color.FromArgb(0x80, 0x11, 0x22, 0x33), ColourType.FromHexString("#80112233"));
            Assert.Equal(Color.FromArgb(255, 0x11, 0x22, 0x33), ColourType.FromHexString("112233"));
            Assert.Null(ColourType.FromHexString("#12345"));
            Assert.Equal(Color.FromArgb(255, 0x12, 0x34, 0x56), new ColourType("#123456").ToColor());

            // Name is worked out from the channels. 255, 0, 255 is the known colour Fuchsia; 255,
            // 1, 255 has no name, so it shows as hex without the alpha.
            red.B = 255;
            Assert.Equal("Fuchsia", red.Name);
            red.G = 1;
            Assert.Equal("#FF01FF", red.Name);

            // Round-trips the changed colour through a style's XML and compares whole colours,
            // alpha included.
            var style = (LineStyle)Style.FromXml(new LineStyle(red, 2) { Name = "x" }.ToXml());
            Assert.Equal(red, style.Colour);
        }

        [Fact]
        public void StyleLibraryResolvesStylesByName()
        {
            // The seed library is stored as a string resource in the data assembly, read by its
            // resource base name and key.
            var seed = new ResourceManager("TalsaTor.Data.Properties.Resources", typeof(StyleLibrary).Assembly).GetString("StyleLibrary");
            var library = StyleLibrary.FromXml(seed);

            Assert.NotNull(library.FindGroup("Features.TrackingFeature"));
            Assert.Null(library.FindGroup("Features.Nothing"));
            // FindStyle also filters by type, so the same path asked for as a LineStyle gives
            // null.
            var waypoint = library.FindStyle<PointStyle>("Default.WaypointFeature");
            Assert.Equal("Default.WaypointFeature", waypoint.Path);
            // The waypoint's label style is the same instance as the library's default label, not
            // a copy of it.
            Assert.Same(library.FindStyle<LabelStyle>("Default.DefaultLabel"), waypoint.GetLabelStyle());
            Assert.Null(library.FindStyle<LineStyle>("Default.WaypointFeature"));
            Assert.Same(waypoint, library.Resolve(new StyleRef("r", "Default.WaypointFeature")));
            // A feature with no style of its own resolves to the library's Default.WaypointFeature
            // instance.
            Assert.Same(waypoint, StyleHelpers.ResolveStyle(library, new WaypointFeature("w")));

            // a track colour with no stored style is a copy of the default track style in that colour
            var track = (StyleGroup)library.GetTrackStyle("Features.TrackFeature.Garmin", Colours.Blue);
            Assert.Equal("Blue", track.Name);
            Assert.Equal(Color.Blue.ToArgb(), track.Collection.OfType<LineStyle>().Single().Colour.ToColor().ToArgb());
            // The default track style is still red after the blue copy is made, so GetTrackStyle
            // leaves the stored style unchanged.
            Assert.Equal(Color.Red.ToArgb(), library.FindStyle<StyleGroup>("Default.TrackFeature").Collection.OfType<LineStyle>().Single().Colour.ToColor().ToArgb());
        }
    }
}
