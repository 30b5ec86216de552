/*
 * Reads an Ozi route file into one TrackFeature holding a RouteFeature per route, or returns null
 * when the first line lacks the route header. After three more header lines, "R" lines start a
 * route named from field 2 with field 3 as its description. "W" lines add waypoints with latitude
 * and longitude from fields 5 and 6 and a comment from field 13.
 */
using System;
using System.IO;

using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;

namespace TalsaTor.Gpx.Ozi
{
	internal class RouteFile
	{
		public const string EXT = ".rte";

		internal static FeaturesData ReadFile(string fileName)
		{
			var features = new FeaturesData
			{
				Source = fileName
			};

			using (StreamReader r = new StreamReader(fileName))
			{
				TrackFeature ozi_trk = new TrackFeature();

				// verify Header of Ozi File
				var line = r.ReadLine();
				if (!line.Contains(Properties.Resources.OziRouteHeader)) return null;

				r.ReadLine();
				r.ReadLine();
				r.ReadLine();

				RouteFeature route = null;
				while (!r.EndOfStream)
				{
					line = r.ReadLine();
					string[] tok = line.Trim().Split(',');

					if (tok[0] == "R")
					{
						// route header
						if (!ReferenceEquals(route, null) && (route.Count > 0))
						{
							ozi_trk.Add(route);
						}

						route = new RouteFeature(tok[2]);
						route.Description = tok[3];
					}
					else if (tok[0] == "W")
					{
						// route points
						WaypointFeature route_point = new WaypointFeature();

						// A field that fails to parse leaves the coordinate at 0.
						float.TryParse(tok[5], out var lat);
						float.TryParse(tok[6], out var lon);

						route_point.Coordinate = new GeographicCoordinate(lat, lon);
						route_point.Comment = tok[13];

						route.Add(route_point);
					}
				}

				if (!ReferenceEquals(route, null) && (route.Count > 0))
				{
					ozi_trk.Add(route);
				}

				features.Add(ozi_trk);
			}

			return features;
		}
	}
}
