/*
 * Reads an Ozi track file into one TrackFeature named after the file, or returns null when the
 * first line lacks the track header. Six header lines precede the data, and the sixth names the
 * data columns. Each later line becomes a point with latitude, longitude and altitude from fields
 * 0, 1 and 3, plus a timestamp built from fields 5 and 6.
 */
using System;
using System.IO;

using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;

namespace TalsaTor.Gpx.Ozi
{
	internal class TrackFile
	{
		public const string EXT = ".plt";

		internal static FeaturesData ReadFile(string fileName)
		{
			var features = new FeaturesData
			{
				Source = fileName
			};

			using (var r = new StreamReader(fileName))
			{
				TrackFeature trk = new TrackFeature();

				// verify Header of Ozi File
				var line = r.ReadLine();
				if (!line.Contains(Properties.Resources.OziTrackHeader)) return null;

				line = r.ReadLine();
				line = r.ReadLine();

				var isFeet = line.ToUpper().Contains("FEET");

				line = r.ReadLine(); // color marker

				var th = r.ReadLine().Split(',');
				var token = th[3].Trim().Split(' '); // date

				trk.Name = Path.GetFileNameWithoutExtension(fileName);

				line = r.ReadLine(); // file column headers for data
				while (!r.EndOfStream)
				{
					line = r.ReadLine();
					string[] tok = line.Trim().Split(',');

					WaypointFeature feature_wpt = new WaypointFeature();

					// parse the data
					float.TryParse(tok[0], out var lat);
					float.TryParse(tok[1], out var lon);
					float.TryParse(tok[3], out var alt);

					feature_wpt.Coordinate = new GeographicCoordinate(lat, lon, alt);
					DateTime.TryParse(tok[5], out var date);
					DateTime.TryParse(tok[6], out var time);

					// Only the calendar day of field 5 and the hour, minute and second of field 6
					// are combined. A field that fails to parse contributes DateTime.MinValue's
					// parts.
					feature_wpt.Created = new DateTime(date.Year, date.Month, date.Day,
						time.Hour, time.Minute, time.Second);
					feature_wpt.CreatedSpecified = true;

					trk.Add(feature_wpt);
				}

				features.Add(trk);

				return features;
			}
		}
	}
}
