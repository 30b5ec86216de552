/*
 * Exports selected map features to a Garmin GPS. ExportInternal takes the active features layer
 * and shows the GPS dialog and then an item picker. It passes the checked features and the
 * dialog's DeviceInfo to ExportFeatures. That method either talks to the device through GarXface
 * or writes a GPX file under the device's Garmin\GPX folder. The direct route converts each
 * feature kind into GarXface waypoints, routes or track logs and sends each kind in turn. It
 * reports transfer progress and cancellation through the plugin's Progress object. ExportInternal
 * logs and rethrows errors, while a direct transfer logs failures and returns false.
 */
namespace TalsaTor.GPS.Plugins {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Security;
    using System.Windows.Forms;
    using PrideLix.Utility;
    using TalsaTor.CommonUI;
    using TalsaTor.Controls;
    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Features;
    using TalsaTor.Interfaces;
    using TalsaTor.Common;
    using TalsaTor.Geographic.Interfaces;
    using TalsaTor.Geographic.Projections;
    using Trace = TalsaTor.Common.Trace;

    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    internal class GarminExport : ExportPluginBase {
        #region Constructors
        public GarminExport()
            : base("{C827F4CF-846A-4B94-8958-AFE774DDD1EB}",
            "Garmin Export",
            "Export Data to a Garmin GPS")
        {
            Priority = 700;
            Requires(Edition.GPS);
            PromptForConnection = false;
            LayerID = PluginIDs.FEATURES_LAYER_ID;
            Icon = TalsaTor.GPS.Properties.Resources.Garmin_eTrex;
        }
        #endregion

        #region IExportPlugin Members

        /// <summary>
        /// Export from a design layer to the GPS
        /// </summary>
        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers) {

            //get the first active feature layer
            try {
                // Only the first active layer is looked at. If that layer isn't a FeaturesLayer,
                // the cast yields null and the export stops here, even when a later active layer
                // is one.
                var source = layers.FirstOrDefault(x => x.IsActive) as FeaturesLayer;
                if (source == null) throw new ExportException("No features layer selected");

                GPSDialog dialog = new GPSDialog(Controller);
                // Cancelling either dialog returns false with no exception, so a cancel is not
                // reported as an error.
                if (dialog.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK) return false;

                var selectItems = new SelectMapItemsForm {
                    Features = source.Data.Collection.Cast<IFeature>().ToList()
                    
                };
                if (selectItems.ShowDialog(controller.MainForm as IWin32Window) != DialogResult.OK) return false;
                // Only features the user left checked in the picker go on. If none are checked,
                // ExportFeatures throws "No features selected for export".
                var withChecks = selectItems.Features.Where(x => x.IsSelected).ToList();

                //main action to write features to GPS (connection)
                var InfoStick = dialog.DeviceInfo;
                if (InfoStick == null) throw new ExportException("Could not find Garmin GPS");

                return ExportFeatures(withChecks, InfoStick, source.Map);
            }
            catch (Exception ex) {
                Trace.TraceError("GarminExport.ExportInternal: Error writing to GPS :\r\n{0}", ex);
                throw;
            }
        }

