/*
 * Connects a GPS receiver to a map as a layer that can be saved with the map. Start subscribes to
 * the shared NMEA interpreter and opens the configured serial port, and Stop undoes both. Each
 * valid fix goes to HandlePositionUpdate, which stores the current coordinate, publishes it to the
 * location manager and, when recording, moves a current-position marker and appends a copy to the
 * active track. The Any property saves and restores the layer as one profile element with the
 * feature data nested inside it. Toolbar and property controls are built on demand and forgotten
 * when they close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PrideLix.NMEA;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features;
using TalsaTor.GPS.Controls;
using TalsaTor.GPS.Forms;
using TalsaTor.GPS.Properties;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using LayerGroups = TalsaTor.Core.LayerGroups;

namespace TalsaTor.GPS.Plugins
{
    /// <summary>
    /// Defines a spatial layer
    /// </summary>
    internal class GPSLayer : FeaturesLayer, ILayerUI, IGPSPlugin
    {
        #region Private Fields

        /// <summary>
        /// Set by Start: null for WGS 1984 or an empty source system, otherwise a projection
        /// object. HandlePositionUpdate reads it only under a debugger, and Terminate disposes it.
        /// </summary>
        [NonSerialized] private IProjection m_projection;

        /// <summary>
        /// Configuration for the tracking layer
        /// </summary>
        [Category("Data")]
        [Description("Tracking Layer configuration")]
        public GPSProfile Configuration { get; set; } = new GPSProfile();

        /// <summary>
        /// holds the current GPS fix coordinate
        /// </summary>
        [NonSerialized] private Coordinate m_currentCoordinate;

        /// <summary>
        /// Standard button control for this plug-in object
        /// </summary>
        [NonSerialized] GPSLayerRibbonControl m_control;

        /// <summary>
        /// Created lazily by Properties and recreated when it is null or disposed.
        /// </summary>
        [NonSerialized]
        GPSLayerPropertiesControl m_properties;
        #endregion Private Fields

        public bool ScanFailed { get; set; } = false;

        #region Implement IGPSPlugin Interface 

        /// <summary>
        /// Holds the result of the most recent port scan in Initialize; Initialize takes the first
        /// entry when the configured port fails.
        /// </summary>
        [NonSerialized]
        private List<PortType> m_ports = new List<PortType>();

        #endregion Implement IGPSPlugin Interface

        #region Constructors

        /// <summary>
        /// New layers get a fresh GUID key, sit in the tracking group at index 45, and are
        /// persisted with the map.
        /// </summary>
        public GPSLayer() : base(Guid.NewGuid().ToString(), "GPS Layer")
        {
            Index = 45;
            Group = LayerGroups.TRACKING;
            Type = "TalsaTor.GPS";
            Data.Source = GetType().ToString();
            Icon = Resources.layer_gps;
            Persist = true;
        }

        /// <summary>
        /// Replaces the default profile with the given one, then sets the data source and icon
        /// again.
        /// </summary>
        public GPSLayer(GPSProfile profile) : this()
        {
            Configuration = profile;
            Data.Source = GetType().ToString();
            Icon = Resources.layer_gps;
        }
        #endregion Constructors

        #region Public Members

        /// <summary>
        /// Occurs when [position update required].
        /// </summary>
        public event EventHandler<PositionItemEventArgs> PositionUpdate;

        /// <summary>
        /// Raised through RaiseError after a failed Start or Stop; the wrapped exception is read
        /// from LastError.
        /// </summary>
        public event EventHandler Error;
        /// <summary>
        /// Raised only after the interpreter's Start returns without throwing.
        /// </summary>
        public event EventHandler Started;
        /// <summary>
        /// Raised only when Stop actually stopped a running interpreter.
        /// </summary>
        public event EventHandler Stopped;
        /// <summary>
        /// Raised after Record or Centre toggles a flag in the profile.
        /// </summary>
        public event EventHandler ConfigChanged;

        public virtual Exception LastError { get; protected set; }

        protected void RaisePositionUpdate(PositionItemEventArgs e)
        {
            PositionUpdate?.Invoke(this, e);
        }

        protected void RaiseError(System.Exception ex)
        {
            // LastError is set before the event fires, so handlers can read it.
            LastError = ex;
            Error?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        public override XmlElement Any
        {
            // Reading nests the current feature data inside the profile before serialising it, so
            // one element carries both.
            get => ToXmlElement();
            set
            {
                // Restores the profile first, then the feature data from the profile's nested
                // element, when that element exists.
                Configuration = Serializable<GPSProfile>.FromElement(value);
                if (Configuration.Any != null)
                    Data = Serializable<FeaturesData>.FromElement(Configuration.Any);
                // A profile saved without a port inherits the plugin-wide port and baud.
                // HandlePositionUpdate fills those plugin-wide values from the first layer that
                // receives a fix.
                if (StringHelper.IsNullOrEmpty(Configuration.Port))
                {
                    Configuration.Port = LayerPlugin.Configuration.Port;
                    Configuration.Baud = LayerPlugin.Configuration.Baud;
                }
                OnPropertyChanged("Any");
            }
        }

        private XmlElement ToXmlElement()
        {
            // Creates a default profile if none exists, so Data always has somewhere to be nested.
            if (Configuration == null) Configuration = new GPSProfile();
            Configuration.Any = Data.ToElement();
            return Configuration.ToElement();
        }

        #region Extension Methods
        public override void Initialize()
        {
            try
            {
                // The flag is set before the base initialisation and before any early return, so a
                // failed or partial start still counts as initialised.
                IsInitialized = true;
                base.Initialize();

                if (Controller == null)
                {
                    Trace.TraceError("GPSLayer.Initialize: controller is null");
                    return;
                }

                // Registers the tracking style category that the tracking features' style
                // references use, even when the GPS does not auto-start.
                Controller.Execute(new AddStyle(Resources.TrackingCategory, null, null, false));

                if (!Configuration.AutoStart)
                {
                    Trace.TraceInformation("GPSLayer.Initialize: no auto start");
                    return;
                }

                //
                // Check if we are supposed to use a particular port, if we have the 
                // port then it will be open and the NMEA Manager will have started 
                // so the we can return
                //
                if (!StringHelper.IsNullOrEmpty(Configuration.Port))
                {
                    // Uses the configured port first. Only when the interpreter reports started
                    // afterwards does Initialize skip the port scan.
                    Trace.TraceInformation("GPSLayer.Initialize: Port {0} ({1})", Configuration.Port, Configuration.Baud);
                    Start();

                    // if we are open we are done
                    if (NMEAManager.Interpreter.IsStarted)
                    {
                        Trace.TraceInformation("GPSLayer.Initialize: NMEAManager already started");
                        return;
                    }
                }

                //
                // We don't have the required port but there may be others available
                //
                Trace.TraceWarning("GPSLayer.Initialize: Port {0} ({1}) failed to open, scanning for ports", Configuration.Port, Configuration.Baud);

                // scan for ports
                m_ports = GPSPortScanner.ScanPorts(null, true, true);
                // With no ports, the user is told unless the profile is silent, and the dialog's
                // choice sets the plugin's Disable flag. The port is cleared so the next start
                // does not retry a port that is gone.
                if (m_ports == null || m_ports.Count == 0)
                {
                    //popup the window telling the user that no ports are found
                    if (!Configuration.Silent)
                    {
                        var form = new NoGpsFoundForm();
                        Controller.UIManager.ShowDialog(form);
                        LayerPlugin.Disable = form.Disable;
                    }

                    Trace.TraceInformation("GPSLayer.Initialize: no ports detected");
                    Configuration.Port = string.Empty;
                    return;
                }

                //try to use the first one if it didn't return us the port
                PortType port = m_ports.FirstOrDefault();
                // The first scanned port and its baud are written into the profile before Start,
                // so a successful open is saved with the layer.
                Trace.TraceInformation("GPSLayer.Initialize: Port \"{0}\" detected, attempting to open", port);
                Configuration.Port = port.Name;
                Configuration.Baud = port.Baud;
                Start();
            }
            catch (Exception ex)
            {
                // Initialisation errors are shown to the user instead of being thrown to the
                // caller.
                Controller.UIManager.DisplayError(ex, "Error initializing GPS Layer");
            }
        }

        public override void Terminate()
        {
            // The projection is disposed before Stop, which does not use it.
            m_projection?.Dispose();
            Stop();
            base.Terminate();
        }

        /// <summary>
        /// Handles the position update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="item">The item.</param>
        private void HandlePositionUpdate(object sender, PositionItem item)
        {
            try
            {
                // Fixes without a position are ignored, as are zero or invalid positions, so (0,
                // 0) never becomes the current coordinate or a track point.
                if (item == null || !item.Position.HasValue) return;

                // ignore if no value is available or position is zero
                if (item.Position.Value.IsZero() || !item.Position.Value.IsValid()) return;

                // Latitude comes before longitude here; missing altitude becomes 0.
                m_currentCoordinate = new GeographicCoordinate(item.Position.Value.lat, item.Position.Value.lon, item.Altitude ?? 0f);

                // The first layer that receives a fix fills the plugin-wide port and baud, which
                // the Any setter later uses as the default for profiles without a port.
                if (StringHelper.IsNullOrEmpty(LayerPlugin.Configuration.Port))
                {
                    LayerPlugin.Configuration.Port = Configuration.Port;
                    LayerPlugin.Configuration.Baud = Configuration.Baud;
                }

                // Under a debugger, the location update and track recording run inside a lock on
                // this layer, and the projection result is computed there as well. Otherwise the
                // same two calls run without the lock.
                if (Debugger.IsAttached)
                {
                    lock (this)
                    {
                        if (m_projection != null)
                        {
                            Coordinate point =
                                (Coordinate)(m_projection
                                    .Project(item.Position.Value.lon, item.Position.Value.lat, item.Altitude ?? 0d));
                        }

                        // This must follow the assignment of m_currentCoordinate, because
                        // UpdateLocationManager publishes that field rather than the fix itself.
                        UpdateLocationManager(item);

                        // record point
                        TrackFeature(item);
                    }
                }

                else
                {
                    UpdateLocationManager(item);
                    // record point
                    TrackFeature(item);
                }

                // redraw the controller
                var form = Controller.UIManager.FindWindow(Map);
                // Redraws the map window that shows this layer's map, if one is open.
                form?.RefreshGraphics();

                // recentre on the current position
                if (Configuration.Centre && item.Position.HasValue && Map != null && form != null) form.Navigator.NavigateTo(m_currentCoordinate, -1d);
                
                // Subscribers are told only after storing, recording and redrawing are done. Any
                // exception in this handler is logged and swallowed, so one bad fix does not stop
                // the stream.
                RaisePositionUpdate(new PositionItemEventArgs(item));
            }
            catch (Exception ex)
            {
                Trace.TraceError("GPSLayer.HandlePositionUpdate: Error recieving position update:\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Serial errors are only logged; they do not stop the interpreter or raise Error.
        /// </summary>
        private void HandleErrorReceived(object sender, PrideLix.Serial.ErrorReceivedEventArgs e) => Trace.TraceError("GPSLayer.HandleErrorReceived: {0} - {1}\r\n{2}", e.EventType, e.Error, e.Exception == null ? "<null>" : e.Exception.ToString());

        #endregion

        #region Public methods

        /// <summary>
        /// Reflects the shared interpreter, so it is true if anything has started it, not only this
        /// layer.
        /// </summary>
        public bool IsStarted => NMEAManager.Interpreter.IsStarted;

        /// <summary>
        /// Starts this instance.
        /// </summary>
        internal void Start()
        {
            Trace.TraceInformation("GPSLayer.Start");
            if (Configuration == null)
            {
                Trace.TraceError("GPSLayer.Start: Configuration is null");
                // Thrown before the try block, so it reaches the caller instead of being turned
                // into an Error event.
                throw new ArgumentException("Configuration is null");
            }

            // Plain WGS 1984, or no source system (NMEA positions are WGS 1984), needs no
            // projection. Any other source system gets a projection object, which Terminate disposes.
            if (Configuration.SourceCS.IsNullOrEmpty() || Configuration.SourceCS == "EPSG:4326") //WGS 1984
                m_projection = null;
            else
            {
                var wkt =
                    "GEOCCS[\"ITRF2008\",DATUM[\"International_Terrestrial_Reference_Frame_2008\",SPHEROID[\"GRS 1980\",6378137,298.257222101,AUTHORITY[\"EPSG\",\"7019\"]],AUTHORITY[\"EPSG\",\"1061\"]],PRIMEM[\"Greenwich\",0,AUTHORITY[\"EPSG\",\"8901\"]],UNIT[\"metre\",1,AUTHORITY[\"EPSG\",\"9001\"]],AXIS[\"Geocentric X\",OTHER],AXIS[\"Geocentric Y\",OTHER],AXIS[\"Geocentric Z\",NORTH],AUTHORITY[\"EPSG\",\"5332\"]]";
                m_projection = ProjectionFactory.CreateFromWkt(wkt);
                var wkt2 =
                    @"GEOCCS[""ITRF2008"",DATUM[""D_International_Terrestrial_Reference_Frame_2008"",SPHEROID[""GRS_1980"",6378137,298.257222101]],PRIMEM[""Greenwich"",0],UNIT[""Meter"",1]]";
                // The factory call with the named provider replaces the result of the previous
                // call, so this object is the one stored and later disposed.
                m_projection = ProjectionFactory.CreateFromWkt("GDALProjection", wkt2);
            }

            // The projection is chosen even when already started, so a changed source system takes
            // effect on the next call.
            if (IsStarted)
            {
                Trace.TraceWarning("GPSLayer.Start: Already started {0} ({1})", Configuration.Port, Configuration.Baud);
                return;
            }
            try
            {
                Trace.TraceInformation("GPSLayer.Start: Port {0} ({1})", Configuration.Port, Configuration.Baud);

                // The handlers are attached before Start, so no early fixes are missed. If Start
                // throws, the catch below detaches them again, as Stop will not remove them while
                // IsStarted remains false.
                NMEAManager.Interpreter.PositionUpdate += HandlePositionUpdate;
                NMEAManager.Interpreter.ErrorReceived += HandleErrorReceived;

                // Clearing TrackID makes the next accepted fix in TrackFeature open a new track
                // instead of extending the last one.
                Configuration.TrackID = Guid.Empty;
                NMEAManager.Interpreter.Start(Configuration.Port, Configuration.Baud);
                Started?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                NMEAManager.Interpreter.PositionUpdate -= HandlePositionUpdate;
                NMEAManager.Interpreter.ErrorReceived -= HandleErrorReceived;
                RaiseError(new Exception("Error starting interpreter", ex));
                Trace.TraceError("GPSLayer.Start: Error starting Port {0} ({1}):\r\n{2}", Configuration.Port, Configuration.Baud, ex);
            }
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        internal void Stop()
        {
            try
            {
                Trace.TraceInformation("GPSLayer.Stop");
                if (IsStarted)
                {
                    Trace.TraceInformation("GPSLayer.Stop: stopping");

                    // Handlers are removed before the interpreter stops, so no late fix reaches a
                    // layer whose coordinate has just been cleared.
                    NMEAManager.Interpreter.PositionUpdate -= HandlePositionUpdate;
                    NMEAManager.Interpreter.ErrorReceived -= HandleErrorReceived;

                    NMEAManager.Interpreter.Stop();
                    m_currentCoordinate = null;
                    Stopped?.Invoke(this, EventArgs.Empty);
                }
                Trace.TraceInformation("GPSLayer.Stop: done");
            }
            catch (Exception ex)
            {
                RaiseError(new Exception("Error stopping interpreter", ex));
                Trace.TraceError("GPSLayer.Stop: Error stopping NMEA interpreter:\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Records this instance.
        /// </summary>
        internal void Record()
        {
            Trace.TraceInformation("GPSLayer.Record");
            // Toggling recording also clears TrackID, so every new recording session starts a new
            // track.
            Configuration.Record = !Configuration.Record;
            Configuration.TrackID = Guid.Empty;
            ConfigChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Centres this instance.
        /// </summary>
        internal void Centre()
        {
            Trace.TraceInformation("GPSLayer.Centre");
            Configuration.Centre = !Configuration.Centre;
            ConfigChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Bookmarks this instance.
        /// </summary>
        internal void Mark()
        {
            try
            {
                Trace.TraceInformation("GPSLayer.Mark");
                if (m_currentCoordinate == null)
                {
                    Trace.TraceError("GPSLayer.Mark: No current GPS Fix");
                    return;
                }

                // The number is the current count of point features plus one, so with two existing
                // points the new one is named "Waypoint 3".
                int count = this.Data.Collection.OfType<PointFeature>().Count() + 1;

                PointFeature feature = new PointFeature { Name = $"Waypoint {count}", Text = "{Name}\r\nat {DateTime}" }.SetCoordinate(m_currentCoordinate);
                // The fix is geographic, so the new point is projected into the map's system
                // before it is added.
                feature.Project(Map.Projection);
                Add(feature);
                feature.Select();

                // Opens the property editor on the new waypoint so the user can rename or describe
                // it at once.
                Controller.Execute(new EditFeatureProperties(feature, "TalsaTor.Features.Aspects.EditAspectPlugin"));
            }
            catch (Exception ex)
            {
                Controller.UIManager.DisplayError(ex, "Error creating waypoint");
            }
        }

        /// <summary>
        /// Configures this instance.
        /// </summary>
        internal void Configure()
        {
            Controller.UIManager.ShowDialog(new GPSLayerConfigForm(this));
            // The ribbon control is refreshed after the modal dialog closes, so changes made there
            // show straight away.
            m_control?.UpdateUI();
        }

        /// <summary>
        /// Records one fix into the tracking group whose "Key" field matches the profile ID. On the
        /// first fix it creates the group with a current-position marker. Each later fix that
        /// passes SanityCheck moves the marker and appends a copy of it to the active track.
        /// </summary>
        private void TrackFeature(PositionItem item)
        {
            if (!Configuration.Record) return;
            FeatureGroup active = Data.Collection.OfType<FeatureGroup>().FirstOrDefault(x => x.Fields.Get<Guid>("Key") == Configuration.ID);

            if (active == null)
            {
                active = CreateFeature(item);
                active.Add(CreatePoint(item));
                active.Project(Map.Projection);
                Add(active);
                return;
            }

            // The first waypoint directly in the group is the current-position marker created by
            // CreatePoint.
            WaypointFeature current = active.Collection.OfType<WaypointFeature>().FirstOrDefault();

            // possibly create a new point
            if (current == null)
            {
                active.Add(CreatePoint(item));
                return;
            }

            // now we check if its a valid point
            Coordinate newLocation = new Geographic.Coordinate(item.Position.Value.lon, item.Position.Value.lat, item.Altitude ?? 0f, "");

            // A cleared TrackID, after Start or Record, gives no track here, so an accepted fix
            // opens a new one.
            RouteFeature track = Configuration.TrackID == Guid.Empty ? null : active.Collection.OfType<RouteFeature>().FirstOrDefault(x => x.ID == Configuration.TrackID);

            if (!SanityCheck(newLocation, current, track)) return;

            // The new track is numbered from the existing route count: with two routes it is named
            // "Track 3". Its ID is saved so later fixes find it.
            if (track == null) // we've persisted a feature which wasn't there so recreate it
            {
                int count = active.Collection.OfType<RouteFeature>().Count() + 1;
                track = new RouteFeature
                {
                    Name = $"Track {count}",
                    Text = ""
                };
                Configuration.TrackID = track.ID;
                active.Add(track);
            }
            // The marker is moved to the new fix and timestamped first, so its Created time
            // becomes the reference for the next SanityCheck.
            current.Coordinate = newLocation;
            current.Created = item.DateTime.HasValue ? item.DateTime.Value.ToLocalTime() : DateTime.Now;
            current.CreatedSpecified = true;
            current.Project(Map.Projection);

            // The track point is built from the updated marker but has no style, name or label
            // text other than its time.
            WaypointFeature point = new WaypointFeature(current) { Style = null, Name = string.Empty, Text = "{DateTime}" };

            // add the track as a register to create a new track
            point.Project(Map.Projection);
            track.Add(point);
            track.Project(Map.Projection);
            // Speed may be null here, unlike in CreatePoint, which adds the field only when a
            // value exists.
            FeatureHelper.AddField(active, "Speed", item.Speed);
        }

        /// <summary>
        /// Checks the measurement before creating a new point
        /// </summary>
        /// <param name="newLocation"></param>
        /// <param name="point"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        private bool SanityCheck(Coordinate newLocation, WaypointFeature point, RouteFeature line)
        {
            // Both points are projected into map units, so the thresholds compare map distances
            // rather than degrees.
            Coordinate location = (Coordinate)Map.Projection.Project(newLocation);
            Coordinate target = (Coordinate)Map.Projection.Project(point.Location);

            // does it pass distance threshold
            double distance = location.Distance(target);
            // A threshold of 0 or less turns a check off. With a threshold of 5 and a move of 3
            // units, the fix is dropped.
            if (Configuration.DistanceThreshold > 0 &&
                distance < Configuration.DistanceThreshold) return false;

            // check if the previous 30 readings are all in the same place
            if (line != null && SamePosition(line, newLocation, 30)) return false;

            // how long ago did we create this?
            TimeSpan span = DateTime.Now - point.Created;

            // does it pass speed threshold
            if (Configuration.SpeedThreshold > 0)
            {
                // Map distance divided by 1000, then by the hours since the marker was last
                // updated; with metre units this gives km/h. Moving 500 m in 36 seconds gives 0.5
                // / 0.01 = 50, which is rejected if the limit is 40.
                double speed = (distance / 1000d) / span.TotalHours;
                if (speed > Configuration.SpeedThreshold) return false;
            }
            // does it pass time threshold (for when we are stationary)
            if (Configuration.TimeThreshold > 0 &&
                span.TotalSeconds < Configuration.TimeThreshold)
                return false;

            // A fix that passes every enabled check is recorded.
            return true;
        }

        /// <summary>
        /// Updates the location manager.
        /// </summary>
        /// <param name="item">The item.</param>
        private void UpdateLocationManager(PositionItem item)
        {
            try
            {
                // Publishes m_currentCoordinate, so HandlePositionUpdate must set that field
                // first. Horizontal error fills both X and Y accuracy, and any missing value
                // becomes 0 or the current time.
                if (!item.Position.HasValue) return;
                LocationManager.Instance.Set(new LocationType
                {
                    Position = m_currentCoordinate,
                    Accuracy = new PointDType { X = item.HError ?? 0f, Y = item.HError ?? 0f, Z = item.VError ?? 0f },
                    Bearing = item.Bearing ?? 0f,
                    Speed = item.Speed ?? 0f,
                    Source = Configuration.Name,
                    Timestamp = item.DateTime ?? DateTime.Now
                });
            }
            catch (Exception ex)
            {
                Trace.TraceError("GPSLayer.UpdateLocationManager: Error updating Location Manager\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Creates the feature.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private FeatureGroup CreateFeature(PositionItem item)
        {
            // The group gets the profile name and a "Key" field holding the profile ID, which
            // TrackFeature uses to find this group again on later fixes.
            FeatureGroup tracking = new FeatureGroup
            {
                Name = Configuration.Name,
                Type = "TrackingFeature",
                Text = "",
                Style = new StyleRef("TrackingStyle", "Features.TrackingFeature.CurrentPosition")
            };
            FeatureHelper.AddField(tracking, "Key", Configuration.ID);
            FeatureHelper.AddField(tracking, "Speed", item.Speed);
            return tracking;
        }

        /// <summary>
        /// Checks if the last x minutes are all the same point
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="point"></param>
        /// <param name="minutes"></param>
        /// <returns></returns>
        private bool SamePosition(FeatureGroup feature, Coordinate point, int minutes)
        {
            // Counts only waypoints directly in the group that were created in the last `minutes`
            // minutes, here 30. The fix is treated as unmoved if any of them sits exactly at the
            // new location.
            if (feature == null) return false;

            var points = feature.Collection.OfType<WaypointFeature>().Where(x => (DateTime.Now - x.Created).TotalMinutes < minutes);
            if (points.Count() == 0) return false;

            points = points.Where(x => x.Location == point);
            return points.Count() != 0;
        }

        /// <summary>
        /// Creates the point.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        private WaypointFeature CreatePoint(PositionItem item)
        {
            // A null item gives a null marker. A non-null item must already hold a position,
            // because Value is read without a check.
            if (item == null) return null;

            WaypointFeature point = new WaypointFeature
            {
                Name = "Current Position",
                Style = new StyleRef("Current", "Features.TrackingFeature.Current")
            };
            // A receiver timestamp is converted to local time, so it can be compared with
            // DateTime.Now in SanityCheck and SamePosition.
            point.Created = item.DateTime.HasValue ? item.DateTime.Value.ToLocalTime() : DateTime.Now;
            point.CreatedSpecified = true;
            point.Coordinate = new GeographicCoordinate(item.Position.Value.lat, item.Position.Value.lon, item.Altitude ?? 0f);
            if(item.Speed.HasValue) FeatureHelper.AddField(point, "Speed", item.Speed.Value);
            point.Project(Map.Projection);
            return point;
        }
        #endregion Public methods

        #region UI interfaces

        public override Control GetToolbarControl(IController controller)
        {
            // One ribbon control is kept per layer and returned on every call. Once it closes, the
            // handler clears the field and the next call builds a new one.
            if (m_control == null)
            {
                m_control = new GPSLayerRibbonControl(this);
                m_control.Closed += Control_Closed;
            }
            return m_control;
        }

        private void Control_Closed(object sender, FormClosedEventArgs e)
        {
            // Detaching first means the closed control no longer holds a reference back to this
            // layer.
            if (m_control != null)
                m_control.Closed -= Control_Closed;
            m_control = null;
        }

        public ILayerControl Properties(ILayer layer)
        {
            if (m_properties == null
                || m_properties.IsDisposed)
            {
                m_properties = new GPSLayerPropertiesControl(layer as GPSLayer);
                // Closing the control clears the field, so the next call builds a new one.
                m_properties.Closed += (x, y) => m_properties = null;
            }
            return m_properties;
        }


        #endregion
    }
}
