/*
 * Converts between XML text and XmlElement objects and collapses empty collections to null.
 * ToElements and ToXml are near inverses: a fragment of sibling elements becomes an array, and an
 * array becomes concatenated outer XML.
 */
using PrideLix.Utility;
using System;
using System.Xml;
using System.Diagnostics;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace TalsaTor.Data {
	internal static class Helper {

		internal static XmlElement ToElement(string xml) {
			if (StringHelper.IsNullOrEmpty(xml))
				return null;
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document.DocumentElement;
		}

		internal static XmlElement[] ToElements(string xml) {
			try {
				if (StringHelper.IsNullOrEmpty(xml))
					return null;
				// A fragment such as "<a/><b/>" has two roots and would not load alone, so it is
				// wrapped in one parent and the parent's children are returned.
				string outerXml = "<outer>" + xml + "</outer>";
				XmlDocument document = new XmlDocument();
				document.LoadXml(outerXml);
				// Any non-element child, such as text, makes the cast throw, so the catch returns
				// null.
				return document.DocumentElement.ChildNodes.Cast<XmlElement>().ToArray();
			}
			catch (Exception e) {
				Trace.TraceError("Error parsing Xml Elements from string:\r\n{0}\r\n{1}", xml, e);
				return null;
			}
		}

		internal static string ToXml(XmlElement[] elements) {
			if (elements == null || elements.Length == 0)
				return string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			elements.ToList().ForEach(x => sb.Append(x.OuterXml));
			return sb.ToString();
		}

		/// <summary>
		/// Passed by ref so the caller's own variable is set to null when the collection is empty.
		/// </summary>
		internal static void TrimCollection(ref ICollection collection) {
			if (collection != null && collection.Count == 0)
				collection = null;
		}

	}

}