        private bool ExportFeatures(List<IFeature> features, DeviceInfo device, IMap map = null) {
            Trace.TraceInformation("GarminExport.ExportFeatures");
            if (device == null) throw new ExportException("Garmin GPS is null");
            if (features == null || features.Count == 0) throw new ExportException("No features selected for export");

            // if a GPS device is set, access it directly; otherwise go through the file system path
            if (device.GpsDevice != null) {
                // A device with a GpsDevice set goes the direct route even if it is also a
                // PathDeviceInfo. The map's projection is passed on, or null when no map was
                // given.
                return ExportFeaturesDirect(device.GpsDevice, features, map?.Projection);
            }
            else if (device is PathDeviceInfo) {
                return ExportFeaturesPath(device as PathDeviceInfo, features, map);
            }
            else {
                throw new ExportException("Garmin device is neither a path device nor a GPS device");
            }
        }
        /// <summary>
        /// Checks run in order, each logging and throwing ExportException: null info, empty Path, a
        /// missing root folder, then a missing root\Garmin\GPX folder.
        /// </summary>
        private bool ExportFeaturesPath(PathDeviceInfo pathDeviceInfo, List<IFeature> features, IMap map = null) {
            Trace.TraceInformation("GarminExport.ExportFeaturesPath");

            if (pathDeviceInfo == null) {
                Trace.TraceError("GarminExport.ExportFeaturesPath: pathDeviceInfo is null");
                throw new ExportException("pathDeviceInfo is null");
            }
            if (StringHelper.IsNullOrEmpty(pathDeviceInfo.Path)) {
                Trace.TraceError("GarminExport.ExportFeaturesPath: pathDeviceInfo.Path is null or empty");
                throw new ExportException("pathDeviceInfo Path is null or empty");
            }
            if (!Directory.Exists(pathDeviceInfo.Path)) {
                Trace.TraceError("GarminExport.ExportFeaturesPath: Path \"{0}\" does not exist", pathDeviceInfo.Path);
                throw new ExportException(string.Format("Path \"{0}\" does not exist", pathDeviceInfo.Path));
            }
            string path = Path.Combine(pathDeviceInfo.Path, "Garmin", "GPX");
            if (!Directory.Exists(path)) {
                Trace.TraceError("GarminExport.ExportFeaturesPath: Path \"{0}\" does not exist", path);
                throw new ExportException(string.Format("Path \"{0}\" does not exist", path));
            }

            // The existing .gpx files are only counted for the trace line below. The output goes
            // to the Current subfolder under a fixed file name.
            var inputGpxFiles = Directory.GetFiles(path, "*.gpx").ToList();
            path = Path.Combine(pathDeviceInfo.Path, "Garmin", "GPX", "Current");
            Trace.TraceInformation("GarminExport.ExportFeaturesPath: {0} files found", inputGpxFiles.Count);

            var fileName = Path.Combine(path, "Exported from TalsaTor.gpx");

            // A throwaway layer holds just the chosen features so that ExportToGpx writes only
            // those. Cast<Feature> throws if any item isn't a Feature.
            FeaturesLayer layer = new FeaturesLayer();
            layer.SetController(Controller);
            layer.Data.Collection.AddRange(features.Cast<Feature>());
            // The source map tells the GPX export how to bring projected features back to degrees.
            layer.Map = map;
            return Controller.ExportToGpx(fileName, layer);
        }

