/*
 * Provides KML helpers: emptiness tests and a default scale for SharpKml styles, loaders that
 * fetch KML or KMZ from a URL with optional basic authentication, and a namespace fixer.
 * FixDocument rewrites a local KML file whose root is not in the OGC KML 2.2 namespace into a copy
 * that is, using MoveToNamespace to rebuild the element tree.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using PrideLix.Utility;
using SharpKml.Dom;
using SharpKml.Engine;
using TalsaTor.Common;

namespace TalsaTor.Kml
{
	public static class KmlHelper
	{
		public static bool IsNullOrEmpty (this PolygonStyle polygonStyle)
		{
			// Counts as empty when nothing is set and Fill is not true, or whenever Outline is
			// explicitly false. For example, a style with a colour but Outline=false is still
			// treated as empty.
			return polygonStyle == null || (!polygonStyle.Color.HasValue && !polygonStyle.ColorMode.HasValue && polygonStyle.Fill != true && !polygonStyle.Outline.HasValue) || polygonStyle.Outline == false;
		}

		public static bool IsNullOrEmpty (this LabelStyle labelStyle)
		{
			// Empty means no colour, no colour mode and a scale that is null or 0.
			return labelStyle == null || (!labelStyle.Color.HasValue && labelStyle.Scale.GetValueOrDefault () == 0 && !labelStyle.ColorMode.HasValue);
		}

		public static double GetScale (this LabelStyle style)
		{
			var scale = style.Scale.GetValueOrDefault (1);
			// Treats a missing or zero scale as 1. A scale of 2.5 is returned as 2.5.
			return scale == 0 ? 1 : scale;
		}

		public static KmlFile LoadFromUrl (string url, string userName = null, string password = null)
		{
			// KML is tried first because LoadKmlFromUrl turns any failure into null. An exception
			// from the KMZ attempt reaches the caller.
			return LoadKmlFromUrl (url, userName, password) ?? LoadKmzFromUrl (url, userName, password);
		}

		public static KmlFile LoadKmzFromUrl (string url, string userName, string password)
		{
			using (var client = new WebClient ())
			{
				// The basic auth header is sent only when both a user name and a password are
				// given.
				if (!userName.IsNullOrEmpty () && !password.IsNullOrEmpty ()) client.SetBasicAuthHeader (userName, password);
				return KmzFile.Open (client.OpenRead (url)).GetDefaultKmlFile ();
			}
		}

		public static KmlFile LoadKmlFromUrl (string url, string userName, string password)
		{
			KmlFile file;
			try
			{
				using (var client = new WebClient ())
				{
					// Here either credential alone is enough to send the basic auth header.
					if (!userName.IsNullOrEmpty () || !password.IsNullOrEmpty ()) client.SetBasicAuthHeader (userName, password);
					file = KmlFile.Load (client.OpenRead (url));
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.TraceError ("KmlHelper.LoadKmlFromUrl: \r\n{0}", e);
				return null;
			}
			return file;
		}

		/// <summary>
		/// Returns the original path for names ending in "kmz", for files already in the 2.2
		/// namespace, and on any error. Otherwise it returns the path of the rewritten copy.
		/// </summary>
		public static string FixDocument(string connection)
		{
			try
			{
				if (connection.EndsWith("kmz")) return connection;
				XmlDocument document = new XmlDocument();
				// With no resolver, loading does not fetch external resources such as DTDs.
				document.XmlResolver = null;
				document.Load(connection);
				if (document.DocumentElement.NamespaceURI == "http://www.opengis.net/kml/2.2") return connection;
				// The root is rebuilt rather than edited because an existing element's namespace
				// cannot be changed in place.
				document.ReplaceChild(MoveToNamespace(document.DocumentElement, document.DocumentElement.NamespaceURI, "http://www.opengis.net/kml/2.2"), document.DocumentElement);
				document.DocumentElement.RemoveAttribute("xmlns");
				// The xmlns attribute is reset so the saved root declares the 2.2 namespace as its
				// default.
				document.DocumentElement.SetAttribute("xmlns", "http://www.opengis.net/kml/2.2");
				// The copy keeps the source file name under {TalsaTorTemp}\Kml, so a later file
				// with the same name overwrites it.
				var path = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "Kml", Path.GetFileName(connection));
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				document.Save(path);
				return path;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.TraceError ("KmlHelper.FixDocument: Error attempting to fix the namespace of \"{0}\":\r\n{1}", connection, ex);
				return connection;
			}
		}

		/// <summary>
		/// Works recursively. Elements in oldNs are recreated with the same prefix and local name
		/// in newNs, and their declaration of oldNs is dropped. Elements in other namespaces get a
		/// shallow clone, which keeps their attributes. Non-element nodes are deep-cloned as they
		/// are.
		/// </summary>
		private static XmlNode MoveToNamespace(XmlNode node, string oldNs, string newNs)
		{
			if (node.NodeType != XmlNodeType.Element) return node.CloneNode(true);
			XmlElement copy;
			if (node.NamespaceURI == oldNs)
			{
				copy = node.OwnerDocument.CreateElement(node.Prefix, node.LocalName, newNs);
				foreach (XmlAttribute attr in node.Attributes)
				{
					if (attr.NamespaceURI == "http://www.w3.org/2000/xmlns/" && attr.Value == oldNs) continue;
					copy.SetAttributeNode((XmlAttribute)attr.CloneNode(true));
				}
			}
			else copy = (XmlElement)node.CloneNode(false);
			// Children that inherit the default namespace are moved too: under a 2.1 root, a child
			// Placemark also ends up in 2.2.
			foreach (XmlNode child in node.ChildNodes) copy.AppendChild(MoveToNamespace(child, oldNs, newNs));
			return copy;
		}
	}
}
