using System;
using System.ComponentModel;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Data.FeaturesV1
{
    [Serializable]
    [XmlInclude(typeof(CircleFeature))]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerDisplay("Point = {Name} ({X},{Y},{Altitude})")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PointFeature : SimpleFeature, ICloneable, IMetaData, IHistory, IIDBase
    {
        private Coordinate locationField;

        #region constructors

        public PointFeature()
        {
            Location = new Coordinate();
        }

        public PointFeature(string name) : base(name)
        {
            this.Location = new TalsaTor.Geographic.Coordinate();
        }

        public PointFeature(Coordinate point)
        {
            this.Location = point;
        }

        public PointFeature(string name, GeographicCoordinate point) : base(name)
        {
            this.Location = point;
        }

        public PointFeature(PointFType point)
        {
            this.Location = new Coordinate(point.Y, point.X, point.Z, "");
        }

        public PointFeature(PointFeature pointFeature) : base(pointFeature)
        {
            this.Location = pointFeature.Location == null ? null : new Coordinate(pointFeature.Location);
        }
        #endregion

        #region properties

        public override Coordinate Location
        {
            get { return this.locationField; }
            set
            {
                this.locationField = value;
                RaisePropertyChanged("Location");
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Geographic.Interfaces.IPointD Point
        {
            get { return this.Location; }
            set { this.Location = value as Coordinate; }
        }

        public double? X
        {
            get { return this.Location?.X; }
        }

        public double? Y
        {
            get { return this.Location?.Y; }
        }

        public Distance? Altitude
        {
            get
            {
                if (this.Location != null)
                    return new Distance((float)this.Location.Altitude);

                return null;
            }
        }

        #endregion

        #region serialization

        protected override Feature OnPostDeserialize()
        {
            return base.OnPostDeserialize();
        }

        protected override Feature OnPreSerialize()
        {
            base.OnPreSerialize();
            this.Bounds = null;

            return this;
        }

        protected override void OnPostSerialize()
        {
            base.OnPostSerialize();
            this.Bounds = CalculateBounds();
        }

        #endregion

        #region methods

        public override void Project(IProjection projection)
        {
            if (IsProjected) return;

            if (Location.IsNullOrEmpty()) return;

            this.Point = (PointDType)projection.Project(this.Location);
            this.Extents = CalculateExtents();
            this.Bounds = CalculateBounds();

            IsProjected = true;
        }

        #endregion

        #region cloning

        object ICloneable.Clone()
        {
            return new PointFeature(this);
        }

        public new PointFeature Clone()
        {
            return new PointFeature(this);
        }
        #endregion
    }
}
