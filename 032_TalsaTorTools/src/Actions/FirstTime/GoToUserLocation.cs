/*
 * On the first run only, pans the active map window to a location looked up in a background work
 * item once a map window is shown. MapShown checks the first-time flag and starts a WorkItemTask
 * whose body fills a captured local with the lookup result and whose Done callback hands it to
 * HandleLocation. HandleLocation turns the result into a coordinate and navigates the active
 * window on its UI thread. The plugin unregisters itself in MapShown's finally block, whether or
 * not it is a first run.
 */
using System;
using System.Diagnostics;
using PrideLix;
using PrideLix.EventBroker;
using PrideLix.Utility;
using PrideLix.WorkItem;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.FirstTime
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class GoToUserLocation : PluginBase, IFirstTimeAction
    {
        public GoToUserLocation()
            : base("{E5CA8BA8-52B0-47F4-8FBB-EAAFB47982BC}", "Go To User's Location", "Pan the map to the user's rough location determined by IP Address")
        {
            // Same value as FileWatcher and MyLocation; FormDecorator uses 1.
            Priority = 900;
        }

        [EventSubscription("event:Window/MapWindow/Shown", Strategy = HandlerStrategy.Sync)]
        public void MapShown(object sender, MapFormEventArgs e)
        {
            try
            {
                // Returning here still runs the finally block, so the plugin unregisters after
                // this event even when it is not a first run.
                if (!Configuration.Current.IsFirstTime) return;

                // Shared by the task body, which assigns it, and the Done callback, which reads
                // it; it stays null unless the lookup assigns it.
                LocationInfo info = null;

                // create an item of work containing the updated data
                new WorkItemTask("UserLocation", t =>
                {
                    // look up the user's location in a new thread
                    info = GeoLocationService.GetLocationInfo("");

                }) // and when it's done
                {
                    // HandleLocation runs after the lookup completes, which is after MapShown has
                    // already unregistered the plugin.
                    Done = t => HandleLocation(info),
                    HasProgress = false
                }

                // submit it to the dispatcher
                .Start();
            }
            catch (Exception ex)
            {
                Trace.TraceError("GoToUserLocation.MapShown: Error executing plugin \"{0}\":\r\n{1}", Name, ex);
            }
            finally
            {
                Controller.Unregister(this);
            }
        }

        private void HandleLocation(LocationInfo info)
        {
            try
            {
                // A missing result is only logged; the map stays where it is.
                if (info == null)
                {
                    Trace.TraceError("Location not available");
                    return;
                }

                // Latitude and longitude are cast to double and altitude is fixed at 0.
                var coordinate = new GeographicCoordinate(
                    (double)info.Latitude, 
                    (double)info.Longitude,
                    0d);

                // get this window
                var window = Controller.UIManager.FindWindow(Controller.Maps.Active);
                // With no window for the active map there is nothing to pan.
                if (window == null) return;

                // move to the location
                window.InvokeIfRequired(x => x.Navigator.NavigateTo(coordinate, -1d), false);
            }
            catch (Exception ex)
            {
                Trace.TraceError("GoToUserLocation.HandleLocation: Error executing plugin \"{0}\":\r\n{1}", Name, ex);
            }
        }

        /// <summary>
        /// Reports success without doing any work; the panning is driven by the MapShown
        /// subscription instead.
        /// </summary>
        public bool Execute()
        {
            return true;
        }
    }
}
