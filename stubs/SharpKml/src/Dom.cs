// Stand-in for the SharpKml library: the KML 2.2 DOM types TalsaTor calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SharpKml.Base;

namespace SharpKml.Dom
{
	/// <summary>
	/// Base of every KML element; Children lists the elements it holds.
	/// </summary>
	public abstract class Element
	{
		public virtual IEnumerable<Element> Children => Enumerable.Empty<Element>();

		protected static IEnumerable<Element> Of(params Element[] elements) => elements.Where(x => x != null);
	}

	public abstract class KmlObject : Element
	{
		public string Id { get; set; }
		public string TargetId { get; set; }
	}

	public sealed class Kml : Element
	{
		public Feature Feature { get; set; }

		public override IEnumerable<Element> Children => Of(Feature);
	}

	public sealed class Description
	{
		public string Text { get; set; }
	}

	public sealed class Data
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}

	public sealed class ExtendedData
	{
		public List<Data> Data { get; } = new List<Data>();
	}

	public abstract class TimePrimitive : KmlObject { }

	public sealed class Timestamp : TimePrimitive
	{
		public DateTime? When { get; set; }
	}

	public abstract class Feature : KmlObject
	{
		private readonly List<StyleSelector> styles = new List<StyleSelector>();

		public string Name { get; set; }
		public Description Description { get; set; }
		public TimePrimitive Time { get; set; }
		public Atom.Author AtomAuthor { get; set; }
		public Uri StyleUrl { get; set; }
		public ExtendedData ExtendedData { get; set; }
		public IEnumerable<StyleSelector> Styles => styles;

		public void AddStyle(StyleSelector style) => styles.Add(style);

		/// <summary>
		/// Only the styles count as a feature's children here, and Placemark adds only its
		/// geometry. SharpKml lists every child element it holds, such as time, link, icon or
		/// bounds, so Flatten and FindStyle on this stub reach fewer elements.
		/// </summary>
		public override IEnumerable<Element> Children => styles;
	}

	public abstract class Container : Feature
	{
		private readonly List<Feature> features = new List<Feature>();

		public IEnumerable<Feature> Features => features;

		public void AddFeature(Feature feature) => features.Add(feature);

		public override IEnumerable<Element> Children => base.Children.Concat(features);
	}

	public sealed class Document : Container { }

	public sealed class Folder : Container { }

	public sealed class Placemark : Feature
	{
		public Geometry Geometry { get; set; }

		public override IEnumerable<Element> Children => base.Children.Concat(Of(Geometry));
	}

	public class Link : KmlObject
	{
		public Uri Href { get; set; }
	}

	public sealed class Icon : Link { }

	public sealed class NetworkLink : Feature
	{
		public Link Link { get; set; }
	}

	public sealed class LatLonBox : KmlObject
	{
		public double? North { get; set; }
		public double? South { get; set; }
		public double? East { get; set; }
		public double? West { get; set; }
	}

	public abstract class Overlay : Feature
	{
		public Icon Icon { get; set; }
	}

	public sealed class GroundOverlay : Overlay
	{
		public LatLonBox Bounds { get; set; }
	}

	// Geometry

	public abstract class Geometry : KmlObject { }

	public sealed class Model : Geometry { }

	public sealed class Point : Geometry
	{
		public Vector Coordinate { get; set; }
	}

	public sealed class CoordinateCollection : List<Vector>
	{
		public CoordinateCollection() { }

		public CoordinateCollection(IEnumerable<Vector> points) : base(points) { }
	}

	public sealed class LineString : Geometry
	{
		public CoordinateCollection Coordinates { get; set; }
	}

	public sealed class LinearRing : Geometry
	{
		public CoordinateCollection Coordinates { get; set; }
	}

	public sealed class OuterBoundary : Element
	{
		public LinearRing LinearRing { get; set; }

		public override IEnumerable<Element> Children => Of(LinearRing);
	}

	public sealed class Polygon : Geometry
	{
		public OuterBoundary OuterBoundary { get; set; }

		public override IEnumerable<Element> Children => Of(OuterBoundary);
	}

	public sealed class MultipleGeometry : Geometry
	{
		private readonly List<Geometry> geometry = new List<Geometry>();

		public IReadOnlyCollection<Geometry> Geometry => geometry;

		public void AddGeometry(Geometry item) => geometry.Add(item);

		public override IEnumerable<Element> Children => geometry;
	}

	// Styles

	public enum ColorMode { Normal, Random }

	public enum StyleState { Normal, Highlight }

	public abstract class StyleSelector : KmlObject { }

	public sealed class Style : StyleSelector
	{
		public IconStyle Icon { get; set; }
		public LabelStyle Label { get; set; }
		public LineStyle Line { get; set; }
		public PolygonStyle Polygon { get; set; }
	}

	public sealed class Pair : KmlObject
	{
		public StyleState? State { get; set; }
		public Uri StyleUrl { get; set; }
	}

	public sealed class StyleMapCollection : StyleSelector, IEnumerable<Pair>
	{
		private readonly List<Pair> pairs = new List<Pair>();

		public void Add(Pair pair) => pairs.Add(pair);

		public IEnumerator<Pair> GetEnumerator() => pairs.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public abstract class ColorStyle : KmlObject
	{
		public Color32? Color { get; set; }
		public ColorMode? ColorMode { get; set; }
	}

	public sealed class IconStyle : ColorStyle
	{
		public IconLink Icon { get; set; }
		public double? Scale { get; set; }

		public sealed class IconLink : KmlObject
		{
			public IconLink(Uri href)
			{
				Href = href;
			}

			public Uri Href { get; set; }
		}
	}

	public sealed class LabelStyle : ColorStyle
	{
		public double? Scale { get; set; }
	}

	public sealed class LineStyle : ColorStyle
	{
		public double? Width { get; set; }
	}

	public sealed class PolygonStyle : ColorStyle
	{
		public bool? Fill { get; set; }
		public bool? Outline { get; set; }
	}
}

namespace SharpKml.Dom.Atom
{
	public sealed class Author
	{
		public string Name { get; set; }
	}
}

namespace SharpKml.Dom.GX
{
	public sealed class Track : Geometry
	{
		public List<Vector> Coordinates { get; } = new List<Vector>();
	}

	public sealed class MultipleTrack : Geometry
	{
		private readonly List<Track> tracks = new List<Track>();

		public IEnumerable<Track> Tracks => tracks;

		public void AddTrack(Track track) => tracks.Add(track);

		public override IEnumerable<Element> Children => tracks;
	}
}
