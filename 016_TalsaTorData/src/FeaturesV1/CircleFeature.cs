using PrideLix.Utility;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

using Data = TalsaTor.Data;

namespace TalsaTor.Data.FeaturesV1
{
    #region using directives
    using System.Collections.Generic;

    #endregion
    
    /// <summary>
    /// Represnets a geographic circle feature
    /// </summary>
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data")]
    [XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    [DebuggerDisplay("Circle = {Name} ({ID})")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CircleFeature : PointFeature, ICloneable {
        
        private double radiusField;
        
        public CircleFeature() { }
        
        public CircleFeature(string name) : base(name) { }
        
        public CircleFeature(Coordinate point, double radius) : base(point) {
            Radius = radius;
            RadiusLocation = new Coordinate(BasicGeometry.GCProject(this.Location, this.Radius, 0), "");
        }

        public CircleFeature(string name, GeographicCoordinate point, double radius) : base(name, point) {
            Radius = radius;
            RadiusLocation = new Coordinate(BasicGeometry.GCProject(this.Location, this.Radius, 0), "");
        }

        public CircleFeature(PointFType point, double radius) : base(point) {
            Radius = radius;
            RadiusLocation = new Coordinate(BasicGeometry.GCProject(this.Location, this.Radius, 0), "");
        }

        public CircleFeature(CircleFeature circleFeature) : base(circleFeature) {
            this.Radius = circleFeature.Radius;
            this.RadiusLocation = circleFeature.RadiusLocation;
            this.RadiusPoint = circleFeature.RadiusPoint;
        }
        
        protected override Feature OnPostDeserialize() {
            RadiusLocation = new Coordinate(BasicGeometry.GCProject(this.Location, this.Radius, 0), "");
            return base.OnPostDeserialize();
        }

        public override bool Hit(Extents extents) => extents.Center.Distance(this.Point) < ScreenRadius;

        public override bool Hit(IPointD point, double threshold) => point.Distance(this.Point) < ScreenRadius;

        public override void Project(IProjection projection) {
            if(IsProjected) {
                return;
            } else {
                base.Project(projection);
                RadiusLocation = new Coordinate(BasicGeometry.GCProject(this.Location, this.Radius, 0), "");
                if (RadiusLocation != null) {
                    RadiusPoint = (PointDType)projection.Project(RadiusLocation);
                }
                Handles = null;
                Extents = CalculateExtents();
                Bounds = CalculateBounds();
                IsProjected = true;
            }
        }

        public override Extents CalculateBounds() => Extents.FromPoints(new IPointD[] { BasicGeometry.GCProject(Location, Radius, 0), BasicGeometry.GCProject(Location, Radius, 90), BasicGeometry.GCProject(Location, Radius, 180), BasicGeometry.GCProject(Location, Radius, 270) });

        public override Extents CalculateExtents() {
            if (RadiusPoint == null) {
                return Extents.Empty;
            } else {
                double radius = RadiusPoint.Distance(Point);
                return Extents.FromLTRB(Point.X - radius, Point.Y + radius, Point.X + radius, Point.Y - radius);
            }
        }

        [Category("Data")]
        public override Extents Extents {
            get => m_extents;
            set {
                m_extents = value;
                RaisePropertyChanged("Extents");
            }
        }

        [XmlIgnore, Browsable(false)]
        public override List<IPointD> Handles => new List<IPointD> { Point, RadiusPoint };

        [Category("Information")]
        public override int Dimension => 2;

        [Category("Information"), Description("Area in metres squared")]
        public Area Area => (Area)(Math.PI * (Radius * Radius));

        [Category("Information"), Description("Circumference in metres")]
        public Distance Circumference => (Distance)(2.0 * Math.PI * Radius);

        [Category("Information"), Description("Diameter in metres")]
        public Distance Diameter => (Distance)(Radius * 2.0);

        [XmlIgnore, Browsable(false)] public PointDType RadiusPoint { get; set; }
        [XmlIgnore, Browsable(false)] public Coordinate RadiusLocation { get; set; }

        [Browsable(false)] public double ScreenRadius => Point.Distance(RadiusPoint);

        object ICloneable.Clone() => new CircleFeature(this);
        public CircleFeature Clone => new CircleFeature(this);



        /// <remarks/>
        public double Radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
                this.RaisePropertyChanged("Radius");
            }
        }
    }
}
