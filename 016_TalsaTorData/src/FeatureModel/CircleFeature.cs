using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategory("code")]
    public class CircleFeature : Feature, ICloneable
    {
        #region constructors
        public CircleFeature()
        {
            Circle = new Circle();
        }

        public CircleFeature(CircleFeature feature) : base(feature)
        {
            Circle = new Circle(feature.Circle);
        }

        public CircleFeature(Circle circle)
        {
            Circle = circle;
        }

        public CircleFeature(IPointD center, IPointD radius)
        {
            Circle = new Circle(center, radius);
        }
        #endregion

        #region properties

        [XmlIgnore]
        public Circle Circle
        {
            get => Geometry as Circle;
            set => Geometry = value;
        }

        [XmlIgnore]
        public Distance Radius => Circle.Radius;

        [XmlIgnore]
        public Point Centre => Circle.Centre;

        [System.ComponentModel.ReadOnly(true)]
        public override IReadOnlyList<IPointD> Points => Circle.Vertices;

        #endregion


        #region cloning

        public new CircleFeature Clone()
        {
            return new CircleFeature(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
