// Stand-in for the SharpKml library: KML/KMZ loading and the element helpers TalsaTor calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using SharpKml.Dom;

namespace SharpKml.Engine
{
	/// <summary>
	/// A parsed KML document.
	/// </summary>
	public sealed class KmlFile
	{
		private KmlFile(Element root)
		{
			Root = root;
		}

		public Element Root { get; }

		public static KmlFile Load(Stream stream) => new KmlFile(KmlParser.Parse(XDocument.Load(stream).Root));

		public static KmlFile Load(TextReader reader) => new KmlFile(KmlParser.Parse(XDocument.Load(reader).Root));

		public static KmlFile Create(Element root, bool duplicates) => new KmlFile(root);

		/// <summary>
		/// The Style or StyleMap with the given id, or null.
		/// </summary>
		public StyleSelector FindStyle(string id) => Root.Flatten().OfType<StyleSelector>().FirstOrDefault(x => x.Id == id);
	}

	/// <summary>
	/// A KMZ archive, read into memory when opened.
	/// </summary>
	public sealed class KmzFile
	{
		private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

		public IEnumerable<string> Files => files.Keys;

		public static KmzFile Open(Stream stream)
		{
			var kmz = new KmzFile();
			using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
				foreach (var entry in zip.Entries.Where(x => x.Name.Length > 0))
					using (var data = entry.Open())
					using (var buffer = new MemoryStream()) {
						data.CopyTo(buffer);
						kmz.files[entry.FullName] = buffer.ToArray();
					}
			return kmz;
		}

		/// <summary>
		/// The first .kml file in the archive (doc.kml by convention), or null.
		/// </summary>
		public KmlFile GetDefaultKmlFile()
		{
			var name = files.Keys.FirstOrDefault(x => x.EndsWith(".kml", StringComparison.OrdinalIgnoreCase));
			return name == null ? null : KmlFile.Load(new MemoryStream(files[name]));
		}

		public byte[] ReadFile(string path) => files.TryGetValue(path, out var data) ? data : null;
	}

	public static class ElementExtensions
	{
		/// <summary>
		/// The element followed by all its descendants, depth first.
		/// </summary>
		public static IEnumerable<Element> Flatten(this Element element) => new[] { element }.Concat(element.Children.SelectMany(Flatten));
	}
}
