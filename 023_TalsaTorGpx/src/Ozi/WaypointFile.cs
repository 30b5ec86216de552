/*
 * Reads an Ozi waypoint file into a flat list of WaypointFeatures, or returns null when the first
 * line lacks the waypoint header. After three more header lines are skipped, each line gives a
 * point's name in field 1 and its latitude and longitude in fields 2 and 3.
 */
using System;
using System.IO;

using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;

namespace TalsaTor.Gpx.Ozi
{
	internal class WaypointFile
	{
		public const string EXT = ".wpt";

		internal static FeaturesData ReadFile(string fileName)
		{
			var features = new FeaturesData
			{
				Source = fileName
			};

			using (var reader = new StreamReader(fileName))
			{
				// verify Header of Ozi File
				var line = reader.ReadLine();
				if (!line.Contains(Properties.Resources.OziWaypointHeader)) return null;

				reader.ReadLine();
				reader.ReadLine();
				reader.ReadLine();

				while (!reader.EndOfStream)
				{
					line = reader.ReadLine();
					string[] tok = line.Trim().Split(',');

					// parse the data
					var point = new WaypointFeature(tok[1]);

					// A field that fails to parse leaves that coordinate at 0.
					float.TryParse(tok[2], out var lat);
					float.TryParse(tok[3], out var lon);

					point.Coordinate = new GeographicCoordinate(lat, lon);

					features.Add(point);
				}

				return features;
			}
		}
	}
}
