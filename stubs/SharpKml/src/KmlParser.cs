// Stand-in for the SharpKml library: reads KML 2.2 (with gx and atom extensions) into the DOM, by local name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SharpKml.Base;
using SharpKml.Dom;
using SharpKml.Dom.GX;

namespace SharpKml.Engine
{
	internal static class KmlParser
	{
		public static Element Parse(XElement root)
		{
			if (root.Name.LocalName != "kml")
				return (Element)ParseFeature(root) ?? ParseGeometry(root);
			return new Kml { Feature = root.Elements().Select(ParseFeature).FirstOrDefault(x => x != null) };
		}

		private static XElement Child(XElement e, string name) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == name);

		private static string Text(XElement e, string name) => Child(e, name)?.Value.Trim();

		private static double? Double(XElement e, string name) =>
			double.TryParse(Text(e, name), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : (double?)null;

		private static bool? Bool(XElement e, string name)
		{
			var text = Text(e, name);
			return text == null ? (bool?)null : text == "1" || text == "true";
		}

		private static Uri Uri(string text) => text == null ? null : new Uri(text, UriKind.RelativeOrAbsolute);

		private static Feature ParseFeature(XElement e)
		{
			Feature feature;
			switch (e.Name.LocalName) {
				case "Document":
				case "Folder":
					var container = e.Name.LocalName == "Document" ? (Container)new Document() : new Folder();
					foreach (var child in e.Elements().Select(ParseFeature).Where(x => x != null))
						container.AddFeature(child);
					feature = container;
					break;
				case "Placemark":
					feature = new Placemark { Geometry = e.Elements().Select(ParseGeometry).FirstOrDefault(x => x != null) };
					break;
				case "NetworkLink":
					feature = new NetworkLink { Link = new Link { Href = Uri(Text(Child(e, "Link") ?? Child(e, "Url"), "href")) } };
					break;
				case "GroundOverlay":
					var box = Child(e, "LatLonBox");
					feature = new GroundOverlay {
						Icon = Child(e, "Icon") == null ? null : new Icon { Href = Uri(Text(Child(e, "Icon"), "href")) },
						Bounds = new LatLonBox { North = Double(box, "north"), South = Double(box, "south"), East = Double(box, "east"), West = Double(box, "west") }
					};
					break;
				default:
					// ScreenOverlay, PhotoOverlay and every other element name give null, so they
					// are left out of their container. SharpKml has classes for these overlays and
					// reads them.
					return null;
			}

			feature.Id = (string)e.Attribute("id");
			feature.Name = Text(e, "name");
			if (Child(e, "description") != null)
				feature.Description = new Description { Text = Text(e, "description") };
			// Only a TimeStamp is read. A TimeSpan leaves Time null, whereas SharpKml reads it
			// into its TimeSpan class.
			var when = Text(Child(e, "TimeStamp"), "when");
			if (when != null)
				feature.Time = new Timestamp { When = DateTime.Parse(when, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) };
			if (Child(e, "author") != null)
				feature.AtomAuthor = new Dom.Atom.Author { Name = Text(Child(e, "author"), "name") };
			feature.StyleUrl = Uri(Text(e, "styleUrl"));
			var data = Child(e, "ExtendedData");
			if (data != null) {
				feature.ExtendedData = new ExtendedData();
				feature.ExtendedData.Data.AddRange(data.Elements().Where(x => x.Name.LocalName == "Data")
					.Select(x => new Data { Name = (string)x.Attribute("name"), Value = Text(x, "value") }));
			}
			foreach (var style in e.Elements().Select(ParseStyle).Where(x => x != null))
				feature.AddStyle(style);
			return feature;
		}

		private static Geometry ParseGeometry(XElement e)
		{
			Geometry geometry;
			switch (e.Name.LocalName) {
				case "Point":
					geometry = new Dom.Point { Coordinate = Coordinates(Text(e, "coordinates")).FirstOrDefault() };
					break;
				case "LineString":
					geometry = new LineString { Coordinates = Coordinates(Text(e, "coordinates")) };
					break;
				case "LinearRing":
					geometry = new LinearRing { Coordinates = Coordinates(Text(e, "coordinates")) };
					break;
				case "Polygon":
					// Only the outer ring is read, so any innerBoundaryIs holes are dropped.
					// SharpKml keeps those as InnerBoundary elements.
					geometry = new Polygon { OuterBoundary = new OuterBoundary { LinearRing = (LinearRing)ParseGeometry(Child(Child(e, "outerBoundaryIs"), "LinearRing")) } };
					break;
				case "MultiGeometry":
					var multi = new MultipleGeometry();
					foreach (var child in e.Elements().Select(ParseGeometry).Where(x => x != null))
						multi.AddGeometry(child);
					geometry = multi;
					break;
				case "Model":
					geometry = new Model();
					break;
				// Only the coord elements are read. The when elements of a gx:Track are skipped,
				// while SharpKml's Track also holds those times.
				case "Track":
					var track = new Track();
					track.Coordinates.AddRange(e.Elements().Where(x => x.Name.LocalName == "coord")
						.Select(x => Coordinate(x.Value.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
					geometry = track;
					break;
				case "MultiTrack":
					var tracks = new MultipleTrack();
					foreach (var child in e.Elements().Where(x => x.Name.LocalName == "Track"))
						tracks.AddTrack((Track)ParseGeometry(child));
					geometry = tracks;
					break;
				default:
					return null;
			}
			geometry.Id = (string)e.Attribute("id");
			return geometry;
		}

		/// <summary>
		/// "lon,lat[,alt]" tuples separated by white space.
		/// </summary>
		private static CoordinateCollection Coordinates(string text) => new CoordinateCollection((text ?? "")
			.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
			.Select(x => Coordinate(x.Split(','))));

		private static Vector Coordinate(string[] parts)
		{
			double Part(int i) => double.Parse(parts[i], CultureInfo.InvariantCulture);
			return new Vector(Part(1), Part(0)) { Altitude = parts.Length > 2 ? Part(2) : (double?)null };
		}

		private static StyleSelector ParseStyle(XElement e)
		{
			StyleSelector selector;
			if (e.Name.LocalName == "StyleMap") {
				var map = new StyleMapCollection();
				foreach (var pair in e.Elements().Where(x => x.Name.LocalName == "Pair"))
					map.Add(new Pair {
						State = Text(pair, "key") == "highlight" ? StyleState.Highlight : StyleState.Normal,
						StyleUrl = Uri(Text(pair, "styleUrl"))
					});
				selector = map;
			} else if (e.Name.LocalName == "Style") {
				var icon = Child(e, "IconStyle");
				var label = Child(e, "LabelStyle");
				var line = Child(e, "LineStyle");
				var poly = Child(e, "PolyStyle");
				selector = new Style {
					Icon = icon == null ? null : ColorStyle(icon, new IconStyle {
						Scale = Double(icon, "scale"),
						Icon = Child(icon, "Icon") == null ? null : new IconStyle.IconLink(Uri(Text(Child(icon, "Icon"), "href")))
					}),
					Label = label == null ? null : ColorStyle(label, new LabelStyle { Scale = Double(label, "scale") }),
					Line = line == null ? null : ColorStyle(line, new LineStyle { Width = Double(line, "width") }),
					Polygon = poly == null ? null : ColorStyle(poly, new PolygonStyle { Fill = Bool(poly, "fill"), Outline = Bool(poly, "outline") })
				};
			} else {
				return null;
			}
			selector.Id = (string)e.Attribute("id");
			return selector;
		}

		private static T ColorStyle<T>(XElement e, T style) where T : ColorStyle
		{
			style.Id = (string)e.Attribute("id");
			var color = Text(e, "color");
			if (color != null)
				style.Color = new Color32(uint.Parse(color.TrimStart('#'), NumberStyles.HexNumber));
			var mode = Text(e, "colorMode");
			if (mode != null)
				style.ColorMode = mode == "random" ? ColorMode.Random : ColorMode.Normal;
			return style;
		}
	}
}
