/*
 * Pans the active map window to the computer's position from a System.Device.Location
 * GeoCoordinateWatcher when a map window is shown. GetCoordinate blocks the synchronous handler
 * for up to five seconds while the watcher starts, and returns null when permission is denied or
 * the location is unknown. MapShown navigates only on a real coordinate and unregisters the plugin
 * in its finally block after the first event it handles.
 */
using System;
using System.Diagnostics;

using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.Geographic;

using PrideLix;
using PrideLix.Utility;
using System.Device.Location;
using PrideLix.EventBroker;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.Startup
{
    class MyLocation : PluginBase, IStartupAction
    {
        public MyLocation()
            : base("{5EC62AE8-FF69-474D-914E-707D18BF32A6}", "Pan to my location", "Determine rough location of computer")
        {
            Priority = 900;
        }

        /// <summary>
        /// No startup work; everything happens in MapShown.
        /// </summary>
        public void Starting()
        {
        }

        static Coordinate GetCoordinate()
        {
            var watcher = new GeoCoordinateWatcher(GeoPositionAccuracy.Default);

            // With the prompt suppressed, TryStart waits at most 5000 ms; its bool result is
            // ignored, so a timeout falls through to the checks below.
            watcher.TryStart(true, TimeSpan.FromMilliseconds(5000));
            if (watcher.Permission == GeoPositionPermission.Denied)
            {
                Trace.TraceWarning("MyLocation.GetCoordinate: Permission denied attempting to determine location");
                return null;
            }

            GeoCoordinate coord = watcher.Position.Location;
            // Catches the case where no fix arrived within the timeout.
            if (coord.IsUnknown)
            {
                Trace.TraceWarning("MyLocation.GetCoordinate: Can't determine location");
                return null;
            }

            Trace.TraceInformation("MyLocation.GetCoordinate: success, location is {0} {1} {2}",
                coord.Latitude, coord.Longitude, coord.Altitude);
            // Altitude is carried through, whereas GoToUserLocation fixes it at 0.
            return new GeographicCoordinate(coord.Latitude, coord.Longitude, coord.Altitude);
        }

        [EventSubscription("event:Window/MapWindow/Shown", Strategy = HandlerStrategy.Sync)]
        public void MapShown(object sender, MapFormEventArgs e)
        {
            try
            {
                var coord = GetCoordinate();
                if (coord == null) return;

                // get this window
                var window = Controller.UIManager.FindWindow(Controller.Maps.Active);
                // No window for the active map means nothing to pan.
                if (window == null) return;

                // move to the location
                window.Navigator?.NavigateTo(coord, -1d);
            }
            catch (Exception ex)
            {
                Trace.TraceError("MyLocation.MapShown: Error executing plugin \"{0}\":\r\n{1}", Name, ex);
            }
            finally
            {
                // Runs on every path, including a null coordinate or an exception.
                Controller.Unregister(this);
            }
        }


        /// <summary>
        /// No shutdown work; the plugin has usually unregistered itself by now.
        /// </summary>
        public void Exiting()
        {
        }
    }
}
