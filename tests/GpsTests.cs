/*
 * Drives the GPS side of the program against real byte streams: local TCP listeners that play a
 * receiver, a pair of pseudo-terminals from socat, and the gpsbabel command line. MapWindows
 * stands in for the UI manager, recording displayed errors and handing back a further proxy
 * whenever a map window is asked for. Most tests use it through a controller built per test; the
 * window tests build the whole main window instead. Helpers frame NMEA sentences with their
 * checksum, pump the UI loop while waiting, load plugins by type name and read what GPS windows
 * display.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading;
using PrideLix.NMEA;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features;
using TalsaTor.GPS;
using TalsaTor.Interfaces;
using Xunit;
using AppController = TalsaTor.Controller.Controller;

namespace TalsaTor.Tests
{
    /// <summary>A UI manager whose maps have a (windowless) map window; errors shown are kept.</summary>
    class MapWindows : RealProxy
    {
        public readonly List<string> Errors = new List<string>();
        private readonly Type m_type;
        /// <summary>
        /// Without a type, the proxy presents IUIManager; the same class is reused as the map
        /// window by passing IMapForm.
        /// </summary>
        public MapWindows(Type type = null) : base(type ?? typeof(IUIManager)) => m_type = type ?? typeof(IUIManager);
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            // Each DisplayError call is kept as its arguments joined by spaces; tests assert this
            // list is empty or show it as the failure message.
            if (call.MethodName == "DisplayError") Errors.Add(string.Join(" ", call.Args));
            // Any member returning IMapForm gets a new proxy of this class. Errors shown through
            // that proxy go into its own list, not into the one the test reads. Other value types
            // get zero; reference types get null.
            var result = type == typeof(IMapForm) ? new MapWindows(typeof(IMapForm)).GetTransparentProxy()
                : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class GpsTests
    {
        readonly MapWindows m_ui = new MapWindows();
        readonly AppController m_controller;

        /// <summary>
        /// The controller uses the proxy as its UI manager, with no main window.
        /// </summary>
        public GpsTests() => m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());

        /// <summary>A Web Mercator map (the configuration is shared with other tests, so it is set here).</summary>
        IMap NewMap(string name)
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            return m_controller.Execute(new CreateMap(name));
        }

        /// <summary>
        /// The checksum is the XOR of every character between "$" and "*", written as two uppercase
        /// hex digits; the line then ends in CRLF. Example: body "A" (0x41) yields "$A*41\r\n".
        /// </summary>
        static string Nmea(string body) => "$" + body + "*" + body.Aggregate(0, (x, c) => x ^ c).ToString("X2") + "\r\n";

        /// <summary>Waits for the condition (10 s at most by default), running the UI loop meanwhile.</summary>
        static void WaitFor(Func<bool> condition, int tenths = 100)
        {
            // Each round pumps the Windows Forms message queue and then sleeps 100 ms. When time
            // runs out it just returns, so the caller's own assertion reports the failure.
            for (var i = 0; i < tenths && !condition(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        static string Babel(string arguments)
        {
            // Standard output is read to its end before waiting for exit, so the child never
            // stalls on a full pipe; the text read is returned.
            var process = Process.Start(new ProcessStartInfo("gpsbabel", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        /// <summary>Loads the plugins named by type, as the configuration does; returns the last.</summary>
        T Load<T>(params string[] types)
        {
            var data = new PluginDataCollection();
            // Name and type are both the full type name, and the assembly is its first two dotted
            // parts: "TalsaTor.Gpx.ImportGpxFile" gives "TalsaTor.Gpx".
            data.AddRange(types.Select(x => new PluginData(x, x, string.Join(".", x.Split('.').Take(2)), true, null)));
            m_controller.Execute(new LoadPlugins(data));
            // Returns the one loaded plugin of type T whose full type name equals the last name
            // given; Single throws if there is none.
            return m_controller.Plugins.OfType<T>().Single(x => x.GetType().FullName == types.Last());
        }

        [Fact]
        public void NmeaFromTcpPortMovesGpsLayerAndRecordsTrack()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var map = NewMap("Gps");
            var profile = new GPSProfile { Port = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, AutoStart = true, Record = true };
            var layer = (FeaturesLayer)new TalsaTor.GPS.LayerPlugin().CreateLayer(profile.ToElement());
            m_controller.Execute(new AddLayer(layer, map, false, false, false));
            try
            {
                // Initialize starts the layer's reader, which connects; AcceptTcpClient blocks
                // until it does.
                layer.Initialize();
                using (var client = listener.AcceptTcpClient())
                {
                    // One RMC sentence, then four GGA fixes whose latitude minutes step by 0.05:
                    // 4807.000, 4807.050, 4807.100, 4807.150.
                    var text = Nmea("GPRMC,120000,A,4807.000,N,01131.000,E,10.0,45.0,010120,,") +
                        string.Concat(Enumerable.Range(0, 4).Select(i => Nmea($"GPGGA,12000{i},48{(7 + i * 0.05).ToString("00.000", CultureInfo.InvariantCulture)},N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,")));
                    var bytes = Encoding.ASCII.GetBytes(text);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                    // The wait sits inside the using block so the connection stays open until at
                    // least four waypoints are recorded.
                    WaitFor(() => layer.Data.Collection.OfType<FeatureGroup>().SelectMany(x => x.Collection.OfType<RouteFeature>()).Sum(x => x.Waypoints.Count) >= 4);
                }
                var track = Assert.Single(layer.Data.Collection.OfType<FeatureGroup>().SelectMany(x => x.Collection.OfType<RouteFeature>()));
                Assert.Equal("Track 1", track.Name);
                Assert.Equal(4, track.Waypoints.Count);
                Assert.All(track.Waypoints, x => Assert.Equal(545.4, x.Altitude, 1));
                // The last fix, 48° 7.150′, becomes 48 + 7.15 / 60 degrees in the shared location
                // manager.
                Assert.Equal(48 + 7.15 / 60, LocationManager.Instance.Current.Position.Y, 6);
            }
            finally
            {
                // Terminate runs even after a failed assertion; afterwards the shared interpreter
                // must have stopped and no error must have been shown.
                layer.Terminate();
                listener.Stop();
            }
            Assert.False(NMEAManager.Interpreter.IsStarted);
            Assert.Empty(m_ui.Errors);
        }

        [Fact]
        public void InterpreterOnPseudoTerminalRefusesBadChecksumAndParsesFixes()
        {
            var link = Path.Combine(Path.GetTempPath(), "gps" + Guid.NewGuid().ToString("N"));
            // socat joins two raw pseudo-terminals and exposes them as the link and the link plus
            // "w". The interpreter reads one end while the test writes to the other.
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={link} pty,raw,echo=0,link={link}w") { UseShellExecute = false });
            var nmea = new NMEAInterpreter();
            try
            {
                // Both links must exist before the interpreter opens one and the test opens the
                // other.
                WaitFor(() => File.Exists(link) && File.Exists(link + "w"));
                var fixes = new List<PositionItem>();
                var errors = new List<PrideLix.Serial.ErrorReceivedEventArgs>();
                nmea.PositionUpdate += (s, x) => fixes.Add(x);
                nmea.ErrorReceived += (s, e) => errors.Add(e);
                nmea.Start(link, 4800);
                using (var feed = new FileStream(link + "w", FileMode.Open, FileAccess.Write))
                {
                    // Four sentences are fed: a GGA with a fixed checksum text, the same GGA
                    // framed by Nmea, a PGRME and an RMC. The test expects one checksum error and
                    // exactly two fixes.
                    var bytes = Encoding.ASCII.GetBytes("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*48\r\n" +
                        Nmea("GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,") + Nmea("PGRME,15.0,M,45.0,M,25.0,M") +
                        Nmea("GPRMC,123520,A,3351.000,S,15112.000,W,022.4,084.4,230394,003.1,W"));
                    feed.Write(bytes, 0, bytes.Length);
                    feed.Flush();
                    WaitFor(() => fixes.Count >= 2);
                }
                nmea.Stop();
                // The single error event must be of type "Checksum", and only the framed GGA and
                // the RMC may produce fixes.
                Assert.Equal("Checksum", Assert.Single(errors).EventType);
                Assert.Equal(2, fixes.Count);
                var gga = fixes[0];
                // 4807.038 N is 48 + 7.038 / 60 ≈ 48.1173 degrees; 01131.000 E is 11 + 31 / 60 ≈
                // 11.516667.
                Assert.Equal(48.1173, gga.Position.Value.Lat, 4);
                Assert.Equal(11.516667, gga.Position.Value.Lon, 5);
                Assert.Equal(545.4f, gga.Altitude);
                Assert.Equal(8, gga.NumSatellites);
                Assert.Equal(PositionItem.FIX_OBTAINED, gga.Fix);
                var rmc = fixes[1];
                // South and west give negative values: 3351.000 S is −(33 + 51/60) = −33.85, and
                // 15112.000 W is −(151 + 12/60) = −151.2.
                Assert.Equal(-33.85, rmc.Position.Value.Lat, 6);
                Assert.Equal(-151.2, rmc.Position.Value.Lon, 6);
                // The 15 m horizontal error matches the first value of the PGRME sentence fed just
                // before this RMC.
                Assert.Equal(15f, rmc.HError);
                Assert.Equal(84.4f, rmc.Bearing);
                // 22.4 knots times 0.514444 gives metres per second; date 230394 with time 123520
                // is read as UTC.
                Assert.Equal(22.4 * 0.514444, rmc.Speed.Value, 3);
                Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 20, DateTimeKind.Utc), rmc.DateTime);
            }
            finally
            {
                // Stopping again in finally covers a failed assertion; socat is killed and both
                // links are removed.
                nmea.Stop();
                socat.Kill();
                socat.WaitForExit();
                File.Delete(link);
                File.Delete(link + "w");
            }
        }

        /// <summary>Imports an Ozi waypoint file that gpsbabel made from a GPX file.</summary>
        ILayer ImportOzi(string folder, params string[] plugins)
        {
            // Writes a one-waypoint GPX file, has gpsbabel turn it into trip.wpt, and imports that
            // file.
            var gpx = Path.Combine(folder, "in.gpx");
            File.WriteAllText(gpx, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\">" +
                "<wpt lat=\"48.1\" lon=\"11.5\"><name>Home</name></wpt></gpx>");
            Babel($"-i gpx -f \"{gpx}\" -o ozi -F \"{Path.Combine(folder, "trip.wpt")}\"");
            // Any extra plugins are loaded first and the .wpt import is listed last, so Load
            // returns that import.
            var import = Load<IImportPlugin>(plugins.Concat(new[] { "TalsaTor.Gpx.ImportGpxFile", "TalsaTor.Gpx.ExportGpxFile", "TalsaTor.GpsBabel.ImportOziExplorer" }).ToArray());
            var layer = Assert.Single(import.Import(m_controller, Path.Combine(folder, "trip.wpt"), false));
            // Held by the controller but not added to the map, so the features stay in WGS 84.
            ((IControllable)layer).SetController(m_controller);
            // The map made after the import becomes the active map; the export test adds the layer
            // to it through Maps.Active.
            NewMap("Babel");
            return layer;
        }

        [Fact]
        public void GpsBabelImportsOziFileAndExportsGdbFile()
        {
            // A fresh folder holds the GPX, .wpt and .gdb files and is removed afterwards whether
            // the test passes or not.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var layer = ImportOzi(folder);
                // The layer is named after the imported file, "trip", and holds the one waypoint
                // "Home".
                Assert.Equal("trip", layer.Name);
                Assert.Equal(new[] { "Home" }, ((FeaturesLayer)layer).Data.Collection.Select(x => x.Name));

                var export = Load<IExportPlugin>("TalsaTor.GpsBabel.ExportGdbFile");
                var gdb = Path.Combine(folder, "out.gdb");
                Assert.True(export.Export(m_controller, gdb, new List<ILayer> { layer }), string.Join("\n", m_ui.Errors));
                // gpsbabel reads the written .gdb back and prints it as GPX on standard output
                // ("-F -"), which is then searched for the name and latitude.
                var back = Babel($"-i gdb -f \"{gdb}\" -o gpx -F -");
                Assert.Contains("<name>Home</name>", back);
                Assert.Contains("lat=\"48.1", back);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The program's progress form, not shown: the UI manager that shows it needs the map window (WPF).</summary>
        public class ProgressWindow
        {
            /// <summary>
            /// Answers the progress start event on the publisher's thread by giving the event args
            /// a progress form; the controller registers this below.
            /// </summary>
            [PrideLix.EventBroker.EventSubscription("event:Progress/Start", PrideLix.EventBroker.HandlerStrategy.Publisher)]
            public void Start(object sender, ProgressParametersEventArgs e) => e.Form = new TalsaTor.CommonUI.ProgressFormAppRun();
        }

        /// <summary>Garmin export to a GARMIN volume (writes its GPX file) and to the unit the device library finds.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GarminExportSendsTheChosenWaypointsToFolderOrUnit(bool unit)
        {
            // The GPX/Current folder is made up front; in the folder case the export is expected
            // to write its GPX file there.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var current = Directory.CreateDirectory(Path.Combine(folder, "Garmin", "GPX", "Current")).FullName;
            try
            {
                var layer = ImportOzi(folder);
                m_controller.Execute(new AddLayer(layer, m_controller.Maps.Active, false, false, false));
                var export = Load<IExportPlugin>("TalsaTor.GPS.Plugins.GarminExport");
                m_controller.Register(new ProgressWindow());
                var listed = new List<string>();
                // Plays the user: picks the GARMIN volume, or the unit the device dialog found, then keeps every item.
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // Every 200 ms the timer takes the last visible form not yet tagged. It acts
                    // only on the GPS dialog, and in the unit case only once DeviceInfo is set, or
                    // on the item selection form. Tagging a form stops it being handled twice.
                    timer.Tick += (s, e) =>
                    {
                        var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(x => x.Visible && x.Tag == null);
                        if (!(form is GPSDialog && (!unit || ((GPSDialog)form).DeviceInfo != null) || form is TalsaTor.Controls.SelectMapItemsForm)) return;
                        form.Tag = "done";
                        if (form is GPSDialog && !unit)
                        {
                            var devices = form.Controls.OfType<System.Windows.Forms.ComboBox>().Single();
                            // In the folder case, a path device for the test folder is made by
                            // reflection, added to the device list and selected.
                            devices.SelectedIndex = devices.Items.Add(Activator.CreateInstance(typeof(GPSDialog).Assembly.GetType("TalsaTor.GPS.PathDeviceInfo"), folder, "GARMIN"));
                        }
                        if (form is TalsaTor.Controls.SelectMapItemsForm items)
                            listed.AddRange(items.Features.Select(x => x.Name));
                        ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    // The export runs with no file name while the dialogs it opens keep pumping
                    // messages, which lets the Windows Forms timer play the user.
                    Assert.True(export.Export(m_controller, null, new List<ILayer> { layer }), string.Join("\n", m_ui.Errors));
                }
                Assert.Equal(new[] { "Home" }, listed);
                // Only the folder case writes the GPX file; the unit case must leave none.
                Assert.Equal(!unit, File.Exists(Path.Combine(current, "Exported from TalsaTor.gpx")));
                if (!unit) Assert.Contains("<name>Home</name>", File.ReadAllText(Path.Combine(current, "Exported from TalsaTor.gpx")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void KmlExportHandsOnToGpsBabel()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // ImportOzi also loads the babel export and KML export plugins, so the KML export
                // is found among the controller's plugins by class name.
                var layer = ImportOzi(folder, "TalsaTor.GpsBabel.ExportBabel", "TalsaTor.Kml.ExportKmlFile");
                var kml = m_controller.Plugins.OfType<IExportPlugin>().Single(x => x.GetType().Name == "ExportKmlFile");
                var file = Path.Combine(folder, "out.kml");
                Assert.True(kml.Export(m_controller, file, new List<ILayer> { layer }), string.Join("\n", m_ui.Errors));
                var text = File.ReadAllText(file);
                Assert.Contains("<name>Home</name>", text);
                Assert.Contains("11.5", text);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A receiver on 127.0.0.1 that sends the sentences every 200 ms to the first who connects, until disposed;
        /// gives its port as the program names it.
        /// </summary>
        static IDisposable Receiver(out string port, params string[] sentences)
        {
            // Port 0 again picks a free port, and port is returned in the form a GPS profile
            // takes.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            var bytes = Encoding.ASCII.GetBytes(string.Concat(sentences));
            var sending = new CancellationTokenSource();
            // A background task accepts the first client and writes the whole batch of sentences
            // to it every 200 ms until cancelled.
            System.Threading.Tasks.Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                    while (!sending.IsCancellationRequested)
                    {
                        client.GetStream().Write(bytes, 0, bytes.Length);
                        Thread.Sleep(200);
                    }
            });
            // Disposing cancels the writing loop and stops the listener.
            return new Stopping(() => { sending.Cancel(); listener.Stop(); });
        }

        class Stopping : IDisposable
        {
            readonly Action m_stop;
            public Stopping(Action stop) => m_stop = stop;
            /// <summary>
            /// Runs the action on every call, so a second Dispose cancels and stops once more.
            /// </summary>
            public void Dispose() => m_stop();
        }

        /// <summary>
        /// One RMC with latitude 4807.000 (about 48.1167) and course 45, plus one GSV listing
        /// satellites 01, 02, 12 and 14; the window theory below looks for these values.
        /// </summary>
        static readonly string[] Fix =
        {
            Nmea("GPRMC,120000,A,4807.000,N,01131.000,E,10.0,45.0,010120,3.1,W"),
            Nmea("GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45")
        };

        /// <summary>
        /// Lists every descendant control depth-first, each control before its own children.
        /// </summary>
        static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control) =>
            control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>What a GPS window shows: its text box, its list's first column, the latitude in its grid, its gauge.</summary>
        static string Shown(System.Windows.Forms.Control window) => string.Concat(All(window).Select(x =>
            x is System.Windows.Forms.TextBoxBase box ? box.Text
            : x is System.Windows.Forms.ListView list ? string.Join(",", list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text))
            : x is System.Windows.Forms.PropertyGrid grid ? (grid.SelectedObject as PositionItem)?.Position?.Lat.ToString("0.0000", CultureInfo.InvariantCulture)
            : x.GetType().Name == "AGauge" ? x.GetType().GetProperty("Value").GetValue(x).ToString() : ""));

        /// <summary>Loads the shipped plugin into the main window and opens it by its button (Tools tab ▸ GPS); gives its window.</summary>
        static System.Windows.Forms.Form OpenTool(TalsaTor2.MainForm form, string plugin)
        {
            var data = new PluginDataCollection();
            // Loads only the configured entries whose type matches the plugin, so the tool appears
            // on the Tools tab.
            data.AddRange(Configuration.Current.Plugins.Where(x => x.Type == plugin));
            form.Controller.Execute(new LoadPlugins(data));
            // The button is found by the type of its Tag and clicked; the dock panel must then
            // hold exactly one content, which is returned as a form.
            form.ToolsTab.Controls.OfType<TalsaTor.Controls.TNToolStrip>().SelectMany(x => x.Items.Cast<System.Windows.Forms.ToolStripItem>())
                .Single(x => x.Tag.GetType().FullName == plugin).PerformClick();
            return (System.Windows.Forms.Form)Assert.Single(form.DockPanel.Contents);
        }

        [Theory]
        [InlineData("TalsaTor.GPS.Plugins.GPSRaw", "$GPRMC,120000,A,4807.000,N,01131.000,E")]
        [InlineData("TalsaTor.GPS.Plugins.GPSSatellites", "01,02,12,14")]
        [InlineData("TalsaTor.GPS.Plugins.GPSLocationPlugin", "48.1167")]
        [InlineData("TalsaTor.GPS.Plugins.GPSCompass", "45")]
        [InlineData("TalsaTor.GPS.Plugins.GPSMobilePlugin", "Lock")]
        public void GpsWindowFillsFromTheGpsLayer(string plugin, string shows)
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            var receiver = Receiver(out var port, Fix);
            using (var form = new TalsaTor2.MainForm())
            {
                // A map with the GPS layer, as New Map makes it up to the map window (WPF, which does not run here).
                var map = MapFactory.Instance.Create("GPS");
                form.Controller.Maps.Add(map);
                var layer = (FeaturesLayer)new TalsaTor.GPS.LayerPlugin().CreateLayer(new GPSProfile { Port = port, AutoStart = true }.ToElement());
                form.Controller.Execute(new AddLayer(layer, map, false, false, false));
                layer.Initialize();
                System.Windows.Forms.Form window = null;
                try
                {
                    window = OpenTool(form, plugin);
                    WaitFor(() => Shown(window).Contains(shows));
                    Assert.Contains(shows, Shown(window));
                }
                finally
                {
                    // The receiver stops and the sentences under way reach the window before it closes and the
                    // layer stops its reader, so that no reader waits on a window gone.
                    receiver.Dispose();
                    // Waits on a condition that never holds, which simply pumps the UI for half a
                    // second.
                    WaitFor(() => false, 5);
                    window?.Close();
                    layer.Terminate();
                }
            }
        }

        [Fact]
        public void TestSerialPortShowsWhatTheReceiverSends()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            var receiver = Receiver(out var port, Fix);
            var shown = "";
            using (var form = new TalsaTor2.MainForm())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                var window = OpenTool(form, "TalsaTor.GPS.Plugins.TestSerial");
                // Plays the user: types the port, presses Test, reads the test window; once the sentences show (or
                // 10 s pass), the receiver stops, and half a second later the test window is closed.
                All(window).OfType<System.Windows.Forms.ComboBox>().Single(x => x.Text == "").Text = port;
                var deadline = DateTime.Now.AddSeconds(10);
                var stopped = DateTime.MaxValue;
                timer.Tick += (s, e) =>
                {
                    // Does nothing until the test window exists; after that each tick reads it.
                    var test = System.Windows.Forms.Application.OpenForms.OfType<TestGPSForm>().SingleOrDefault();
                    if (test == null) return;
                    // shown is only refreshed while the receiver still runs, so it keeps the last
                    // text read before stopping; the 10 s deadline stops the receiver even without
                    // a sentence.
                    if (stopped == DateTime.MaxValue && ((shown = Shown(test)).Contains("$GPRMC") || DateTime.Now > deadline))
                    {
                        receiver.Dispose();
                        stopped = DateTime.Now;
                    }
                    // Closing the window half a second after stopping ends the Test click, which
                    // returns only then.
                    if (DateTime.Now > stopped.AddMilliseconds(500)) test.Close();
                };
                timer.Start();
                All(window).OfType<System.Windows.Forms.Button>().Single(x => x.Text == "Test").PerformClick();
            }
            // A second Dispose covers runs where the timer never stopped the receiver.
            receiver.Dispose();
            // The window's text must hold the whole first sentence, checksum and line end
            // included; the shared interpreter must have stopped.
            Assert.Contains(Fix[0], shown);
            Assert.False(NMEAManager.Interpreter.IsStarted);
        }

        [Fact]
        public void LocationManagerFeedsTheReceiversFixesToTheProgram()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            using (Receiver(out var port, Nmea("GPGGA,120000,4530.000,N,07540.000,W,1,08,0.9,80.0,M,-34.0,M,,")))
            {
                // The shipped plugin with the receiver in its settings; loading the plugins starts it.
                var data = Configuration.Current.Plugins.Single(x => x.Type == "TalsaTor.GPS.LocationManagerPlugin");
                var settings = new PluginData(data.Name, data.Type, data.Assembly, true, new GPSProfile { Name = "Puck", Port = port }.ToElement());
                m_controller.Execute(new LoadPlugins(new PluginDataCollection { settings }));
                // The started plugin is found as the one startup action; its Exiting call in
                // finally stops it.
                var manager = m_controller.PluginManager.GetPlugins<TalsaTor.Interfaces.Actions.IStartupAction>().Single();
                try
                {
                    WaitFor(() => LocationManager.Instance.Current?.Source == "Puck");
                    var location = LocationManager.Instance.Current;
                    Assert.Equal("Puck", location.Source);
                    // 4530.000 N is 45.5 degrees, 07540.000 W is −(75 + 40/60) ≈ −75.6667, and the
                    // altitude is 80; Y holds latitude, X longitude and Z height.
                    Assert.Equal(new[] { 45.5, -75.6667, 80 }, new[] { location.Position.Y, location.Position.X, location.Position.Z }.Select(x => Math.Round(x, 4)));
                }
                finally
                {
                    manager.Exiting();
                }
            }
            // Once Exiting has run and the receiver is disposed, the shared interpreter must have
            // stopped.
            Assert.False(NMEAManager.Interpreter.IsStarted);
        }
    }
}
