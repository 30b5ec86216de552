/*
 * Tests tool plugins against a real application controller. The controller is built on transparent
 * proxies of the main form and the UI manager; the UI manager's FindWindow returns a MapWindow
 * proxy, whose Viewport the tests read back as the map view. xUnit creates a new instance for each
 * test, so every test gets its own controller, its own Tools map and its own temporary folder, and
 * Dispose removes that folder. Tests that need real windows build a MainForm instead, and use
 * Answer to drive the dialogs those windows open from timers that tick on the test thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Renderer.Skia;
using TalsaTor.Tools;
using TalsaTor.Tools.Actions.Startup;
using TalsaTor.Tools.Controls;
using TalsaTor.Tools.Plugins;
using Xunit;
using AppController = TalsaTor.Controller.Controller;

namespace TalsaTor.Tests
{
    public class ToolsTests : IDisposable
    {
        /// <summary>A map window over a map: its view model is a viewport moved by a map navigator.</summary>
        class MapWindow : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// The controller and map that the getters of IMapForm return.
            /// </summary>
            readonly IController m_controller;
            readonly IMap m_map;
            /// <summary>
            /// A single viewport shared by every navigator the proxy hands out, so moves made
            /// through any navigator show up in Centre.
            /// </summary>
            public readonly TalsaTor.Core.Viewport Viewport = new TalsaTor.Core.Viewport(new Extents(new Coordinate(0, 0, 0, "3857"), 4000, 4000), new SizeF(400, 400));
            /// <summary>
            /// Null until a test sets it, and get_Renderer returns whatever is set.
            /// </summary>
            public IMapRenderer Renderer;
            public MapWindow(IController controller, IMap map) : base(typeof(IMapForm)) { m_controller = controller; m_map = map; }
            public string TypeName { get; set; }
            /// <summary>
            /// Allows casts to IMapForm and to the types it derives from, except IWin32Window.
            /// </summary>
            public bool CanCastTo(Type type, object o) => type.IsAssignableFrom(typeof(IMapForm)) && type != typeof(IWin32Window);
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // Any method not named below returns the default of its return type: zero or false
                // for value types, and null for references and void.
                object result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                switch (call.MethodName)
                {
                    case "get_Controller": result = m_controller; break;
                    case "get_Map": result = m_map; break;
                    case "get_Projection": result = m_map.Projection; break;
                    case "get_Viewport": result = Viewport; break;
                    // A new navigator on each call, but over the same map and viewport.
                    case "get_Navigator": result = new MapNavigator(m_map, Viewport); break;
                    case "get_Renderer": result = Renderer; break;
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Its Answers map lets a test set what the UI manager's methods return.
        /// </summary>
        readonly Answering m_ui = new Answering(typeof(IUIManager));
        readonly AppController m_controller;
        readonly IMap m_map;
        readonly MapWindow m_window;
        /// <summary>
        /// A unique folder under the temp path for each test instance.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public ToolsTests()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            // Registers the configuration's paths; the order of these steps matches the controller
            // being built after them.
            Configuration.RegisterPaths();
            Directory.CreateDirectory(m_dir);
            m_controller = new AppController((IMainForm)new Answering(typeof(IMainForm)).GetTransparentProxy(), (IUIManager)m_ui.GetTransparentProxy());
            m_map = m_controller.Execute(new CreateMap("Tools"));
            m_window = new MapWindow(m_controller, m_map);
            // Tools that look for the map window through the UI manager get this proxy.
            m_ui.Answers["FindWindow"] = m_window.GetTransparentProxy();
        }

        /// <summary>
        /// Deletes the folder, retrying once after half a second if the delete fails with an
        /// IOException.
        /// </summary>
        public void Dispose()
        {
            // A save of the auto save timer may still be finishing in the folder.
            try { Directory.Delete(m_dir, true); } catch (IOException) { Thread.Sleep(500); Directory.Delete(m_dir, true); }
        }

        /// <summary>
        /// Hands the plugin this test's controller and returns it, so it can be used inline.
        /// </summary>
        T Plugin<T>(T plugin) where T : IPlugin
        {
            plugin.SetController(m_controller);
            return plugin;
        }

        /// <summary>A map of the controller, as CreateMap makes it, short of showing it in the map window (WPF).</summary>
        internal static IMap NewMap(IController controller, string name)
        {
            var map = MapFactory.Instance.Create(name);
            controller.Maps.Add(map);
            return map;
        }

        /// <summary>
        /// Answers the next window that <paramref name="which"/> picks, once this thread's message loop
        /// shows it, and again while it stays open.
        /// </summary>
        internal static void Answer(Func<Form, bool> which, Action<Form> answer)
        {
            // Polls every 100 ms on the calling thread's message loop, so it also ticks inside
            // modal loops. Until the window appears it keeps polling; once the window has been
            // answered and is gone, the timer disposes itself.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            var answered = false;
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && which(x));
                if (form != null)
                {
                    answered = true;
                    answer(form);
                }
                else if (answered)
                    timer.Dispose();
            };
            timer.Start();
        }

        /// <summary>Answers the next file dialog with the file, as a user typing its path and pressing Open.</summary>
        internal static void AnswerFileDialog(string file) => Answer(x => x.GetType().Name == "DialogForm", x =>
        {
            // Picks the topmost box whose type is exactly ComboBox, leaving out subclasses, and
            // puts the path in it.
            x.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;
            x.AcceptButton.PerformClick();
        });

        /// <summary>Projected position of the view's centre, as latitude and longitude.</summary>
        (double, double) Centre()
        {
            // Rounded to 6 decimals so tuple equality holds despite floating-point error from
            // projecting and unprojecting.
            var c = (GeographicCoordinate)m_map.Projection.Unproject(m_window.Viewport.Center);
            return (Math.Round(c.Latitude, 6), Math.Round(c.Longitude, 6));
        }

        [Fact]
        public void GoToPositionAndGeoUrlMoveTheMapView()
        {
            using (var form = new Form())
            {
                var control = new GoToPositionControl();
                form.Controls.Add(control);
                control.SetController(m_controller);
                form.Show();
                // Latitude, then longitude, separated by a space.
                control.Position.Text = "45 -75";
                control.Go.PerformClick();
                Assert.Equal((45d, -75d), Centre());
            }

            m_controller.PluginManager.Add(Plugin(new GeoURIHandler()));
            // A geo URI with latitude and longitude is handled and moves the view; text that is
            // not a position is refused with false.
            Assert.True(m_controller.Execute(new HandleProtocol("geo:-33.5,151.25")));
            Assert.Equal((-33.5, 151.25), Centre());
            Assert.False(m_controller.Execute(new HandleProtocol("geo:nowhere")));
        }

        [Fact]
        public void LayerTemplateExportsAndImports()
        {
            var file = Path.Combine(m_dir, "roads" + Core.Properties.Resources.ExtLayerTemplate);
            var layer = m_controller.Execute(new AddLayer(new GroupLayer("Roads"), m_map, false, false, false));

            // The layer is exported as a template and imported again.
            Assert.True(Plugin(new ExportLayerTemplate()).Export(m_controller, file, new[] { layer }));
            var imported = Assert.Single(Plugin(new ImportLayerTemplate()).Import(m_controller, file, false));
            Assert.IsType<GroupLayer>(imported);
            Assert.Equal("Roads", imported.Name);
            // The imported layer must get a new ID.
            Assert.NotEqual(layer.ID, imported.ID);
        }

        [Fact]
        public void ZipOfMapFilesOpensItsLayers()
        {
            using (var form = new TalsaTor2.MainForm())
            {
                var controller = form.Controller;
                var source = NewMap(controller, "Zipped");
                source.Add(new GroupLayer("Trails"));
                var mapFile = Path.Combine(m_dir, "trails" + Core.Properties.Resources.ExtMapFile);
                // The map is saved to a file and then dropped from the controller, so only the
                // zipped file carries it.
                MapFactory.Instance.Save(source, mapFile, Core.Properties.Resources.ExtMapFile);
                controller.Maps.Remove(source);
                var zip = Path.Combine(m_dir, "maps.zip");
                // Not recursive: only files directly in the folder whose names match the regular
                // expression \.tnm$ go into the archive.
                new FastZip().CreateZip(zip, m_dir, false, @"\.tnm$");
                var map = NewMap(controller, "Tools");
                var import = new MapImportPlugin();
                import.SetController(controller);
                // The zip import reaches the archive's map files through this registered map
                // import.
                controller.PluginManager.Add(import);
                Answer(x => x is TalsaTor.CommonUI.MessageForm, x => ((Button)x.CancelButton).PerformClick()); // "Import as new file?": no, add the layers

                var zipImport = new ImportZipFilePlugin();
                zipImport.SetController(controller);
                // Import returns the layers; it does not add them to the map.
                var layers = zipImport.Import(controller, zip, false);
                // One group named after the archive holds its layers, for the import to add.
                var group = (GroupLayer)Assert.Single(layers);
                Assert.Equal(new[] { "maps", "Trails" }, new[] { group.Name, Assert.Single(group.Layers).Name });
                // Nothing has been added to the map yet.
                Assert.DoesNotContain(map.Layers, x => x.Name == "maps");
            }
        }

        [Fact]
        public void MapImageWritesTheWholeMap()
        {
            var skia = new SkiaPlugin();
            skia.SetController(m_controller);
            // Starts the Skia renderer that MapImage draws with.
            skia.Starting();
            var layer = new FeaturesLayer();
            layer.Add(new WaypointFeature(new TalsaTor.Data.GeometryModel.Point(0, 0, "3857")));
            // The two waypoints span 2000 by 1000 units, a 2:1 shape that matches the expected 200
            // by 100 image.
            layer.Add(new WaypointFeature(new TalsaTor.Data.GeometryModel.Point(2000, 1000, "3857")));
            m_map.Add(layer);
            var file = Path.Combine(m_dir, "map.png");

            // Null layers: the export takes the whole map.
            Assert.True(Plugin(new MapImage()).Export(m_controller, file, null));
            using (var image = Image.FromFile(file))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(200, 100), image.Size);
            }
        }

        [Fact]
        public void AutoSaveSavesChangedMap()
        {
            var file = Path.Combine(m_dir, "auto" + Core.Properties.Resources.ExtMapFile);
            m_controller.Execute(new SaveMap(m_map, file, false));
            m_map.Source = file;
            m_map.Add(new GroupLayer("Added"));
            // The map now has a source file and unsaved changes, which is the state auto save acts
            // on.
            Assert.True(m_map.IsDirty);

            var autoSave = Plugin(new AutoSave());
            // A 100 ms interval keeps the wait short; the settings reach the plugin through its
            // Any element.
            autoSave.Any = new AutoSaveConfig(TimeSpan.FromMilliseconds(100)).ToElement();
            ((Interfaces.Actions.IStartupAction)autoSave).Starting();
            var saved = "";
            try
            {
                // Polls at most 50 times, 100 ms apart, so the test gives up after about 5
                // seconds.
                for (var i = 0; i < 50 && !saved.Contains("Added"); i++)
                {
                    Thread.Sleep(100);
                    try { saved = File.ReadAllText(file); } catch (IOException) { } // the timer may be writing it
                }
            }
            finally
            {
                ((Interfaces.Actions.IStartupAction)autoSave).Exiting();
            }
            Assert.Contains("Added", saved);
        }

        [Fact]
        public void FirstMapWindowGoesToTheUsersLocation()
        {
            // Answers one request with an XML location.
            var listener = new LocalServer("<LocationInfo Latitude=\"45.25\" Longitude=\"-75.5\" />");
            // Sends the location lookup to the local server.
            Configuration.Current.Settings.Fields.Set(GeoLocationService.UrlSetting, listener.Url);
            try
            {
                // The loaded configuration must report a first run.
                Assert.True(Configuration.Current.IsFirstTime);
                Plugin(new TalsaTor.Tools.Actions.FirstTime.GoToUserLocation()).MapShown(this, new MapFormEventArgs((IMapForm)m_window.GetTransparentProxy()));
                // The lookup finishes in the background, so the view is polled for up to about 10
                // seconds.
                for (var i = 0; i < 100 && Centre() != (45.25, -75.5); i++)
                    Thread.Sleep(100);
                Assert.Equal((45.25, -75.5), Centre());
                // The request line starts with GET /location?ip= followed directly by a space, so
                // the ip parameter is sent empty.
                Assert.StartsWith("GET /location?ip= ", listener.Request.Result);
            }
            finally
            {
                // Removes the URL, so later tests use the configured service again.
                Configuration.Current.Settings.Fields.Remove(GeoLocationService.UrlSetting);
            }
        }

        [Fact]
        public void PictureAttachedToWaypointShowsInImageAndAttachmentAspects()
        {
            var file = Path.Combine(m_dir, "camp.png");
            // An 8 by 6 PNG, so the size checked below is known.
            using (var bitmap = new Bitmap(8, 6)) bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            using (var form = new TalsaTor2.MainForm())
            using (var window = new Form())
            {
                var layer = new FeaturesLayer();
                NewMap(form.Controller, "Pictures").Add(layer);
                var waypoint = new WaypointFeature(new TalsaTor.Data.GeometryModel.Point(0, 0, "3857"));
                layer.Add(waypoint);
                var image = (TalsaTor.Tools.Aspects.ImageAspect)new TalsaTor.Tools.Aspects.ImageAspectPlugin().Create(form.Controller, waypoint);
                var attachments = (Control)new TalsaTor.Tools.Aspects.AttachmentAspectPlugin().Create(form.Controller, waypoint);
                window.Controls.AddRange(new[] { image, attachments });
                window.Show();

                // Registered before the click, because the click blocks in the file dialog's modal
                // loop and the answering timer ticks there.
                AnswerFileDialog(file);
                image.Controls.OfType<Button>().Single().PerformClick(); // Attach image...
                Assert.Equal(new Size(8, 6), image.Picture.Image.Size);

                ((IFeatureControl)attachments).Feature = waypoint; // the aspect shown again
                var row = attachments.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("camp.png", row.Cells[0].Value);
            }
        }

        /// <summary>A waypoint of the map at the latitude and longitude.</summary>
        WaypointFeature Waypoint(double latitude, double longitude, double altitude = 0)
        {
            // Projects the latitude and longitude into the map's projection; altitude is marked as
            // given so profiles and stats can read it.
            var p = m_map.Projection.Project(new GeographicCoordinate(latitude, longitude));
            return new WaypointFeature(new TalsaTor.Data.GeometryModel.Point(p.X, p.Y, "3857")) { Altitude = altitude, AltitudeSpecified = true };
        }

        [Fact]
        public void LineStatsGiveTheGroundLengthOfATrack()
        {
            // Three steps of 0.01° north at 45.4°N: 3.34 km on the ground, 4.75 km on the Mercator plane.
            var track = new TrackFeature(new[] { new RouteFeature().AddRange(Enumerable.Range(0, 4).Select(i => Waypoint(45.39 + 0.01 * i, -75.7))) });
            var layer = new FeaturesLayer();
            m_map.Add(layer);
            layer.Add(track);

            var stats = (TalsaTor.Tools.Aspects.LineStatsAspect)new TalsaTor.Tools.Aspects.LineStatsAspectPlugin().Create(m_controller, track);
            // The length matches the ground figure in the comment above, not the planar one.
            Assert.StartsWith("Points: 4\r\nLength: 3.34 km\r\n", stats.Stats.Text);
        }

        [Fact]
        public void ElevationProfileIsOfferedForRoutesAndTracks()
        {
            var plugin = new TalsaTor.Tools.Aspects.ElevationProfileAspect();
            var route = new RouteFeature().AddRange(new[] { Waypoint(45.4, -75.7, 100), Waypoint(45.4, -75.69, 150) });
            Assert.True(plugin.IsSupported(route));
            Assert.True(plugin.IsSupported(new TrackFeature(new[] { route })));
            // A single waypoint is not a line, so no profile is offered for it.
            Assert.False(plugin.IsSupported(Waypoint(45.4, -75.7)));
            // Its chart (System.Windows.Forms.DataVisualization) is not implemented in Mono.
        }

        [Fact]
        public void RenderTimingShowsTheFramesOfTheActiveMapWindow()
        {
            var skia = new SkiaPlugin();
            skia.SetController(m_controller);
            // Started so that RenderFactory can create a Skia renderer below.
            skia.Starting();
            using (var form = new TalsaTor2.MainForm())
            {
                var plugin = new TalsaTor.Tools.Diagnostics.RenderDiagnosticsPlugin();
                plugin.SetController(form.Controller);
                Assert.True(plugin.Execute(form.Controller));
                var timing = (TalsaTor.Tools.Diagnostics.RenderDiagnosticsControl)form.UIManager.FindControl<TalsaTor.Tools.Diagnostics.RenderDiagnosticsControl>().Control;
                // Before any frame is drawn the label says so.
                Assert.Equal("No frames drawn", timing.Controls.OfType<Label>().Single().Text);

                // The map window made active (event:Window/MapWindow/Active) draws a frame.
                var renderer = RenderFactory.Create("Skia");
                // get_Renderer on the window proxy now returns this renderer.
                m_window.Renderer = renderer;
                timing.MapWindowActive(this, new MapFormEventArgs((IMapForm)m_window.GetTransparentProxy()));
                // One frame drawn to an image, which is disposed at once, is enough for the label
                // to show an average.
                renderer.RenderToImage(m_window.Viewport, m_map).Dispose();
                Assert.StartsWith("Average frame: ", timing.Controls.OfType<Label>().Single().Text);
            }
        }

        [Fact]
        public void OverviewOpensOneWindow()
        {
            using (var form = new TalsaTor2.MainForm())
            {
                NewMap(form.Controller, "Overview");
                var overview = new Overview();
                overview.SetController(form.Controller);
                Assert.True(overview.Execute(form.Controller));
                // A second Execute runs as well, yet only one overview control may exist.
                Assert.True(overview.Execute(form.Controller));
                // The overview draws the map window's view (WPF), which does not open here.
                Assert.Single(form.UIManager.FindControls<OverviewControl>());
            }
        }

        /// <summary>An HTTP server on 127.0.0.1 that answers one request with a fixed body.</summary>
        class LocalServer
        {
            public readonly string Url;
            public readonly Task<string> Request;

            public LocalServer(string body)
            {
                // Port 0 lets the system choose a free port; the URL uses the port actually bound.
                var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/location";
                // Serves one request in the background; the task's result is the request line
                // received.
                Request = Task.Run(() =>
                {
                    using (var client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var buffer = new byte[4096];
                        // A single read of up to 4096 bytes; the request line is everything before
                        // the first carriage return.
                        var line = System.Text.Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)).Split('\r')[0];
                        // The Content-Length is the body's character count, which equals its byte
                        // count only for ASCII text.
                        var answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\n\r\n" + body);
                        stream.Write(answer, 0, answer.Length);
                        // Stops listening after the one answer, so the server handles a single
                        // request.
                        listener.Stop();
                        return line;
                    }
                });
            }
        }
    }
}
