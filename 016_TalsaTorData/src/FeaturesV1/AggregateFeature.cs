using PrideLix.Utility;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;

using Data = TalsaTor.Data;

namespace TalsaTor.Data.FeaturesV1
{
    #region using directives
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    #endregion

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
    [XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    [XmlInclude(typeof(ComplexMultilineFeature))]
    [XmlInclude(typeof(MultilineFeature))]
    [XmlInclude(typeof(ComplexLineFeature))]
    [XmlInclude(typeof(MultipointFeature))]
    [DebuggerDisplay("Aggregate = {Name} ({ID})")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AggregateFeature : Feature, IAggregateFeature, IFeatureContainer, IHasSpatialIndex, ICloneable {
        
        private FeatureCollection featuresField;

        public AggregateFeature()
            : base(System.Guid.NewGuid().ToString()) {
            Features = new FeatureCollection();
        }

        public AggregateFeature(string id)
            : base(id) {
            Features = new FeatureCollection();
        }

        public AggregateFeature(AggregateFeature feature) : base(feature) {
            Features = new FeatureCollection(feature.Features.Count());
            foreach (Feature f in feature.Features) Features.Add(f.Clone());
        }

        public override bool IsSelected {
            get => base.IsSelected;
            set {
                base.IsSelected = value;
                if (!IsSelected) {
                    foreach (Feature f in Features) {
                        f.IsSelected = value;
                    }
                }
            }
        }

        protected override Feature OnPreSerialize() {
            base.OnPreSerialize();
            Features.ForEach(f => f.PreSerialize());
            return this;
        }

        protected override void OnPostSerialize() {
            base.OnPostSerialize();
            Parallel.ForEach(Features, f => f.PostSerialize());
        }

        protected override Feature OnPostDeserialize() {
            Parallel.ForEach(Features, f => f.PostDeserialize());
            return base.OnPostDeserialize();
        }

        public override Extents CalculateBounds() {
            Extents ext = new Extents();
            foreach (Feature feature in Features) {
                if(feature.Bounds.IsEmpty) feature.Bounds = feature.CalculateBounds();
                ext.Union(feature.Bounds);
            }
            return ext;
        }
        
        public override Extents CalculateExtents() {
            Extents ext = new Extents();
            foreach (Feature feature in Features) {
                if(feature.Bounds.IsEmpty) feature.Extents = feature.CalculateExtents();
                ext.Union(feature.Extents);
            }
            return ext;
        }

        public override void Project(IProjection projection) {
            if(this.IsProjected && Features.TrueForAll(x=>x.IsProjected)) {
                return;
            } else {
                Features.ForEach(f => f.Project(projection));
                Extents = CalculateExtents();
                Bounds = Geographic.Projections.ProjectionHelper.Unproject(projection, Extents);
                IsProjected = true;
            }
        }

        public override void Offset(double x, double y) {
            Features.ForEach(feature => feature.Offset(x, y));
        }

        public override void Offset(double x, double y, double z) {
            Features.ForEach(feature => feature.Offset(x, y, z));
        }

        /// <summary>
        /// Calculates and returns the centroid of the bounding rectangle for the feature.
        /// </summary>
        [XmlIgnore, Category("Information")]
        public override Coordinate Location {
            get {
                if(Bounds.IsEmpty) Bounds = CalculateBounds();
                return Bounds.Center;
            }
            set => base.Location = value;
        }
        
        /// <summary>
        /// Determines if a feature lies within an extent 
        /// </summary>
        /// <param name="extents">the extents to search</param>
        /// <returns>true if the feature lies within the extents, otherwise false</returns>
        public override bool Hit(Extents extents) {
            return Features.Any(feature => feature.Hit(extents));
        }

        /// <summary>
        /// Determines if a point falls within a defined distance of a feature.
        /// </summary>
        /// <param name="point">the point to check</param>
        /// <param name="threshold">stroke thickness or other unit to define hit</param>
        public override bool Hit(IPointD point, double threshold) {
            return Features.Any(feature => feature.Hit(point,threshold));
        }

        object ICloneable.Clone() => new AggregateFeature(this);
        public AggregateFeature Clone() => new AggregateFeature(this);

        #region IFeatureContainer
        #region IFeatureContainer Collection
        [XmlArrayItem(IsNullable = false)]
        public virtual FeatureCollection Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
                this.RaisePropertyChanged("Features");
            }
        }

        [Category("Geometry"), Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        IReadOnlyCollection<IFeature> IFeatureContainer.Features => Features;
        #endregion

        #region IFeatureContainer functions
        public int Count => Features.Count;

        public void Add(IFeature feature) => Features.Add(feature as Feature);
        public void AddRange(IEnumerable<IFeature> features) => Features.AddRange(features.Select(x => x as Feature));

        public bool Remove(IFeature feature) => Features.Contains(feature) && Features.Remove(feature as Feature);
        public bool Contains(IFeature feature, bool all = false) {
            if (Features.Contains(feature as Feature)) return true;
            foreach (var c in Features.OfType<IFeatureContainer>()) if(c.Contains(feature, all)) return true;
            return false;
        }
        
        public int IndexOf(IFeature feature) => Features.IndexOf(feature as Feature);
        public void Insert(int index, IFeature feature) => Features.Insert(index, feature as Feature);
        
        public IFeature this[int i] => Features[i];

        public IFeature Find(Predicate<IFeature> predicate) => Features.Find(predicate);
        public List<IFeature> Search(Predicate<IFeature> predicate) => Features.Where(x => predicate(x)).Cast<IFeature>().ToList();
        public void ForEach(Action<IFeature> action) => Features.ForEach(action);
        public IEnumerable<T> OfType<T>() => Features.OfType<T>();
        #endregion
        #endregion

        #region IHasSpatialIndex
        public ISpatialIndex<IFeature> SpatialIndex => null;

        public void Change(IFeature feauture) {
        }

        IEnumerable<IFeature> IHasSpatialIndex.HitTest(Extents extents) => Features.Where(feature => feature.Hit(extents));
        #endregion
    }
}
