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
        public MapWindows(Type type = null) : base(type ?? typeof(IUIManager)) => m_type = type ?? typeof(IUIManager);
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            if (call.MethodName == "DisplayError") Errors.Add(string.Join(" ", call.Args));
            var result = type == typeof(IMapForm) ? new MapWindows(typeof(IMapForm)).GetTransparentProxy()
                : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class GpsTests
    {
        readonly MapWindows m_ui = new MapWindows();
        readonly AppController m_controller;

        public GpsTests() => m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());

        /// <summary>A Web Mercator map (the configuration is shared with other tests, so it is set here).</summary>
        IMap NewMap(string name)
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            return m_controller.Execute(new CreateMap(name));
        }

        static string Nmea(string body) => "$" + body + "*" + body.Aggregate(0, (x, c) => x ^ c).ToString("X2") + "\r\n";

        static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
        }

        static string Babel(string arguments)
        {
            var process = Process.Start(new ProcessStartInfo("gpsbabel", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        /// <summary>Loads the plugins named by type, as the configuration does; returns the last.</summary>
        T Load<T>(params string[] types)
        {
            var data = new PluginDataCollection();
            data.AddRange(types.Select(x => new PluginData(x, x, string.Join(".", x.Split('.').Take(2)), true, null)));
            m_controller.Execute(new LoadPlugins(data));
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
                layer.Initialize();
                using (var client = listener.AcceptTcpClient())
                {
                    var text = Nmea("GPRMC,120000,A,4807.000,N,01131.000,E,10.0,45.0,010120,,") +
                        string.Concat(Enumerable.Range(0, 4).Select(i => Nmea($"GPGGA,12000{i},48{(7 + i * 0.05).ToString("00.000", CultureInfo.InvariantCulture)},N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,")));
                    var bytes = Encoding.ASCII.GetBytes(text);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                    WaitFor(() => layer.Data.Collection.OfType<FeatureGroup>().SelectMany(x => x.Collection.OfType<RouteFeature>()).Sum(x => x.Waypoints.Count) >= 4);
                }
                var track = Assert.Single(layer.Data.Collection.OfType<FeatureGroup>().SelectMany(x => x.Collection.OfType<RouteFeature>()));
                Assert.Equal("Track 1", track.Name);
                Assert.Equal(4, track.Waypoints.Count);
                Assert.Equal(48 + 7.15 / 60, LocationManager.Instance.Current.Position.Y, 6);
            }
            finally
            {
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
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={link} pty,raw,echo=0,link={link}w") { UseShellExecute = false });
            var nmea = new NMEAInterpreter();
            try
            {
                WaitFor(() => File.Exists(link) && File.Exists(link + "w"));
                var fixes = new List<PositionItem>();
                var errors = new List<PrideLix.Serial.ErrorReceivedEventArgs>();
                nmea.PositionUpdate += (s, x) => fixes.Add(x);
                nmea.ErrorReceived += (s, e) => errors.Add(e);
                nmea.Start(link, 4800);
                using (var feed = new FileStream(link + "w", FileMode.Open, FileAccess.Write))
                {
                    var bytes = Encoding.ASCII.GetBytes("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*48\r\n" +
                        Nmea("GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,") + Nmea("PGRME,15.0,M,45.0,M,25.0,M") +
                        Nmea("GPRMC,123520,A,3351.000,S,15112.000,W,022.4,084.4,230394,003.1,W"));
                    feed.Write(bytes, 0, bytes.Length);
                    feed.Flush();
                    WaitFor(() => fixes.Count >= 2);
                }
                nmea.Stop();
                Assert.Equal("Checksum", Assert.Single(errors).EventType);
                Assert.Equal(2, fixes.Count);
                var gga = fixes[0];
                Assert.Equal(48.1173, gga.Position.Value.Lat, 4);
                Assert.Equal(11.516667, gga.Position.Value.Lon, 5);
                Assert.Equal(545.4f, gga.Altitude);
                Assert.Equal(8, gga.NumSatellites);
                Assert.Equal(PositionItem.FIX_OBTAINED, gga.Fix);
                var rmc = fixes[1];
                Assert.Equal(-33.85, rmc.Position.Value.Lat, 6);
                Assert.Equal(-151.2, rmc.Position.Value.Lon, 6);
                Assert.Equal(15f, rmc.HError);
                Assert.Equal(84.4f, rmc.Bearing);
                Assert.Equal(22.4 * 0.514444, rmc.Speed.Value, 3);
                Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 20, DateTimeKind.Utc), rmc.DateTime);
            }
            finally
            {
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
            var gpx = Path.Combine(folder, "in.gpx");
            File.WriteAllText(gpx, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\">" +
                "<wpt lat=\"48.1\" lon=\"11.5\"><name>Home</name></wpt></gpx>");
            Babel($"-i gpx -f \"{gpx}\" -o ozi -F \"{Path.Combine(folder, "trip.wpt")}\"");
            var import = Load<IImportPlugin>(plugins.Concat(new[] { "TalsaTor.Gpx.ImportGpxFile", "TalsaTor.Gpx.ExportGpxFile", "TalsaTor.GpsBabel.ImportOziExplorer" }).ToArray());
            var layer = Assert.Single(import.Import(m_controller, Path.Combine(folder, "trip.wpt"), false));
            // Held by the controller but not added to the map, so the features stay in WGS 84.
            ((IControllable)layer).SetController(m_controller);
            NewMap("Babel");
            return layer;
        }

        [Fact]
        public void GpsBabelImportsOziFileAndExportsGdbFile()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var layer = ImportOzi(folder);
                Assert.Equal("trip", layer.Name);
                Assert.Equal(new[] { "Home" }, ((FeaturesLayer)layer).Data.Collection.Select(x => x.Name));

                var export = Load<IExportPlugin>("TalsaTor.GpsBabel.ExportGdbFile");
                var gdb = Path.Combine(folder, "out.gdb");
                Assert.True(export.Export(m_controller, gdb, new List<ILayer> { layer }), string.Join("\n", m_ui.Errors));
                var back = Babel($"-i gdb -f \"{gdb}\" -o gpx -F -");
                Assert.Contains("<name>Home</name>", back);
                Assert.Contains("lat=\"48.1", back);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GarminExportWritesGpxToGarminFolder()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var current = Directory.CreateDirectory(Path.Combine(folder, "Garmin", "GPX", "Current")).FullName;
            try
            {
                var layer = ImportOzi(folder);
                m_controller.Execute(new AddLayer(layer, m_controller.Maps.Active, false, false, false));
                var export = Load<IExportPlugin>("TalsaTor.GPS.Plugins.GarminExport");
                // Plays the user: picks the GARMIN volume in the device dialog, then keeps every item.
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(x => x.Visible && x.Tag == null);
                        if (!(form is GPSDialog || form is TalsaTor.Controls.SelectMapItemsForm)) return;
                        form.Tag = "done";
                        if (form is GPSDialog)
                        {
                            var devices = form.Controls.OfType<System.Windows.Forms.ComboBox>().Single();
                            devices.SelectedIndex = devices.Items.Add(Activator.CreateInstance(typeof(GPSDialog).Assembly.GetType("TalsaTor.GPS.PathDeviceInfo"), folder, "GARMIN"));
                        }
                        ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    Assert.True(export.Export(m_controller, null, new List<ILayer> { layer }), string.Join("\n", m_ui.Errors));
                }
                Assert.Contains("<name>Home</name>", File.ReadAllText(Path.Combine(current, "Exported from TalsaTor.gpx")));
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

        /// <summary>Stands for the main window's progress window, which the device transfer reports to.</summary>
        public class ProgressWindow
        {
            [PrideLix.EventBroker.EventSubscription("event:Progress/Start", PrideLix.EventBroker.HandlerStrategy.Publisher)]
            public void Start(object sender, ProgressParametersEventArgs e) => e.Form = new TalsaTor.CommonUI.ProgressFormAppRun();
        }

        [Fact]
        public void GarminExportSendsWaypointsToUnitByDeviceLibrary()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var layer = ImportOzi(folder);
                m_controller.Execute(new AddLayer(layer, m_controller.Maps.Active, false, false, false));
                var export = Load<IExportPlugin>("TalsaTor.GPS.Plugins.GarminExport");
                m_controller.Register(new ProgressWindow());
                var before = GarXface4.Module1.UnitMemory.Count;
                // Plays the user: takes the unit the device dialog found, then keeps every item.
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(x => x.Visible && x.Tag == null);
                        if (!(form is GPSDialog && ((GPSDialog)form).DeviceInfo != null || form is TalsaTor.Controls.SelectMapItemsForm)) return;
                        form.Tag = "done";
                        ((System.Windows.Forms.Button)form.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    Assert.True(export.Export(m_controller, null, new List<ILayer> { layer }), string.Join("\n", m_ui.Errors));
                }
                // GarXface has no download call, so the unit's memory is read back from the library.
                var waypoint = Assert.IsType<GarXface.Waypoint>(Assert.Single(GarXface4.Module1.UnitMemory.Skip(before)));
                Assert.Equal("Home", waypoint.Identifier);
                Assert.Equal(new[] { 48.1, 11.5 }, new[] { waypoint.Latitude, waypoint.Longitude }.Select(x => Math.Round(x * 180.0 / 2147483648, 6)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
