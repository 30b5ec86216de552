using PrideLix.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>Geometry class representing core geometry concepts</summary>
	[Serializable()]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[DebuggerDisplay("Type={GetType().Name} SRS={SRS}")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	#pragma warning disable 1591
	[DesignerCategoryAttribute("code")]
	[XmlInclude(typeof(Surface))]
	[XmlInclude(typeof(Polygon))]
	[XmlInclude(typeof(Curve))]
	[XmlInclude(typeof(Circle))]
	[XmlInclude(typeof(LineString))]
	[XmlInclude(typeof(LinearRing))]
	[XmlInclude(typeof(Line))]
	[XmlInclude(typeof(Point))]
	[XmlInclude(typeof(Raster))]
	[XmlInclude(typeof(Geometries))]
	[XmlInclude(typeof(MultiLineString))]
	[XmlInclude(typeof(MultiSurface))]
	[XmlInclude(typeof(MultiPolygon))]
	[XmlInclude(typeof(MultiPoint))]
	public class Geometry : Serializable<Geometry>, IEquatable<Geometry>, IGeometry, ICloneable, ISpatialRef, INotifyPropertyChanged {
	#pragma warning restore 1591

		protected Extents m_envelope;

		private string sRSField;

		/// <summary>Default constructor</summary>
		public Geometry() {}

		/// <summary>Constructor with spatial refrence system</summary>
		/// <param name="srs">SRS</param>
		public Geometry(string srs) : this() => SRS = srs;

		/// <summary>Copy Constructor</summary>
		/// <param name="geometry">Copy</param>
		public Geometry(Geometry geometry) : this(geometry.SRS) {}

		/// <summary>Calculates and returns the envelop</summary>
		/// <returns>Extent of the geometry</returns>
		protected virtual Extents CalculateExtents() => m_envelope = new Extents();

		/// <summary>Envelope of the geometry, if not exists it will try to calculate, will store the value in
		/// the geometry object.
		/// </summary>
		[XmlIgnore]
		public virtual Extents Envelope {
			get => !m_envelope.IsNullOrEmpty() ? m_envelope : m_envelope = CalculateExtents();
			set => m_envelope = value;
		}

		/// <summary>True if the geometry is simple, i.e. if the geometry does not have any endpoints other than the start/end point,
		/// does not pass through the same point twice and does not have curves passing through other curves endpoints.</summary>
		public virtual bool IsSimple => true;

		/// <summary>Dimensions of the geometry</summary>
		public virtual int Dimension { get; }

		/// <summary>Dimension of each coordinate</summary>
		public virtual int CoordinateDimension { get; }

		/// <summary>Boundary of the geometry</summary>
		public virtual Geometry Boundary() => null;

		public virtual void Move(IPointD point)                  { }
		public virtual void MoveAt(IPointD point, int index = 0) { }

		public virtual void Add(IPointD point)                    { }
		public virtual void InsertAt(IPointD point, int index = 0) { }

		public virtual void RemoveAt(int index)       { }
		public virtual bool Hit(Point point, double threshold) => false;

		public bool Hit(IPointD projected, double threshold) => Hit(projected.ToPoint(), threshold);

		public bool Hit(Extents extents) => Envelope.IntersectsWith(extents);

		/// <summary>Projects the geometry to a new projection and resets the envelope.</summary>
		public virtual void Project(IProjection projection) => m_envelope = null;

		/// <summary>Represents an empty geometry object</summary>
		public static Geometry Empty => new Geometry();

		/// <summary>True if this is considered to be an empty <see cref="Geometry">geometry</see> object</summary>
		public virtual bool IsEmpty => Equals(this, Empty);

		/// <summary>Equals override</summary>
		/// <param name="other">Object to compare with</param>
		/// <returns>True if euqal else false</returns>
		public override bool Equals(Geometry other) {
			if (other         == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return SRS == other.SRS;
		}

		/// <summary>Equals override</summary>
		/// <param name="other">Object to compare with</param>
		/// <returns>True if euqal else false</returns>
		public override bool Equals(object other) => Equals(other as Geometry);

		/// <summary>Used when Dictionary&lt;K,T&gt; or HashSet&lt;T&gt; is used to generate a key.</summary>
		/// <returns>A computed key</returns>
		public override int GetHashCode() => base.GetHashCode();

		#region Serialization

		internal Geometry PreSerialize() => OnPreSerialize();
		internal void     PostSerialize() => OnPostSerialize();
		internal Geometry PostDeserialize() => OnPostDeserialize();

		#endregion

		protected override XmlSerializerNamespaces Namespaces {
			get {
				XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
				namespaces.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
				namespaces.Add("geo", "http://PrideLix.ca/TalsaTor/Data/Geometry");
				namespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
				return namespaces;
			}
		}

		#region Implementation of INotifyPropertyChanged

		/// <inheritdoc/>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised the property changed event
		/// </summary>
		/// <param name="propertyName">the name of the property</param>
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		/// <summary>Spatial reference system of the geometry</summary>
		[XmlAttribute]
		public string SRS {
			get {
				return sRSField;
			}
			set {
				sRSField = value;
				RaisePropertyChanged("SRS");
			}
		}
	}

	#region Geometries

	/// <summary>
	/// Multi<see cref="Geometry"/> class
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	#pragma warning disable 1591
	[DesignerCategoryAttribute("code")]
	[XmlInclude(typeof(MultiLineString))]
	[XmlInclude(typeof(MultiSurface))]
	[XmlInclude(typeof(MultiPolygon))]
	[XmlInclude(typeof(MultiPoint))]
	public class Geometries : Geometry, IEquatable<Geometries>, ICloneable {
	#pragma warning restore 1591

		private GeometryCollection collectionField;

		/// <summary>Default constructor</summary>
		public Geometries() {}

		/// <summary>Copy constructor</summary>
		/// <param name="geometries">Copy</param>
		public Geometries(Geometries geometries) : base(geometries) {
			AddRange(geometries.Collection);
		}

		/// <summary>Constructor with a collection of geometries</summary>
		/// <param name="geometries">Collection</param>
		public Geometries(IEnumerable<Geometry> geometries) => AddRange(geometries);

		/// <summary>Count of geometries within</summary>
		public int Count => Collection?.Count ?? 0;

		/// <summary>Adds a geometry to the collection</summary>
		/// <param name="geometry">Geometry object</param>
		public virtual void Add(Geometry geometry) {
			if (Collection == null) Collection = new GeometryCollection();
			if (Collection.Count != 0 && Collection.First().SRS != geometry.SRS) {
				Trace.TraceError("GeometryCollection.Add: geometry being added does not have the same SRS as the colection");
				return;
			}
			Collection.Add(geometry);
			SRS      = Collection.First().SRS;
			Envelope = null;
		}

		/// <summary>True if empty else false</summary>
		public override bool IsEmpty => Collection == null || Collection.All(x => x.IsEmpty);

		/// <summary>Adds a range of geometries to the collection</summary>
		/// <param name="geometries">Collection</param>
		public virtual void AddRange(IEnumerable<Geometry> geometries) {
			if (geometries == null || geometries.Count() == 0) return;
			if (!geometries.CheckSameSRS()) {
				Trace.TraceError("GeometryCollection.Add: adding points that don't have all the same SRS values");
				return;
			}
			if (Collection == null) {
				Collection = new GeometryCollection(geometries);
				SRS        = Collection.First().SRS;
			}
			else {
				if (Collection.Count != 0 && Collection.First().SRS != geometries.First().SRS) {
					Trace.TraceError("Curve.AddRange: adding points that don't match the collection's SRS");
					return;
				}
				Collection.AddRange(geometries);
			}
			Envelope = null;
		}

		/// <summary>Projects the geometry to the passed in projection type</summary>
		/// <param name="projection">Projection</param>
		public override void Project(IProjection projection) {
			m_envelope = null;
			Collection?.ForEach(g => g.Project(projection));
			SRS      = Collection?.FirstOrDefault()?.SRS ?? SRS;
			Envelope = null;
		}

		/// <summary>True if the point was a hit</summary>
		/// <param name="point">Point</param>
		/// <param name="threshold">Threshold</param>
		public override bool Hit(Point point, double threshold) =>
			Envelope.Contains(point) && Collection != null && Collection.Any(x => x.Hit(point, threshold));

		/// <summary>Calculates the <see cref="Extents"/> for all the geometries in the collection</summary>
		protected override Extents CalculateExtents() => Collection == null ? new Extents() : Collection.Select(x => x.Envelope).UnionAll();

		/// <summary>Moves the geometry by the point value</summary>
		/// <param name="point">Point representing the offset</param>
		public override void Move(IPointD point) {
			if (point is ISpatialRef && ((ISpatialRef) point).SRS != SRS) return;
			Collection?.ForEach(x => x.Move(point));
			Envelope = null;
		}

		/// <summary>Moves the geometry at a point or index by the value in point as the offset</summary>
		/// <param name="offset">Point representing the offset</param>
		/// <param name="index">Index of the geometry</param>
		public override void MoveAt(IPointD offset, int index = 0) {
			if (offset is ISpatialRef && ((ISpatialRef) offset).SRS != SRS) return;
			if (Count <= index) return;
			Collection[index].Move(offset);
			Envelope = null;
		}

		/// <summary>Removes a point or points at the index</summary>
		/// <param name="index">Index</param>
		public override void RemoveAt(int index) {
			if (Count <= index) return;
			Collection.RemoveAt(index);
			Envelope = null;
		}

		/// <summary>Wrapper around IList.Insert to check the SRS before insertion</summary>
		/// <param name="geometry">Insert geometry into collection.</param>
		public void InsertAt(Geometry geometry, int index = 0) {
			if (Collection == null) Collection = new GeometryCollection();
			if (Collection.Count != 0 && Collection.First().SRS != geometry.SRS) {
				Trace.TraceError("GeometryCollection.Add: geometry being added does not have the same SRS as the colection");
				return;
			}
			Collection.Insert(index, geometry);
			SRS      = Collection.First().SRS;
			Envelope = null;
		}

		/// <summary>Clones this object (shallow copy)</summary>
		public override Geometry Clone() => new Geometries(this);

		/// <summary>Geometries comparator</summary>
		/// <param name="other">Geometries to compare to</param>
		/// <returns>True if equal else false</returns>
		public bool Equals(Geometries other) {
			if ((object) other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return Collection.Equals(other.Collection);
		}

		/// <summary>Geometries comparator</summary>
		/// <param name="obj">Object to compare to</param>
		/// <returns>True if qequal else false</returns>
		public override bool Equals(object obj) => Equals(obj as Geometries);

		/// <summary>Implements the GetHashCode from the IStructuralEquatable</summary>
		public override int GetHashCode() => Collection.Aggregate(0, (acc, pt) => acc = acc ^ pt.GetHashCode());

		#region Serialization

		protected override Geometry OnPostDeserialize() {
			Collection?.ForEach(x => x.PostDeserialize());
			return base.OnPostDeserialize();
		}

		protected override Geometry OnPreSerialize() {
			Collection?.ForEach(x => x.PreSerialize());
			return base.OnPreSerialize();
		}

		protected override void OnPostSerialize() {
			Collection?.ForEach(x => x.PostSerialize());
			base.OnPostSerialize();
		}

		#endregion

		/// <summary>The geometries held by this object</summary>
		[XmlArrayItem(IsNullable = false)]
		public GeometryCollection Collection {
			get {
				return collectionField;
			}
			set {
				collectionField = value;
				RaisePropertyChanged("Collection");
			}
		}
	}
	#endregion

	#region GeometryCollection

	/// <summary>A simple collection of Geometries</summary>
	[Serializable()]
	#pragma warning disable 1591
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	public class GeometryCollection : List<Geometry>, IEquatable<GeometryCollection> {
	#pragma warning restore 1591
		public GeometryCollection() {}

		public GeometryCollection(IEnumerable<Geometry> collection) : base(collection) {}

		public GeometryCollection(int count) : base(count) {}

		public bool Equals(GeometryCollection other) {
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			if (!(Count == other.Count)) return false;
			for (int i = 0; i < Count; i++)
				if (!Equals(base[i], other[i])) return false;
			return true;
		}
		public override bool Equals(object obj)       => Equals(obj as GeometryCollection);
		public override int  GetHashCode()            => this.Aggregate(0, (acc, pt) => acc = acc ^ pt.GetHashCode());
	}
	#endregion
}
