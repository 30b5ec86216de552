/*
 * Reads a comma-separated text file line by line into waypoints placed in a single layer named
 * after the file. Each line gives latitude, longitude and comment, and its sixth field holds a hex
 * colour for the point style. Lines whose latitude or longitude does not parse are traced and
 * skipped. GetToken consumes the line from the front, so fields must be read in order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Gpx
{
	[DebuggerDisplay("Plugin: {Name} ({ID})")]
	internal class ImportRxfFile : ImportPluginBase, IImportPlugin
	{
		public ImportRxfFile() : base(
			Properties.Resources.ImportRxfID,
			Properties.Resources.ImportRxfName,
			Properties.Resources.ImportRxfDescription)
		{
			Priority = 700;
			Requires(Edition.Standard);

			Extensions.Add(".rxf");
			Filter = Properties.Resources.RxfFilter;
			SelectMultiple = true;
		}

		protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
		{
			try
			{
				var features = new FeaturesData();

				using (var reader = new StreamReader(connection))
				{
					int id = 0;

					while (!reader.EndOfStream)
					{
						var line = reader.ReadLine();

						// The id advances for every line read, including skipped ones, so ids can
						// have gaps: if the second line fails, the points are "0" and "2".
						var wp = new WaypointFeature($"{id++}");

						var token = GetToken(ref line);
						if (!float.TryParse(token, out var lat))
						{
							Trace.TraceError($"ImportTxfFile.ImportInternal: Error parsing latitude: {token}. Skipping line.");
							continue;
						}

						token = GetToken(ref line);
						if (!float.TryParse(token, out var lon))
						{
							Trace.TraceError($"ImportTxfFile.ImportInternal: Error parsing latitude: {token}. Skipping line.");
							continue;
						}

						wp.Coordinate = new GeographicCoordinate(lat, lon);
						wp.Comment = GetToken(ref line);
						// The fourth and fifth fields are read only to move past them, leaving the
						// sixth field in token.
						token = GetToken(ref line);
						token = GetToken(ref line);
						token = GetToken(ref line);

						var colour = ColourType.FromHexString(token);
						// When the hex string yields no colour, the style is built with a null
						// colour, always at size 5.
						wp.Style = new PointStyle(colour.HasValue ? (ColourType)colour.Value : null, 5);

						features.Add(wp);
					}
				}

				return new List<ILayer>().AddItem(new FeaturesLayer(features)
				{
					Name = $"Imported from {Path.GetFileName(connection)}"
				});
			}
			catch (Exception ex)
			{
				Trace.TraceError($"ImportRxfFile.ImportInternal: Error importing file \"{connection}\":\r\n{ex}");
				throw;
			}
		}

		private static string GetToken(ref string line)
		{
			// Splits off the text before the first comma and leaves the rest in line. With no
			// comma, the whole remainder becomes the token and line becomes empty, so later calls
			// return "". For example, the first call on 1.5,"a" gives 1.5, and the second gives a
			// once the quotes are trimmed.
			var index = line.IndexOf(',');
			var token = index < 0 ? line : line.Substring(0, index);
			line = index < 0 ? string.Empty : line.Substring(index + 1);
			return token.Trim(new[] { ',', '"' });
		}
	}
}
