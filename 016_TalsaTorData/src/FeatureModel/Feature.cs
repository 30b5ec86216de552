/*
 * A feature is a geometry with a style, a field collection and a set of XML attributes for
 * metadata, written and read through the Serializable<Feature> base. Selection lives in one
 * ItemState value, and IsSelected, IsEditing and IsDrawing are views over it. Geometry members
 * pass the call to Geometry and return false, empty or nothing when it is null. Before writing, an
 * empty Fields is set to null and the geometry and style get their own hooks; after writing or
 * reading, Fields is back to an empty collection. The internal Preserialize, PostSerialize and
 * PostDeserialize let a containing document run these hooks for each of its features.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
  /// <summary>
  /// Base of every feature: a geometry with a style, user fields, label text and metadata.
  /// Geometry work (hit tests, moves, projection) goes to the geometry.
  /// </summary>
  [Serializable]
  [XmlInclude(typeof(SimpleFeature))]
  [XmlInclude(typeof(PointFeature))]
  [XmlInclude(typeof(LineFeature))]
  [XmlInclude(typeof(PolygonFeature))]
  [XmlInclude(typeof(CircleFeature))]
  [XmlInclude(typeof(WaypointFeature))]
  [XmlInclude(typeof(RasterFeature))]
  [XmlInclude(typeof(FeatureGroup))]
  [XmlInclude(typeof(RouteFeature))]
  [XmlInclude(typeof(TrackFeature))]
  [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
  [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
  [DesignerCategory("code")]
  [DebuggerDisplay("Name={Name} Type={GetType().Name}")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class Feature : Serializable<Feature>, IFeature, IMetaData, ICloneable, INotifyPropertyChanged
  {
    /// <summary>
    /// Backing fields, so that the Geometry, Style and Fields setters can raise PropertyChanged;
    /// the auto-properties below raise nothing when set.
    /// </summary>
    private GeometryModel.Geometry geometryField;
    private Style styleField;
    private FieldCollection fieldsField;

    /// <summary>
    /// Every other constructor chains here, so each new feature starts with a fresh ID and a
    /// non-null, empty Fields.
    /// </summary>
    public Feature()
    {
      ID = Guid.NewGuid();
      Fields = new FieldCollection();
    }

    public Feature(string name) : this() => Name = name;

    /// <summary>Copies metadata (ID included), text, fields, style and a copy of the geometry</summary>
    public Feature(Feature other) : this()
    {
      // The ID that this() just made is then handled by CopyMetaData; the copy keeps the source's
      // ID per the summary, so call NewID when the copy must be told apart.
      this.CopyMetaData(other);
      Type = other.Type;
      Text = other.Text;
      Comment = other.Comment;
      Hidden = other.Hidden;
      HiddenSpecified = other.HiddenSpecified;
      ReadOnly = other.ReadOnly;
      // The style object is shared with the source, not copied, while Fields and Geometry get
      // their own instances.
      Style = other.Style;
      // A null source collection gives an empty one, so Fields is never null after copying.
      Fields = new FieldCollection(other.Fields ?? new FieldCollection());
      Geometry = other.Geometry?.Clone();
    }

    public Feature(GeometryModel.Geometry geometry) : this() => Geometry = geometry;

    public Feature(string name, GeometryModel.Geometry geometry, Style style) : this(name)
    {
      Geometry = geometry;
      Style = style;
    }

    #region Serialized data

    public GeometryModel.Geometry Geometry
    {
      get => geometryField;
      set { geometryField = value; RaisePropertyChanged("Geometry"); }
    }

    public Style Style
    {
      get => styleField;
      // CachedStyle is dropped so that nothing cached for the previous style is used with the new
      // one.
      set { styleField = value; CachedStyle = null; RaisePropertyChanged("Style"); }
    }

    [XmlArrayItem(IsNullable = false, Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public FieldCollection Fields
    {
      get => fieldsField;
      set { fieldsField = value; RaisePropertyChanged("Fields"); }
    }

    /// <summary>
    /// ID and the attributes below are plain auto-properties: setting them raises no
    /// PropertyChanged.
    /// </summary>
    [XmlAttribute] public Guid ID { get; set; }
    [XmlAttribute] public string Name { get; set; }

    /// <summary>User category of the feature</summary>
    [XmlAttribute] public string Type { get; set; }

    /// <summary>Label text; may hold {Property} templates</summary>
    [XmlAttribute] public string Text { get; set; }

    [XmlAttribute] public string Comment { get; set; }
    [XmlAttribute] public string Description { get; set; }
    [XmlAttribute] public string Source { get; set; }
    [XmlAttribute] public string Version { get; set; }
    [XmlAttribute] public DateTime Created { get; set; }
    /// <summary>
    /// By XmlSerializer convention, each ...Specified flag decides whether its attribute is written
    /// and is set true when the attribute is read; Created is left out of the XML unless
    /// CreatedSpecified is true.
    /// </summary>
    [XmlIgnore] public bool CreatedSpecified { get; set; }
    [XmlAttribute] public string CreatedBy { get; set; }
    [XmlAttribute] public DateTime Modified { get; set; }
    [XmlIgnore] public bool ModifiedSpecified { get; set; }
    [XmlAttribute] public string ModifiedBy { get; set; }
    [XmlAttribute] public bool Hidden { get; set; }
    [XmlIgnore] public bool HiddenSpecified { get; set; }
    /// <summary>
    /// With DefaultValue(false), XmlSerializer writes ReadOnly only when it is true.
    /// </summary>
    [XmlAttribute, DefaultValue(false)] public bool ReadOnly { get; set; }

    #endregion

    #region State

    /// <summary>
    /// Runtime state, ignored by the XML serializer.
    /// </summary>
    [XmlIgnore, Browsable(false)] public bool IsDirty { get; set; }
    [XmlIgnore, Browsable(false)] public object Tag { get; set; }
    [XmlIgnore, Browsable(false)] public IStyle CachedStyle { get; set; }
    [XmlIgnore, Browsable(false)] public ItemState State { get; set; }

    [XmlIgnore, Browsable(false)]
    public bool IsSelected
    {
      // Drawing and Editing count as selected. Setting true while Editing changes nothing, because
      // IsSelected is already true; setting false from Editing gives Default.
      get => State == ItemState.Selected || State == ItemState.Drawing || State == ItemState.Editing;
      set { if (value != IsSelected) State = value ? ItemState.Selected : ItemState.Default; }
    }

    [XmlIgnore, Browsable(false)]
    public bool IsEditing { get => State == ItemState.Editing; set => State = value ? ItemState.Editing : ItemState.Default; }

    [XmlIgnore, Browsable(false)]
    public bool IsDrawing { get => State == ItemState.Drawing; set => State = value ? ItemState.Drawing : ItemState.Default; }

    public void Select() => IsSelected = true;
    public void Unselect() => IsSelected = false;
    public void Edit(bool val) => IsEditing = val;
    public void Draw(bool val) => IsDrawing = val;

    #endregion

    #region Geometry

    /// <summary>The reference of a StyleRef style, else null</summary>
    [XmlIgnore, Browsable(false)]
    public string StyleRef => (Style as StyleModel.StyleRef)?.Ref;

    [XmlIgnore, ReadOnly(true)]
    public virtual string SRS => Geometry?.SRS;

    /// <summary>
    /// Without a geometry this is a new, default Extents, never null.
    /// </summary>
    [XmlIgnore, ReadOnly(true)]
    public virtual Extents Extents => Geometry?.Envelope ?? new Extents();

    [XmlIgnore, ReadOnly(true)]
    public virtual IReadOnlyList<IPointD> Points => Geometry == null ? new List<IPointD>() : GeometryHelper.GetPoints(Geometry);

    /// <summary>The first point, else the centre of the extents</summary>
    [XmlIgnore, ReadOnly(true)]
    public virtual Coordinate Location
    {
      get
      {
        // The first point keeps its Z and takes the feature's SRS; with no points this falls back
        // to the centre of Extents.
        var p = Points.FirstOrDefault();
        return p == null ? Extents.Center : new Coordinate(p.X, p.Y, p.Z, SRS);
      }
    }

    /// <summary>
    /// Without a geometry, hit tests return false and the edit and projection calls do nothing.
    /// </summary>
    public virtual bool Hit(IPointD projected, double threshold) => Geometry != null && Geometry.Hit(projected, threshold);
    public virtual bool Hit(Extents extents) => Geometry != null && Geometry.Hit(extents);
    public virtual void Project(IProjection projection) => Geometry?.Project(projection);
    public virtual void Add(IPointD point) => Geometry?.Add(point);
    public virtual void Move(IPointD point) => Geometry?.Move(point);
    public virtual void MoveAt(IPointD point, int index = 0) => Geometry?.MoveAt(point, index);
    public virtual void InsertAt(IPointD point, int index = 0) => Geometry?.InsertAt(point, index);
    public virtual void RemoveAt(int index) => Geometry?.RemoveAt(index);

    #endregion

    /// <summary>Gives the feature, and the features of a group, new IDs (for pasted copies)</summary>
    public void NewID()
    {
      // For a group, each member gets a new ID too, and nested groups recurse through the same
      // call.
      ID = Guid.NewGuid();
      (this as FeatureGroup)?.ForEach((Feature f) => f.NewID());
    }

    /// <summary>
    /// Equality goes through CompareIDBase, not through geometry, style or fields.
    /// </summary>
    public bool Equals(IFeature other) => this.CompareIDBase(other);

    object ICloneable.Clone() => Clone();

    IGeometry IFeature.Geometry { get => Geometry; set => Geometry = value as GeometryModel.Geometry; }
    /// <summary>
    /// A collection of another IFieldCollection type is wrapped in a new FieldCollection; null
    /// stays null. The geometry and style setters instead turn a value of the wrong type into null.
    /// </summary>
    IFieldCollection IFeature.Fields { get => Fields; set => Fields = value as FieldCollection ?? (value == null ? null : new FieldCollection(value)); }
    IStyle IHasStyle.Style { get => Style; set => Style = value as Style; }

    #region Serialization

    /// <summary>
    /// These hooks are internal so that a containing document can run them for each feature when it
    /// is serialized as a whole.
    /// </summary>
    internal void Preserialize() => OnPreSerialize();
    internal void PostDeserialize() => OnPostDeserialize();
    internal void PostSerialize() => OnPostSerialize();

    /// <summary>
    /// Prefixes for the data, geometry and style namespaces, so that nested elements are written
    /// with these short names.
    /// </summary>
    protected override XmlSerializerNamespaces Namespaces
    {
      get
      {
        var ns = new XmlSerializerNamespaces();
        ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
        ns.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
        ns.Add("tng", "http://PrideLix.ca/TalsaTor/Data/Geometry");
        ns.Add("tns", "http://PrideLix.ca/TalsaTor/Data/Style");
        return ns;
      }
    }

    protected override Feature OnPreSerialize()
    {
      this.PreSerializeMetaData();
      // An empty Fields is set to null so that no empty element is written. OnPostSerialize
      // restores it, so the pre- and post-serialize calls must be paired.
      if (Fields != null && Fields.Count == 0) Fields = null;
      Geometry?.PreSerialize();
      Style?.PreSerialize();
      return base.OnPreSerialize();
    }

    protected override void OnPostSerialize()
    {
      if (Fields == null) Fields = new FieldCollection();
      Geometry?.PostSerialize();
      Style?.PostSerialize();
      base.OnPostSerialize();
    }

    protected override Feature OnPostDeserialize()
    {
      // A file without a Fields element still yields an empty, non-null collection.
      if (Fields == null) Fields = new FieldCollection();
      Geometry?.PostDeserialize();
      Style?.PostDeserialize();
      return base.OnPostDeserialize();
    }

    #endregion

    /// <summary>
    /// The backing field is kept out of binary serialization, so subscribers are not written with
    /// the feature.
    /// </summary>
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }
}
