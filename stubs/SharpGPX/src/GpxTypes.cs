// Stand-in for the SharpGPX library: the GPX 1.1 schema types (XmlSerializer classes, schema element order).
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace SharpGPX.GPX1_1
{
	[XmlRoot("gpx", Namespace = GpxClass.NS11)]
	[XmlType(Namespace = GpxClass.NS11)]
	public class gpxType
	{
		public metadataType metadata;
		[XmlElement("wpt")] public List<wptType> wpt = new List<wptType>();
		[XmlElement("rte")] public List<rteType> rte = new List<rteType>();
		[XmlElement("trk")] public List<trkType> trk = new List<trkType>();
		public extensionsType extensions;
		[XmlAttribute] public string version = "1.1";
		[XmlAttribute] public string creator;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class metadataType
	{
		public string name;
		public string desc;
		public personType author;
		public copyrightType copyright;
		[XmlElement("link")] public linkType[] link;
		public DateTime time;
		[XmlIgnore] public bool timeSpecified;
		public string keywords;
		/// <summary>
		/// The GPX 1.1 schema has a bounds element between keywords and extensions. This stub has
		/// no field for it, so the serializer skips any &lt;bounds&gt; when reading and never
		/// writes one.
		/// </summary>
		public extensionsType extensions;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class personType
	{
		public personType() { }

		public personType(string name, string email)
		{
			this.name = name;
			var at = email?.IndexOf('@') ?? -1;
			if (at > 0)
				this.email = new emailType { id = email.Substring(0, at), domain = email.Substring(at + 1) };
		}

		public string name;
		public emailType email;
		public linkType link;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class emailType
	{
		[XmlAttribute] public string id;
		[XmlAttribute] public string domain;

		public override string ToString() => id + "@" + domain;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class linkType
	{
		public string text;
		public string type;
		[XmlAttribute(DataType = "anyURI")] public string href;

		public override string ToString() => href;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class copyrightType
	{
		[XmlElement(DataType = "gYear")] public string year;
		[XmlElement(DataType = "anyURI")] public string license;
		[XmlAttribute] public string author;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class wptType
	{
		public decimal ele;
		[XmlIgnore] public bool eleSpecified;
		public DateTime time;
		[XmlIgnore] public bool timeSpecified;
		public decimal magvar;
		[XmlIgnore] public bool magvarSpecified;
		public decimal geoidheight;
		[XmlIgnore] public bool geoidheightSpecified;
		public string name;
		public string cmt;
		public string desc;
		public string src;
		[XmlElement("link")] public linkType[] link;
		public string sym;
		public string type;
		// Read as text: the serializer sets fixSpecified, which the GPX import reads, when a <fix> is present.
		public string fix;
		[XmlIgnore] public bool fixSpecified;
		[XmlElement(DataType = "nonNegativeInteger")] public string sat;
		public decimal hdop;
		[XmlIgnore] public bool hdopSpecified;
		public decimal vdop;
		[XmlIgnore] public bool vdopSpecified;
		public decimal pdop;
		[XmlIgnore] public bool pdopSpecified;
		public decimal ageofdgpsdata;
		[XmlIgnore] public bool ageofdgpsdataSpecified;
		[XmlElement(DataType = "integer")] public string dgpsid;
		public extensionsType extensions;
		[XmlAttribute] public decimal lat;
		[XmlAttribute] public decimal lon;
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class rteType
	{
		public string name;
		public string cmt;
		public string desc;
		public string src;
		[XmlElement("link")] public linkType[] link;
		/// <summary>
		/// The GPX 1.1 schema puts a number element before type in both rte and trk. This stub has
		/// no field for it here or in trkType, so a route or track number is dropped when reading.
		/// </summary>
		public string type;
		public extensionsType extensions;
		[XmlElement("rtept")] public List<wptType> rtept = new List<wptType>();
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class trkType
	{
		public string name;
		public string cmt;
		public string desc;
		public string src;
		[XmlElement("link")] public linkType[] link;
		public string type;
		public extensionsType extensions;
		[XmlElement("trkseg")] public List<trksegType> trkseg = new List<trksegType>();
	}

	[XmlType(Namespace = GpxClass.NS11)]
	public class trksegType
	{
		[XmlElement("trkpt")] public List<wptType> trkpt = new List<wptType>();
		public extensionsType extensions;
	}

	/// <summary>
	/// Elements from other schemas (Garmin, Topografix style), kept as XML.
	/// </summary>
	[XmlType(Namespace = GpxClass.NS11)]
	public class extensionsType
	{
		[XmlAnyElement] public XmlElement[] Any;
	}
}
