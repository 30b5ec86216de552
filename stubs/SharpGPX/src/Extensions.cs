// Stand-in for the SharpGPX library: the Garmin and Topografix style extensions TalsaTor reads.
using System;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace SharpGPX.GPX1_1.Garmin
{
	/// <summary>
	/// Garmin GpxExtensions v3 route/track extension: the display colour.
	/// </summary>
	public class DisplayColorExtension
	{
		public bool DisplayColorSpecified;
		public Color Color;
	}

	public static class GarminExtensions
	{
		public const string NS = "http://www.garmin.com/xmlschemas/GpxExtensions/v3";

		public static DisplayColorExtension GetGarminExt(this rteType rte) => Read(rte.extensions, "RouteExtension");

		public static DisplayColorExtension GetGarminExt(this trkType trk) => Read(trk.extensions, "TrackExtension");

		private static DisplayColorExtension Read(extensionsType extensions, string name)
		{
			var ext = extensions?.Any?.FirstOrDefault(x => x.LocalName == name && x.NamespaceURI == NS);
			if (ext == null)
				return null;
			var colour = ext.GetElementsByTagName("DisplayColor", NS).OfType<XmlElement>().FirstOrDefault();
			return new DisplayColorExtension {
				DisplayColorSpecified = colour != null,
				Color = colour == null ? Color.Empty : Color.FromName(colour.InnerText.Trim())
			};
		}
	}
}

namespace SharpGPX.GPX1_1.Topografix.GpxStyle
{
	/// <summary>
	/// Topografix gpx_style line: colour as RGB bytes.
	/// </summary>
	public class lineType
	{
		public byte[] color;
	}

	public static class GpxStyleExtensions
	{
		public const string NS = "http://www.topografix.com/GPX/gpx_style/0/2";

		public static lineType GetTopografixLine(this trkType trk)
		{
			var line = trk.extensions?.Any?.FirstOrDefault(x => x.LocalName == "line" && x.NamespaceURI == NS);
			var colour = line?.GetElementsByTagName("color", NS).OfType<XmlElement>().FirstOrDefault();
			if (colour == null)
				return null;
			var hex = colour.InnerText.Trim();
			return new lineType { color = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray() };
		}
	}
}
