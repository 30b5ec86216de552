// Stand-in for the SharpGPX library: GPX 1.1 read and write with the members TalsaTor calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using SharpGPX.GPX1_1;

namespace SharpGPX
{
	public enum GpxVersion { Gpx10, Gpx11 }

	/// <summary>
	/// A GPX document: metadata, waypoints, routes and tracks.
	/// </summary>
	public class GpxClass
	{
		internal const string NS10 = "http://www.topografix.com/GPX/1/0";
		internal const string NS11 = "http://www.topografix.com/GPX/1/1";

		private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(gpxType));

		private readonly gpxType gpx;

		public GpxClass(GpxVersion version = GpxVersion.Gpx11) : this(new gpxType()) { }

		private GpxClass(gpxType gpx)
		{
			this.gpx = gpx;
		}

		public string Creator { get => gpx.creator; set => gpx.creator = value; }

		public metadataType Metadata { get => gpx.metadata; set => gpx.metadata = value; }

		public List<wptType> Waypoints => gpx.wpt;

		public List<rteType> Routes => gpx.rte;

		public List<trkType> Tracks => gpx.trk;

		/// <summary>
		/// True when the file's root is a GPX 1.0 or 1.1 &lt;gpx&gt; element.
		/// </summary>
		public static bool CheckFile(string path)
		{
			try {
				using (var reader = XmlReader.Create(path)) {
					reader.MoveToContent();
					return reader.LocalName == "gpx" && (reader.NamespaceURI == NS10 || reader.NamespaceURI == NS11);
				}
			} catch (XmlException) {
				return false;
			}
		}

		/// <summary>
		/// Reads a GPX 1.1 file; a 1.0 file is read with its elements moved to the 1.1 namespace.
		/// </summary>
		public static GpxClass FromFile(string path)
		{
			var doc = XDocument.Load(path);
			if (doc.Root.Name.Namespace == NS10) {
				doc.Root.Attributes().Where(a => a.IsNamespaceDeclaration && a.Value == NS10).Remove();
				foreach (var e in doc.Root.DescendantsAndSelf().Where(x => x.Name.Namespace == NS10))
					e.Name = XName.Get(e.Name.LocalName, NS11);
			}

			using (var reader = doc.CreateReader()) {
				var gpx = (gpxType)Serializer.Deserialize(reader);
				gpx.metadata = gpx.metadata ?? new metadataType();
				return new GpxClass(gpx);
			}
		}

		/// <summary>
		/// Waypoints, routes, route points, tracks and track points.
		/// </summary>
		public int CountElements() => gpx.wpt.Count
			+ gpx.rte.Sum(r => r.rtept.Count + 1)
			+ gpx.trk.Sum(t => t.trkseg.Sum(s => s.trkpt.Count) + 1);

		/// <summary>
		/// Writes the document as GPX 1.1 XML.
		/// </summary>
		public void ToStream(Stream stream)
		{
			var ns = new XmlSerializerNamespaces();
			ns.Add("", NS11);
			using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
				Serializer.Serialize(writer, gpx, ns);
		}
	}
}
