/*
 * Turns a parsed GPX document into FeaturesData. GPX metadata becomes fields, and waypoints,
 * routes and tracks become features, in that order. Progress and cancellation go through an
 * optional IHandleProgress. Without one, nothing is ever cancelled and increments do nothing.
 * Cancelling returns the features built up to that point. Styles come from the style manager and
 * are based on waypoint symbol names and on Garmin or Topografix colour extensions.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using PrideLix.Utility;
using SharpGPX;
using SharpGPX.GPX1_1;
using SharpGPX.GPX1_1.Garmin;
using SharpGPX.GPX1_1.Topografix.GpxStyle;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Gpx.Ozi;
using TalsaTor.Interfaces;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Gpx
{
	internal class GpxConverter
	{
		public GpxConverter(IHandleProgress progress, IStyleManager styleManager)
		{
			Progress = progress;
			StyleManager = styleManager;
		}

		private IHandleProgress Progress { get; }

		private IStyleManager StyleManager { get; }

		/// <summary>
		/// A null progress handler counts as not cancelled.
		/// </summary>
		private bool IsCancelled => Progress?.IsCancelled ?? false;

		private bool Increment(int increment) => Progress?.Increment(increment) ?? false;

		public FeaturesData ConvertToFeatures(GpxClass gpx)
		{
			var features = new FeaturesData();

			if (gpx.Metadata != null) {
				// Creator is stored as the source only when the document has metadata.
				features.Source = gpx.Creator;
				if (gpx.Metadata.author != null) {
					features.Fields.AddField("Author.Name", gpx.Metadata.author.name);
					features.Fields.AddField("Author.Link", gpx.Metadata.author.link);
					features.Fields.AddField("Author.Email", gpx.Metadata.author.email);
				}

				features.Fields.AddField("Copyright", gpx.Metadata.copyright.ToText());
				features.Fields.AddField("Keywords", gpx.Metadata.keywords);
				if (gpx.Metadata.link != null)
					foreach (var link in gpx.Metadata.link)
						features.Fields.AddField("Link " + link.text, link.href);
			}

			if (IsCancelled)
				return features;

			if (Progress != null)
				Progress.Maximum = gpx.CountElements();

			if (IsCancelled)
				return features;

			if (gpx.Waypoints != null) {
				int count = 1;
				foreach (var wp in gpx.Waypoints) {
					if (IsCancelled)
						return features;

					features.Add(MakeWaypoint(wp));
					// count starts at 1 and is incremented after the test, so progress moves after
					// the 10th, 20th and later waypoints. With 25 waypoints there are two
					// increments of 10, and the last five are not reported.
					if (count++ % 10 == 0)
						Increment(10);
				}
			}

			if (IsCancelled)
				return features;

			if (gpx.Routes != null) {
				foreach (var route in gpx.Routes) {
					if (IsCancelled)
						return features;

					features.Add(MakeRoute(route));
					Increment(route.rtept.Count + 1);
				}
			}

			if (IsCancelled)
				return features;

			if (gpx.Tracks != null) {
				foreach (var trk in gpx.Tracks) {
					if (IsCancelled)
						return features;

					features.Add(MakeTrack(trk));
					// A track's progress covers the points of all its segments plus one for the
					// track itself.
					int count = trk.trkseg.Sum(seg => seg.trkpt.Count);
					Increment(count + 1);
				}
			}

			return features;
		}

		private WaypointFeature MakeWaypoint(wptType point)
		{
			var wp = new WaypointFeature() {
				Name = point.name,
				Description = point.desc,
				Comment = point.cmt,
				Source = point.src,
				Type = point.type,
				Geometry = new Point(Convert.ToDouble(point.lon), Convert.ToDouble(point.lat)),
				Style = Utility.GetWaypointStyle(StyleManager, point.sym) as Style
			} ;

			wp.CreatedBy = null;
			wp.Created = point.GetTime();
			wp.CreatedSpecified = point.timeSpecified;

			// When the comment repeats the description it is dropped, so the text is held only in
			// Description.
			if (wp.Comment == wp.Description)
				wp.Comment = null;

			if (point.magvarSpecified)
				wp.Fields.AddField("MagVar", point.magvar);
			if (point.geoidheightSpecified)
				wp.Fields.AddField("GeoidHeight", point.geoidheight);
			if (point.ageofdgpsdataSpecified)
				wp.Fields.AddField("AgeOfDGPSData", point.ageofdgpsdata);
			// DGPSid and Type are added whether or not the point has them.
			wp.Fields.AddField("DGPSid", point.dgpsid);
			wp.Fields.AddField("Type", point.type);

			if (point.eleSpecified) {
				// Elevation goes both into the geometry's Z and into Altitude.
				wp.Point.Z = (double)point.ele;
				wp.Altitude = (double)point.ele;
				wp.AltitudeSpecified = point.eleSpecified;
			}

			if (point.hdopSpecified || point.vdopSpecified || point.pdopSpecified || point.fixSpecified) {
				var prec = new GPSPrecisionType();
				if (point.hdopSpecified)
					prec.hdop = point.hdop;
				if (point.pdopSpecified)
					prec.pdop = point.pdop;
				if (point.vdopSpecified)
					prec.vdop = point.vdop;
				if (!point.sat.IsNullOrEmpty()) {
					// If parsing fails, TryParse leaves result at 0, so Satellites is set to 0
					// after the warning.
					if (!uint.TryParse(point.sat, out uint result))
						Trace.TraceWarning("GpxConverter.MakeWaypoint: cannot parse satellite id: {0}", point.sat);
					prec.Satellites = result;
				}
				// The precision field is created only when hdop, vdop, pdop or fix is specified. A
				// satellite count alone does not create it.
				wp.Fields.Set("Precision", prec);
			}

			return wp;
		}


		private RouteFeature MakeRoute(rteType rte)
		{
			var route = new RouteFeature() {
				Name = rte.name,
				Comment = rte.cmt,
				Type = rte.type,
				Description = rte.desc,
				Source = rte.src
			};

			route.CreatedBy = null;

			var ext = rte.GetGarminExt();
			// The route style is replaced only when the Garmin extension specifies a display
			// colour.
			if (ext != null && ext.DisplayColorSpecified)
				route.Style = Utility.GetTrackStyle(StyleManager, "Features.TrackFeature.Garmin", ColourType.FromName(ext.Color.Name, 128)) as Style;

			foreach (var pte in rte.rtept)
				route.Add(MakeWaypoint(pte));

			// The route's creation time comes from its start time, or NullDate when there is none.
			route.Created = route.StartTime ?? MetaDataHelper.NullDate;
			return route;
		}

		private TrackFeature MakeTrack(trkType trk)
		{
			var track = new TrackFeature() {
				Name = trk.name,
				Comment = trk.cmt,
				Type = trk.type,
				Description = trk.desc,
				Source = trk.src
			};

			track.CreatedBy = null;
			var xext = trk.GetGarminExt();
			if (xext != null && xext.DisplayColorSpecified)
				track.Style = Utility.GetTrackStyle(StyleManager, "Features.TrackFeature.Garmin", ColourType.FromName(xext.Color.Name)) as Style;

			var tline = trk.GetTopografixLine();
			// This runs after the Garmin colour, so a Topografix line colour wins when both are
			// present. It uses the first three colour entries.
			if (tline != null && tline.color != null)
				track.Style = Utility.GetTrackStyle(StyleManager, "Features.TrackFeature.Garmin", new ColourType(tline.color[0], tline.color[1], tline.color[2])) as Style;

			int index = 0;
			foreach (trksegType seg in trk.trkseg) {
				// Segments are named Segment 0, Segment 1 and so on. Cancellation is checked after
				// each one, so a partly built track can be returned.
				track.Add(MakeSegment(seg, index++));
				if (IsCancelled)
					return track;
			}

			if (track.First != null)
				track.Created = track.First.Created;
			// Modified is taken from the last segment only while it still holds NullDate.
			if (track.Modified == MetaDataHelper.NullDate)
				if (track.Last != null)
					track.Modified = track.Last.Modified;

			return track;
		}

		private RouteFeature MakeSegment(trksegType seg, int index = 0)
		{
			var route = new RouteFeature($"Segment {index}");

			foreach (var pte in seg.trkpt)
				route.Add(MakeWaypoint(pte));

			if (route.First != null)
				route.Created = route.First.Created;
			if (route.Last != null)
				route.Modified = route.Last.Created;

			return route;
		}
	}
}
