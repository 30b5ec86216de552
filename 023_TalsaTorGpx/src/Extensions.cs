using System;
using System.Collections.Generic;
using System.Linq;
using SharpGPX;
using SharpGPX.GPX1_1;
using TalsaTor.Data;
using TalsaTor.Core;
using TalsaTor.Features;
using TalsaTor.Data.FeatureModel;
using PrideLix.Utility;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Interfaces;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Gpx
{
	public static class Extensions
	{
		public static GpxClass ToGpx(this FeaturesLayer layer)
		{
			// The author is the current Windows account name, the time is the moment of export in
			// UTC, and the description is the layer name.
			var gpx = new GpxClass(GpxVersion.Gpx11) {
				Creator = layer.Controller.Name + " " + layer.Controller.Version + " (http://www.mapping-vendor.example)",
				Metadata = new metadataType() {
					author = new personType(System.Security.Principal.WindowsIdentity.GetCurrent().Name, ""),
					time = DateTime.UtcNow,
					timeSpecified = true,
					desc = layer.Name
				}
			};
			// Features in a map are held in its projection; the builders write them in degrees.
			var projection = layer.Map?.Projection;

			// Each kind is added in its own pass, so the file is grouped by kind rather than kept
			// in layer order.
			gpx.Waypoints.AddRange(layer.Data.OfType<WaypointFeature>().Select(x => CreateWpt(x, projection)));
			gpx.Waypoints.AddRange(layer.Data.OfType<PointFeature>().Select(x => CreateWpt(x, projection)));
			gpx.Routes.AddRange(layer.Data.OfType<RouteFeature>().Select(x => CreateRoute(x, projection)));
			gpx.Tracks.AddRange(layer.Data.OfType<TrackFeature>().Select(x => CreateTrack(x, projection)));

			// Only direct children of a group are visited; a group nested inside another group is
			// not matched by the switch and is skipped. Routes and tracks are groups too: they are
			// written above, with their points.
			var groups = layer.Data.OfType<FeatureGroup>().Where(x => !(x is RouteFeature || x is TrackFeature));

			foreach (var group in groups) {
				group.ForEach(item => {
					// Items that are not IFeature become null through the as cast, and null
					// matches no case, so they are skipped.
					switch (item as IFeature) {
						case PointFeature point:
							gpx.Waypoints.Add(CreateWpt(point, projection));
							break;

						case WaypointFeature waypoint:
							gpx.Waypoints.Add(CreateWpt(waypoint, projection));
							break;

						case RouteFeature route:
							gpx.Routes.Add(CreateRoute(route, projection));
							break;

						case TrackFeature track:
							gpx.Tracks.Add(CreateTrack(track, projection));
							break;
					}
				});
			}

			return gpx;
		}

		private static trkType CreateTrack(TrackFeature track, IProjection projection = null)
		{
			var trk = new trkType() {
				name = track.Name,
				cmt = track.Comment,
				desc = track.Description,
				src = track.Source
			};

			// Segments keep the order of the track's routes, and each segment's points are
			// converted with the waypoint overload, so they carry names, times and symbols.
			foreach (var route in track.Routes) {
				var seg = new trksegType();

				seg.trkpt.AddRange(route.Waypoints.Select(x => CreateWpt(x, projection)));

				trk.trkseg.Add(seg);
			}

			return trk;
		}

		private static rteType CreateRoute(RouteFeature route, IProjection projection = null)
		{
			var rte = new rteType() {
				cmt = route.Comment,
				desc = route.Description,
				name = route.Name,
				src = route.Source,
				type = route.Type
			};

			// A route holds its points as waypoints, or (a line read from KML) in its line string alone.
			rte.rtept.AddRange(route.Waypoints.Count > 0 ? route.Waypoints.Select(x => CreateWpt(x, projection)) : route.Points.Select(x => CreateWpt(x, projection)));

			return rte;
		}

		/// <summary>
		/// ToDegrees is called separately for latitude and longitude. Elevation is always marked as
		/// specified, so a point with Z of 0 is written with an elevation of 0. A style named EMPTY
		/// is written as no symbol.
		/// </summary>
		private static wptType CreateWpt(WaypointFeature point, IProjection projection = null) => new wptType() {
			lat = (decimal)projection.ToDegrees(point.Location).Y,
			lon = (decimal)projection.ToDegrees(point.Location).X,
			ele = (decimal)point.Location.Z,
			name = point.Name,
			time = point.Created,
			timeSpecified = point.CreatedSpecified,
			type = point.Type,
			src = point.Source,
			cmt = point.Comment,
			desc = point.Description,
			eleSpecified = true,
			sym = point.Style?.Name == "EMPTY" ? null : point.Style?.Name,
		};

		/// <summary>
		/// Uses the same field mapping as the waypoint overload, applied to plain point features.
		/// </summary>
		private static wptType CreateWpt(PointFeature point, IProjection projection = null) => new wptType() {
			lat = (decimal)projection.ToDegrees(point.Location).Y,
			lon = (decimal)projection.ToDegrees(point.Location).X,
			ele = (decimal)point.Location.Z,
			name = point.Name,
			time = point.Created,
			timeSpecified = point.CreatedSpecified,
			type = point.Type,
			src = point.Source,
			cmt = point.Comment,
			desc = point.Description,
			eleSpecified = true,
			sym = point.Style?.Name == "EMPTY" ? null : point.Style?.Name,
		};

		/// <summary>
		/// A bare coordinate carries only its position and elevation, with no name, time or symbol.
		/// </summary>
		private static wptType CreateWpt(IPointD point, IProjection projection = null) => new wptType() {
			lat = (decimal)projection.ToDegrees(point).Y,
			lon = (decimal)projection.ToDegrees(point).X,
			ele = (decimal)point.Z,
			eleSpecified = true,
		};

		public static string ToText(this copyrightType copyright) => copyright == null ? null : $"Copyright © {copyright.year} {copyright.author}, {(copyright.license.IsNullOrEmpty() ? " " : copyright.license)}";

		public static DateTime GetTime(this wptType pte)
		{
			// NullDate stands for a point with no time, so callers can tell it apart from a real
			// timestamp.
			return pte.timeSpecified ? pte.time : MetaDataHelper.NullDate;
		}
	}
}
