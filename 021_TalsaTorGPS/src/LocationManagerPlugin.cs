/*
 * Feeds the shared LocationManager from two sources: an NMEA receiver driven through the static
 * NMEAManager.Interpreter and the Windows GeoCoordinateWatcher. Starting runs DoStart on a
 * background task, which picks a port by scanning when none is configured, subscribes to the
 * interpreter and starts it, while the watcher is created and started at once on the calling
 * thread. Exiting stops the interpreter, removes its handlers, stops the watcher and raises
 * Stopped. The GPSProfile in Configuration, persisted as XML through Any, supplies port, baud,
 * movement threshold and the source name stamped on every location.
 */
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using PrideLix.NMEA;
using PrideLix.Serial;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.GPS.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.GPS
{
    class LocationManagerPlugin : PluginBase, IStartupAction, IGPSPlugin
    {
        public LocationManagerPlugin() : base("{C0FE7752-E8F0-47B3-BF35-EBD3312D3EF2}", "Location Manager", "Tracks location via attached sensors")
        {
            Priority = 200;
            HasConfiguration = true;
        }

        /// <summary>
        /// PositionUpdate is raised only for NMEA fixes; watcher fixes go straight to
        /// LocationManager without it. Started is raised from the background task, so its handlers
        /// run off the calling thread.
        /// </summary>
        public event EventHandler<PositionItemEventArgs> PositionUpdate;
        public event EventHandler Error;
        public event EventHandler Started;
        public event EventHandler Stopped;

        /// <summary>
        /// Reading creates a default GPSProfile when none is set, so Configuration is populated
        /// from then on; writing replaces the whole profile from the XML element.
        /// </summary>
        public override XmlElement Any
        {
            get
            {

                if (Configuration == null)
                    Configuration = new GPSProfile();

                return Configuration.ToElement();
            }
            set
            {
                Trace.TraceInformation("LocationManagerPlugin.Any");
                Configuration = Serializable<GPSProfile>.FromElement(value);
                OnPropertyChanged("Any");
            }
        }

        [System.ComponentModel.Category("Data"), System.ComponentModel.Description("Tracking Layer configuration")]
        public GPSProfile Configuration { get; set; }

        /// <summary>
        /// Reflects only the interpreter, not the watcher, so it stays false when DoStart found no
        /// port even though watcher fixes may be arriving.
        /// </summary>
        public bool IsStarted => NMEAManager.Interpreter.IsStarted;

        /// <summary>
        /// Holds the latest port scan result from DoStart.
        /// </summary>
        [NonSerialized]
        List<PortType> m_ports = new List<PortType>();

        public override bool Configure(IWin32Window parent)
        {  
            return Controller.UIManager.ShowDialog(new GPSLayerConfigForm(this)) == DialogResult.OK;           
        }

        GeoCoordinateWatcher m_watcher;
        /// <summary>
        /// Configuration must already be set, through Any or the property: the watcher's
        /// MovementThreshold reads it, and a null profile throws here, which the catch only traces
        /// after the start task has already been launched.
        /// </summary>
        public void Starting()
        {
            try
            {
                if (IsStarted)
                {
                    Trace.TraceWarning("LocationManagerPlugin.Starting: already started");
                    return;
                }

                Trace.TraceInformation("LocationManagerPlugin.Starting");

                // The task is not awaited; DoStart catches its own exceptions and repeats the
                // IsStarted check on its thread, so watcher setup proceeds whatever the NMEA start
                // does.
                var startTask = new Task(() => DoStart());
                startTask.Start();

                m_watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High)
                {
                    MovementThreshold = Configuration.DistanceThreshold
                };
                m_watcher.PositionChanged += Watcher_PositionChanged;
                m_watcher.Start();
            }
            catch (Exception ex)
            {
                Trace.TraceError("LocationManagerPlugin.Starting: Error = \r\n{0}", ex);
            }
        }

        /// <summary>
        /// Stops the interpreter before detaching handlers and releasing the watcher; Stopped is
        /// raised last, after both sources are shut down.
        /// </summary>
        public void Exiting()
        {
            try
            {
                if (!IsStarted)
                {
                    Trace.TraceWarning("LocationManagerPlugin.Starting: not started");
                    return;
                }
                Trace.TraceInformation("LocationManagerPlugin.Exiting");
                NMEAManager.Interpreter.Stop();

                // The interpreter is a shared static instance, so its handlers must be removed
                // here; otherwise a later start adds a second subscription and every fix is
                // handled twice.
                NMEAManager.Interpreter.PositionUpdate -= HandlePositionUpdate;
                NMEAManager.Interpreter.ErrorReceived -= HandleErrorReceived;

                // The watcher is nulled so a later Starting creates a fresh one.
                if (m_watcher != null)
                {
                    m_watcher.PositionChanged -= Watcher_PositionChanged;
                    m_watcher.Stop();
                    m_watcher = null;
                }

                Stopped?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Trace.TraceError("LocationManagerPlugin.Exiting: Error = \r\n{0}", ex);
            }
        }

        /// <summary>
        /// Drops null or empty items and positions that are zero or invalid, then builds a
        /// coordinate with a missing altitude as 0. Missing errors, bearing and speed become 0,
        /// horizontal error fills both X and Y, and a missing time becomes local DateTime.Now.
        /// Example: lat 51.5, lon -0.1, no altitude, HError 3, VError null gives position (51.5,
        /// -0.1, 0) and accuracy (3, 3, 0).
        /// </summary>
        private void HandlePositionUpdate(object sender, PositionItem item)
        {
            try {
                Trace.TraceInformation("LocationManagerPlugin.HandlePositionUpdate");
                if (item == null || !item.Position.HasValue)
                {
                    Trace.TraceWarning("LocationManagerPlugin.HandlePositionUpdate: position is null or has no value");
                    return;
                }

                if (item.Position.Value.IsZero() || !item.Position.Value.IsValid())
                {
                    Trace.TraceWarning("LocationManagerPlugin.HandlePositionUpdate: position is not valid or is zero");
                    return;
                }

                try
                {
                    var position = new GeographicCoordinate(item.Position.Value.lat, item.Position.Value.lon, item.Altitude ?? 0);

                    // Subscribers run before the LocationManager update in the same try, so an
                    // exception from one of them skips the update for this fix and is traced as a
                    // Location Manager error.
                    PositionUpdate?.Invoke(this, new PositionItemEventArgs(item));

                    LocationManager.Instance.Set(new LocationType
                    {
                        Position = position,
                        Accuracy = new PointDType
                        {
                            X = item.HError ?? 0,
                            Y = item.HError ?? 0,
                            Z = item.VError ?? 0
                        },
                        Bearing = item.Bearing ?? 0,
                        Speed = item.Speed ?? 0,
                        Source = Configuration.Name,
                        Timestamp = item.DateTime ?? DateTime.Now
                    });
                }
                catch (Exception ex)
                {
                    Trace.TraceError("GPSLayer.UpdateLocationManager: Error updating Location Manager\r\n{0}", ex);
                }

            } catch (Exception ex) {
                Trace.TraceError("GPSLayer.HandlePositionUpdate: Error recieving position update:\r\n{0}", ex);
            }
        }

        private void HandleErrorReceived(object sender, ErrorReceivedEventArgs e)
        {
            // Only traces the error; a missing exception is written as <null>.
            Trace.TraceError("GPSLayer.HandleErrorReceived: {0} - {1}\r\n{2}", e.EventType, e.Error, e.Exception == null ? "<null>" : e.Exception.ToString());            
        }


        /// <summary>
        /// Ignores missing or unknown locations, which GeoCoordinate reports through IsUnknown.
        /// Course, Speed and Altitude are NaN in GeoCoordinate when the sensor lacks them and are
        /// passed on unchanged, the casts to float keeping NaN. The timestamp is taken as UTC,
        /// whereas the NMEA path falls back to local time.
        /// </summary>
        private void Watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            Trace.TraceInformation("LocationManagerPlugin.watcher_PositionChanged");
            if (e == null || e.Position == null || e.Position.Location == null)
            {
                Trace.TraceWarning("LocationManagerPlugin.watcher_PositionChanged: position is null or has no value");
                return;
            }

            if (e.Position.Location.IsUnknown)
            {
                Trace.TraceWarning("LocationManagerPlugin.watcher_PositionChanged: position is unknown");
                return;
            }
            try
            {
                var position = new GeographicCoordinate(e.Position.Location.Latitude, e.Position.Location.Longitude, e.Position.Location.Altitude);

                LocationManager.Instance.Set(new LocationType
                {
                    Position = position,
                    Accuracy = new PointDType
                    {
                        X = e.Position.Location.HorizontalAccuracy,
                        Y = e.Position.Location.HorizontalAccuracy,
                        Z = e.Position.Location.VerticalAccuracy
                    },
                    Bearing = (float)e.Position.Location.Course,
                    Speed = (float)e.Position.Location.Speed,
                    Source = Configuration.Name,
                    Timestamp = e.Position.Timestamp.UtcDateTime
                });
            }
            catch (Exception ex)
            {
                Trace.TraceError("LocationManagerPlugin.UpdateLocationManager: Error updating Location Manager\r\n{0}", ex);
            }
        }

        /// <summary>
        /// With no configured port, scans and takes the first port found, writing its name and baud
        /// into Configuration so the next Any read saves them and later starts skip the scan. If
        /// the scan finds nothing it returns before subscribing, leaving IsStarted false and
        /// raising no Started.
        /// </summary>
        private void DoStart()
        {
            try {
                Trace.TraceInformation("LocationManagerPlugin.DoStart");
                if (IsStarted)
                {
                    Trace.TraceWarning("LocationManagerPlugin.DoStart: already started");
                    return;
                }

                if (string.IsNullOrEmpty(Configuration.Port))
                {
                    Trace.TraceInformation("LocationManagerPlugin.DoStart: scanning ports");
                    m_ports = GPSPortScanner.ScanPorts(null, false, true);
                    if (m_ports == null || m_ports.Count == 0)
                    {
                        Trace.TraceWarning("LocationManagerPlugin.DoStart: no ports found");
                        return;
                    }

                    var port = m_ports.FirstOrDefault();
                    if (port == null)
                    {
                        Trace.TraceWarning("LocationManagerPlugin.DoStart: could not retrieve port");
                        return;
                    }

                    Configuration.Port = port.Name;
                    Configuration.Baud = port.Baud;
                }
                NMEAManager.Interpreter.PositionUpdate += HandlePositionUpdate;
                NMEAManager.Interpreter.ErrorReceived += HandleErrorReceived;

                NMEAManager.Interpreter.Start(Configuration.Port, Configuration.Baud);
                

                Started?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Trace.TraceError("LocationManagerPlugin.DoStart: Error = \r\n{0}", ex);
            }
        }

        public override bool SetController(IController controller) => base.SetController(controller);

    }
}