        /// <summary>
        /// accesses the device directly
        /// </summary>
        private bool ExportFeaturesDirect(GarXface.Devices.GpsDevice device, List<IFeature> features, IProjection projection = null) {
            // Any exception during open, conversion or any transmit turns into a false result.
            // Kinds sent before the failure have already been transmitted.
            bool success;
            try {
                using (GarXface.Gps gps = new GarXface.Gps()) {
                    #region handlers
                    // Handlers are attached before Open so the progress and abort callbacks are in
                    // place for every transmit below.
                    gps.InquireAbort += Gps_InquireAbort;
                    gps.NotifyCurrent += Gps_NotifyCurrent;
                    gps.NotifyTotal += Gps_NotifyTotal;
                    gps.NotifyTransferComplete += Gps_NotifyTransferComplete;
                    gps.NotifyTransferCanceled += Gps_NotifyTransferCanceled;
                    #endregion

                    // opens a connection to the gps
                    gps.Open(device);
                    // Kinds go out in this order: waypoints, lines as tracks, tracks, routes, then
                    // polygons as tracks. Each call sends its own transmit.
                    ExportWaypoints(features.OfType<WaypointFeature>(), gps, projection);
                    ExportLines(features.OfType<LineFeature>(), gps, projection);
                    ExportTracks(features.OfType<TrackFeature>(), gps, projection);
                    ExportRoutes(features.OfType<RouteFeature>(), gps, projection);
                    // Polygons are sent only when at least one exists. This avoids an extra
                    // track-log transmit for an empty set.
                    if (features.OfType<PolygonFeature>().Count() > 0) ExportTracks(features.OfType<PolygonFeature>().Select(x=>x.ToTrack()), gps, projection);
                    gps.Close();
                }
                success = true; //no failures on the way here
            }
            catch (Exception ex) {
                Trace.TraceError("GarminExport.ExportFeaturesDirect: Error:\r\n{0}", ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Lines as tracks
        /// </summary>
        private void ExportLines(IEnumerable<LineFeature> lines, GarXface.Gps gps, IProjection projection = null) {
            // Each line becomes a TrackFeature, so it reaches the device as track logs and not as
            // a route.
            var tracks = lines?.Select(x => x.ToTrack()).ToList();

            ExportTracks(tracks, gps, projection);
        }

        private void ExportRoutes(IEnumerable<RouteFeature> lines, GarXface.Gps gps, IProjection projection = null) {
            if (lines == null) return;

            foreach (var line in lines) {
                gps.Routes.Add(ToRoute(line, projection));
            }
            gps.TxRoutes();
            
        }

        /// <summary>
        /// Every route inside a track becomes its own TrackLog, so a track with three routes adds
        /// three logs. TxTrackLogs is called even when the sequence is empty but not null.
        /// </summary>
        private void ExportTracks(IEnumerable<TrackFeature> complexLines, GarXface.Gps gps, IProjection projection = null) {
            if (complexLines == null) return;
            foreach (var complexLine in complexLines) {
                foreach (var route in complexLine.Routes) {
                    gps.TrackLogs.Add(ToTrack(route, projection));
                }
            }
            gps.TxTrackLogs();
        }

        private void ExportWaypoints(IEnumerable<WaypointFeature> points, GarXface.Gps gps, IProjection projection = null) {
            if (points == null) return;
            foreach (var point in points) {
                gps.Waypoints.Add(ToWaypoint(point, projection));
            }
            gps.TxWaypoints();
        }

        private GarXface.Waypoint ToWaypoint(WaypointFeature point, IProjection projection = null) {


            // 18 is the symbol kept when the style carries no usable Garmin symbol name.
            short icon = 18;
            // Only a StyleRef whose Ref starts with the Garmin waypoint prefix is mapped. With the
            // prefix removed, the rest must match a Symbols enum name. If parsing fails, the catch
            // keeps the default icon.
            if (!TalsaTor.Data.StyleModel.StyleHelpers.IsNullOrEmpty(point.Style) && point.Style is TalsaTor.Data.StyleModel.StyleRef && (point.Style as TalsaTor.Data.StyleModel.StyleRef).Ref.StartsWith("Features.WaypointFeature.Garmin.")) {
                string refName = (point.Style as TalsaTor.Data.StyleModel.StyleRef).Ref.Replace("Features.WaypointFeature.Garmin.", "");
                try {
                    GarXface.Waypoint.Symbols symbol =(GarXface.Waypoint.Symbols)Enum.Parse(typeof(GarXface.Waypoint.Symbols), refName);
                    icon = (short)symbol;
                } catch {

                }
            }

            // Latitude comes from the Y of the degree result and longitude from X. Altitude is
            // taken from the unprojected location.
            var ll = projection.ToDegrees(point.Location);
            GarXface.Waypoint gpsPoint = new GarXface.Waypoint() {
                Latitude = GarXface.Math.WGS84.degreesToSemicircles(ll.Y),
                Longitude = GarXface.Math.WGS84.degreesToSemicircles(ll.X),
                Altitude = (float)point.Location.Altitude,       //in meters already
                Identifier = point.Name,
                Comment = point.Comment,
                Symbol = icon,
                Color = GarminHelpers.GetGarminColour(point)
            };
            // Time is set only when a creation date is marked as specified, so a default date is
            // never sent.
            if (point.CreatedSpecified) gpsPoint.Time = (int)GarXface.Math.UTC.DateTimeToGarminTime(point.Created);

            return gpsPoint;
        }

        private GarXface.Route ToRoute(RouteFeature complexLine, IProjection projection = null) {
            // The route's name is carried in the GarXface Comment field. Each stop passes through
            // ToWaypoint, so symbols and colours apply to route points too.
            var line = new GarXface.Route {
                Comment = complexLine.Name
            };
            foreach (var comp in complexLine.Waypoints) {
                line.Waypoints.Add(ToWaypoint(comp, projection));
            }
            return line;
        }

        private GarXface.TrackLog ToTrack(RouteFeature route, IProjection projection = null) {
            var line = new GarXface.TrackLog {
                DisplayOnMap = true,
                Identifier = route.Name,
                Color = GarminHelpers.GetGarminColour(route)
            };
            foreach (var comp in route.Waypoints) {
                // Only each waypoint's Point is kept as a trackpoint. Names, comments and symbols
                // are dropped, and Z supplies the altitude.
                line.Trackpoints.Add(ToTrackPoint(comp.Point, projection));
            }
            return line;
        }

        private GarXface.Trackpoint ToTrackPoint(TalsaTor.Data.GeometryModel.Point point, IProjection projection = null) {
            var ll = projection.ToDegrees(point);
            return new GarXface.Trackpoint {
                Latitude = GarXface.Math.WGS84.degreesToSemicircles(ll.Y),
                Longitude = GarXface.Math.WGS84.degreesToSemicircles(ll.X),
                Altitude = (float)point.Z
            };
        }

        #region Download Data - Notification handlers

        private void Gps_NotifyTransferCanceled() {
            Trace.TraceWarning("GarminExport.NotifyTransferCanceled: Gps tranfer cancelled");
        }

        private void Gps_NotifyTransferComplete() {
            Trace.TraceWarning("GarminExport.NotifyTransferComplete: Gps tranfer complete");
        }

        private void Gps_NotifyTotal(int total) {
            // The device reports the total before the current counts, so the progress bar's range
            // fits this transfer.
            Progress.Maximum = total;
        }

        private void Gps_NotifyCurrent(int current) {
            RaiseUpdateProgress(current);
        }

        private bool Gps_InquireAbort() {
            // Returning the progress cancellation flag lets a user cancel stop the GarXface
            // transfer.
            return Progress.IsCancelled;
        }
        #endregion


        #endregion
    }
}
