/*
 * Extension methods that convert line, route, track and polygon features into one another, and
 * that wrap a feature container in a feature group. Each conversion follows the same steps. It
 * builds the target with the source's Text and Comment and a FieldCollection constructed from the
 * source's Fields. It calls MetaDataHelper.CopyMetaData. Then it carries the geometry across.
 * Vertices become WaypointFeature objects, and waypoints turn back into points through their
 * Point. Tracks are flattened or built as routes in sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
    public static class FeatureConverters
    {
        public static RouteFeature ToRoute(this LineFeature line)
        {
            RouteFeature result= new RouteFeature
            {
                Text = line.Text,
                Comment = line.Comment,
                Fields = new FieldCollection(line.Fields)
            };

            // CopyMetaData runs after the object initializer. The third argument is true in every
            // conversion and false only in ToFeatureGroup.
            MetaDataHelper.CopyMetaData(result, line, true);

            // Each vertex becomes one waypoint, in vertex order. A line with no vertices gives a
            // route with no waypoints.
            result.AddRange(line.Vertices.Select(v => new WaypointFeature(v)));

            return result;
        }

        public static RouteFeature ToRoute(this TrackFeature track)
        {
            RouteFeature result = new RouteFeature
            {
                Text = track.Text,
                Comment = track.Comment,
                Fields = new FieldCollection(track.Fields)
            };
            MetaDataHelper.CopyMetaData(result, track, true);

            // The waypoints of every route are appended in route order. Routes of 3 and 2
            // waypoints give a single route of 5, so the boundaries between routes are not kept.
            foreach (var r in track.Routes)
                result.AddRange(r.Waypoints.Select(w => new WaypointFeature(w)));

            return result;
        }

        public static TrackFeature ToTrack(this LineFeature line)
        {
            TrackFeature track = new TrackFeature
            {
                Text = line.Text,
                Comment = line.Comment,
                Fields = new FieldCollection(line.Fields)
            };
            MetaDataHelper.CopyMetaData(track, line, true);

            // The whole line becomes the single route of the new track.
            var route = new RouteFeature();

            route.AddRange(line.Vertices.Select(x => new WaypointFeature(x)));

            track.Add(route);

            return track;
        }

        public static TrackFeature ToTrack(this RouteFeature route)
        {
            TrackFeature track = new TrackFeature
            {
                Text = route.Text,
                Comment = route.Comment,
                Fields = new FieldCollection(route.Fields)
            };

            MetaDataHelper.CopyMetaData(track, route, true);

            // The cloned route gets a fresh Guid, so the track's route does not share the source
            // route's ID.
            var r = route.Clone();
            r.ID = Guid.NewGuid();

            track.Add(r);

            return track;
        }

        public static TrackFeature ToTrack(this PolygonFeature polygon)
        {
            TrackFeature track = new TrackFeature
            {
                Text = polygon.Text,
                Comment = polygon.Comment,
                Fields = new FieldCollection(polygon.Fields)
            };

            MetaDataHelper.CopyMetaData(track, polygon, true);

            // Unlike the other ToTrack overloads, the inner route also receives the polygon's
            // text, comment, fields and metadata.
            var route = new RouteFeature()
            {
                Text = polygon.Text,
                Comment = polygon.Comment,
                Fields = new FieldCollection(polygon.Fields)
            };

            MetaDataHelper.CopyMetaData(route, polygon, true);

            route.AddRange(polygon.Vertices.Select(x => new WaypointFeature(x)));
            track.Add(route);

            return track;
        }

        public static LineFeature ToLine(this RouteFeature route)
        {
            LineFeature line = new LineFeature() { 
                Text = route.Text,
                Comment = route.Comment,
                Fields = new FieldCollection(route.Fields)
            };
            MetaDataHelper.CopyMetaData(line, route, true);
            // Each waypoint contributes its Point, in waypoint order.
            line.AddRange(route.Waypoints.Select(x => x.Point));
            return line;
        }

        public static LineFeature ToLine(this TrackFeature track)
        {
            LineFeature line = new LineFeature()
            {
                Text = track.Text,
                Comment = track.Comment,
                Fields = new FieldCollection(track.Fields)
            };

            MetaDataHelper.CopyMetaData(line, track, true);

            // This flattens the routes in the same way as ToRoute(TrackFeature), concatenating all
            // routes' points into one line.
            foreach (var r in track.Routes)
                line.AddRange(r.Waypoints.Select(x => x.Point));
            return line;
        }

        public static FeatureGroup ToFeatureGroup(this IFeatureContainer features)
        {
            // Text is the literal "{Name}" and Geometry is null. Fields are built from the
            // container's fields only if it is an ILayer. Style is set only when the container is
            // an IHasStyle whose Style is a Style; otherwise it is null.
            FeatureGroup group= new FeatureGroup()
            {
                Text = "{Name}",
                Geometry = null,
                Fields = new FieldCollection((features as ILayer)?.Fields),
                Style = (features as IHasStyle)?.Style as Style
            };

            MetaDataHelper.CopyMetaData(group, features, false);
            // The container's features are added in the order Features enumerates them.
            group.AddRange(features.Features);

            // cleanup layer fields
            var toRemove = new string[] { "FromTemplate", "Group", "Source" };
            // Every field whose name exactly matches one of the three listed names is removed,
            // including repeated entries.
            group.Fields.RemoveAll(x => toRemove.Contains(x.Name));

            return group;
        }
    }
}
