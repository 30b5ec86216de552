using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Geographic.Shapes;

namespace TalsaTor.Data.FeaturesV1
{
    [XmlInclude(typeof(AggregateFeature))]
    [XmlInclude(typeof(ComplexMultilineFeature))]
    [XmlInclude(typeof(MultilineFeature))]
    [XmlInclude(typeof(ComplexLineFeature))]
    [XmlInclude(typeof(MultipointFeature))]
    [XmlInclude(typeof(SimpleFeature))]
    [XmlInclude(typeof(PolygonFeature))]
    [XmlInclude(typeof(LineFeature))]
    [XmlInclude(typeof(PointFeature))]
    [XmlInclude(typeof(CircleFeature))]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable, DebuggerDisplay("Name = {Name}"),TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class Feature : Serializable<Feature>,INotifyPropertyChanged,IFeature,IMetaData,IHasExtents,ICloneable
    {
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private FieldCollection fieldsField;
        private Style styleField;
        private Extents boundsField;
        private System.Guid idField;
        private string nameField;
        private string refField;

        [XmlArrayItem(IsNullable = false)]
        public FieldCollection Fields
        {
            get => fieldsField;
            set
            {
                fieldsField = value;
                RaisePropertyChanged("Fields");
            }
        }

        public Style Style
        {
            get => styleField;
            set
            {
                styleField = value;
                RaisePropertyChanged("Style");
            }
        }

        public virtual Extents Bounds
        {
            get => boundsField;
            set
            {
                boundsField = value;
                RaisePropertyChanged("Bounds");
            }
        }

        [XmlAttributeAttribute()]
        public System.Guid ID
        {
            get => idField;
            set
            {
                idField = value;
                RaisePropertyChanged("ID");
            }
        }

        [XmlAttributeAttribute()]
        public string Name
        {
            get => nameField;
            set
            {
                nameField = value;
                RaisePropertyChanged("Name");
            }
        }

        [XmlAttributeAttribute()]
        public string Ref
        {
            get => refField;
            set
            {
                refField = value;
                RaisePropertyChanged("Ref");
            }
        }
        #region Metadata-items
        /// <summary>
        /// Location of the feature as a coordinate
        /// </summary>
        [XmlIgnore, Category("Data"), Description("Geographical coordinates of the feature")]
        public virtual Coordinate Location
        {
            get => Bounds.Center;
            set { }
        }

        [XmlIgnore, Browsable(false)]
        public bool? OwnerDraw
        {
            get => Fields.Get<bool>(false, "OwnerDraw");
            set => Fields.Set(value, "OwnerDraw");
        }
        /// <summary>
        /// Date and time of metadata
        /// </summary>
        [XmlIgnore, Category("Data"), Description("Date/Time information associated with the feature, often when the feature was recorded"), Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? DateTime
        {
            get => Fields?.Get<DateTime?>(null, "DateTime");
            set => Fields.Set(value, "DateTime");
        }
        /// <summary>
        /// Display text or label
        /// </summary>
        [XmlIgnore, Category("Data"), Description("The text displayed in the user interface"), Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string Text
        {
            get => Fields?.Get<string>("Text", null);
            set => Fields.Set("Text", value);
        }

        [XmlIgnore]
        public object Tag { get; set; }
        /// <summary>
        /// Comment, usually documentation , code or other not visible information
        /// </summary>
        [XmlIgnore, Category("Data"), Description("Documentation, notes or comments not usually visible in the user interface"), Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string Comment
        {
            get => Fields?.Get<string>("Comment", null);
            set => Fields.Set("Comment", value);
        }
        /// <summary>
        /// User defined category string
        /// </summary>
        [XmlIgnore, Category("Data"), Description("Feature type, a general description")]
        public string Type
        {
            get => Fields?.Get<string>("Type", null);
            set => Fields.Set("Type", value);
        }
        #endregion

        #region State

        [XmlIgnore, ReadOnly(true), Category("State")]
        /// <summary>
        /// State of the item. 
        /// </summary>
        public ItemState State { get; set; }
        /// <summary>
        /// Is this feature visible?
        /// </summary>
        [XmlIgnore, Category("State"), Description("Is the feature visible on the map")]
        public bool Hidden { get => Fields.Get<bool>(false, "Hidden"); set => Fields.Set(value, "Hidden"); }
        /// <summary>
        /// Is the feature read-only?
        /// </summary>
        [XmlIgnore, Category("State"), Description("Is the feature editable")]
        public bool ReadOnly { get => Fields.Get<bool>(false, "ReadOnly"); set => Fields.Set(value, "ReadOnly"); }
        #endregion

        #region Should I be here?

        public void SetReadOnly(bool readOnly) => ReadOnly = readOnly;

        public void SetHidden(bool hidden) => Hidden = hidden;

        [XmlIgnore, Browsable(false)]
        public virtual bool IsSelected
        {
            get
            {
                return (State == ItemState.Selected || State == ItemState.Drawing || State == ItemState.Editing);
            }
            set
            {
                if (value == IsSelected) return;
                State = value ? ItemState.Selected : ItemState.Default;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool IsDrawing
        {
            get => State == ItemState.Drawing;
            set => State = value ? ItemState.Drawing : ItemState.Default;
        }

        [XmlIgnore, Browsable(false)]
        public bool IsEditing
        {
            get => State == ItemState.Editing;
            set => State = value ? ItemState.Editing : ItemState.Default;
        }
        [XmlIgnore, Browsable(false)]
        public bool IsDefault
        {
            get => State == ItemState.Default;
        }

        public void Select() => IsSelected = true;

        public void Unselect() => IsSelected = false;

        public void Edit(bool val) => IsEditing = val;

        public void Draw(bool val) => IsDrawing = val;

        #endregion

        #region MetaData Items
        /// <summary>
        /// Description
        /// </summary>
        [XmlIgnore, Category("MetaData"), Description("Documentation, notes or comments not usually visible in the user interface"), Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public string Description
        {
            get => Fields.Get<string>("Description", null);
            set
            {
                Fields.Set("Description", value);
                RaisePropertyChanged("Description");
            }
        }
        /// <summary>
        /// Source repository
        /// </summary>
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public string Source
        {
            get => Fields?.Get<string>("Source", null);
            set
            {
                Fields.Set("Source", value);
                RaisePropertyChanged("Source");
            }
        }

        /// <summary>
        /// Version
        /// </summary>
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public string Version
        {
            get => Fields?.Get<string>("Version", null);
            set
            {
                Fields.Set("Version", value);
                RaisePropertyChanged("Version");
            }
        }

        /// <summary>
        /// This item was originally created by this user
        /// </summary>
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public string CreatedBy
        {
            get => Fields?.Get<string>("CreatedBy", null);
            set
            {
                Fields.Set("CreatedBy", value);
                RaisePropertyChanged("CreatedBy");
            }
        }

        /// <summary>
        /// This item was last modified by this user
        /// </summary>
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public string ModifiedBy
        {
            get => Fields?.Get<string>("ModifiedBy", null);
            set
            {
                Fields.Set("ModifiedBy", value);
                RaisePropertyChanged("ModifiedBy");
            }
        }

        /// <summary>
        /// This item was first created at this time
        /// </summary>
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public DateTime Created
        {
            get => Fields.Get<DateTime>(System.DateTime.MinValue, "Created");
            set
            {
                Fields.Set(value, "Created");
                RaisePropertyChanged("Created");
            }
        }
        
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public bool CreatedSpecified
        {
            get => Fields.Get<bool>(false, "CreatedSpecified");
            set
            {
                Fields.Set(value, "CreatedSpecified");
                RaisePropertyChanged("CreatedSpecified");
            }
        }
        /// <summary>
        /// This item was last modified at this time
        /// </summary>
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public DateTime Modified
        {
            get => Fields.Get<DateTime>(System.DateTime.MinValue, "Modified");
            set
            {
                Fields.Set(value, "Modified");
                RaisePropertyChanged("Modified");
            }
        }
        [XmlIgnore, ReadOnly(true), Category("MetaData")]
        public bool ModifiedSpecified
        {
            get => Fields.Get<bool>(false, "ModifiedSpecified");
            set
            {
                Fields.Set(value, "ModifiedSpecified");
                RaisePropertyChanged("ModifiedSpecified");
            }
        }
        #endregion
        #region Geometric Items
        [XmlIgnore, ReadOnly(true), Category("Data")]
        public virtual Extents Extents
        {
            get
            {

                    if (m_extents.IsNullOrEmpty())
                        m_extents = CalculateExtents();
                    return m_extents;
                
            }
            set
            {
                if (value == m_extents) return;
                m_extents = value;
                RaisePropertyChanged("Extents");
            }
        }
        /// <summary>
        /// A cache for the extents of this item
        /// </summary>
        [NonSerialized] protected Extents m_extents;

        [XmlIgnore]
        [Browsable(false)]
        public virtual bool IsProjected { get; set; }

        public string StyleRef { get; set; }
        #endregion

        public virtual void Offset(double x, double y)
        {
            this.Location.X += x;
            this.Location.Y += y;
        }
        public virtual void Offset(double x,double y,double z)
        {
            this.Location.X += x;
            this.Location.Y += y;
            this.Location.Z += z;
        }
        #region Projection
        public virtual void Project(IProjection projection)
        {
            if (IsProjected) return;
            if(this is IHasCoordinates hc )
            {  Points = Geographic.Projections.ProjectionHelper.Project(projection, hc.Coordinates).Select(x => (IPointD)x).ToList(); }
            Extents = CalculateExtents();
            Bounds = Geographic.Projections.ProjectionHelper.Unproject(projection, Extents);
            IsProjected = true;
        }
        #endregion

        public virtual void MoveAt(IPointD point, int index = 0) { }
        public virtual void Move(IPointD point) { }
        public virtual void Add(IPointD point) { }
        public virtual void InsertAt(IPointD point, int index = 0) { }
        public virtual void RemoveAt(int index) { }

        public virtual Extents CalculateBounds()
        {
            var bounds = new Extents();
            if (this is IHasCoordinates)
                ((List<Coordinate>)(this as IHasCoordinates).Coordinates).ForEach(c => bounds.Union(c));
            return bounds;
        }

        public virtual Extents CalculateExtents()
        {
            var extents = new Extents();
            this.Points.ToList().ForEach(x => extents.Union(x));
            return extents;
        }

        #region Hit testing


        public virtual bool Hit(IPointD point, double threshold) => false;

        public virtual bool Hit(Extents extents) => false;

        #endregion

        public Feature Resolve(IEnumerable<Feature> collection)
        {
            foreach(Feature feature in collection)
            {
                if (feature.ID.ToString() == this.Ref) return feature;
                if (feature is AggregateFeature)
                {
                    var result=Resolve((feature as AggregateFeature).Features);
                    if (result != null) return result;
                }
            }
            return null;
        }

        private void Initialize()
        {
            if (this.Fields == null) this.Fields = new FieldCollection();
        }

        public Feature()
        {
            this.ID = Guid.NewGuid();
            this.boundsField = new Extents();
            Initialize();
            Points = new List<IPointD>();
        }

        public Feature(string name) : this() => Name = name;

        public Feature(Feature feature) : this()
        {
            this.ID = Guid.NewGuid();
            this.Name = feature.Name;
            if (feature.Fields != null && feature.Fields.Count > 0)
                this.Fields = new FieldCollection(feature.Fields);
        }

        public T Clone<T>() where T : Feature => Serializable<Feature>.FromXml(ToXml()) as T;

        //*******************************************
        // Equals and operators
        //*******************************************
        #region

        /// <summary>
        /// Equals override
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(Feature other)
        {
            if ((object)other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return ID == other.ID
                && Name == other.Name
                && Type == other.Type
                && this.StyleRef == other.StyleRef
                && Helpers.Compare<Field>(this.Fields, other.Fields)
                && ReferenceEquals(this.Style, other.Style)
                && CreatedBy == other.CreatedBy
                && ModifiedBy == other.ModifiedBy
                && Version == other.Version
                && Description == other.Description;
        }
        public override bool Equals(object obj) => Equals(obj as Feature);
        public bool Equals(IIDBase other) => this.CompareIDBase(other);
        public override int GetHashCode() => ID.GetHashCode();
        public static bool operator ==(Feature a, Feature b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;
            return a.Equals(b);
        }
        public static bool operator !=(Feature left, Feature right) => !(left == right);
        #endregion


        internal void PreSerialize() => OnPreSerialize();

        internal void PostDeserialize() => OnPostDeserialize();

        internal void PostSerialize() => OnPostSerialize();

        protected override Feature OnPreSerialize()
        {
            base.OnPreSerialize();
            if (this.Fields != null)
            {
                if (this.Fields.Count == 0) this.Fields = null;
            }
            return this;
        }

        protected override void OnPostSerialize()
        {
            base.OnPostSerialize();
            Initialize();
        }

        protected override Feature OnPostDeserialize()
        {
            base.OnPostDeserialize();
            Initialize();

            return this;
        }

        public bool Equals(IFeature other) => Equals(other as Feature);

        [XmlIgnore]
        [Category("Structure"), Description("Projected points of feature")]
        public virtual IReadOnlyList<IPointD> Points { get; set; }
        IStyle IHasStyle.Style { get; set; }
        [XmlIgnore, Browsable(false)]
        IFieldCollection IFeature.Fields { get=>Fields; set=>Fields= (FieldCollection)value; }
        [XmlIgnore, Browsable(false)]
        IGeometry IFeature.Geometry { get; set; }

        protected override XmlSerializerNamespaces Namespaces
        {
            get
            {
                var result = new XmlSerializerNamespaces();
                result.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                result.Add("wsdl", "http://microsoft.com/wsdl/types");
                result.Add("tnd", "http://PrideLix.ca/TalsaTor/Data");
                result.Add("tng", "http://PrideLix.ca/TalsaTor/Geographic");
                return result;
            }
        }

        [Browsable(false), XmlIgnore]
        public List<IPointD> ProjectedPoints { get; set; }

        [XmlIgnore]
        public string SRS { get; set; }

        [XmlIgnore]
        public IMetaData MetaData { get; set; }

        [XmlIgnore]
        public bool IsDirty { get; set; }

        [XmlIgnore]
        public IStyle CachedStyle { get; set;}
    }
}
