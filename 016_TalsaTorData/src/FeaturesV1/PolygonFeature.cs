using System;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;

namespace TalsaTor.Data.FeaturesV1
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerDisplay("Polygon = {Name} ({ID})")]
    public class PolygonFeature : SimpleFeature, ICloneable
    {
        #region Constructors

        public PolygonFeature()
        {
        }

        public PolygonFeature(string name) : base(name)
        {
        }

        public PolygonFeature(PolygonFeature polygon) : base(polygon)
        {
        }

        #endregion

        #region properties

        [System.ComponentModel.Category("Information")]
        [System.ComponentModel.Description("Area of polygon")]
        public Area Area
        {
            get { return BasicGeometry.GCArea(Coordinates.ToPoints()); }
        }

        #endregion

        #region methods

        public override bool Hit(IPointD point, double threshold)
        {
            if (Points == null || Points.Count < 1) return false;
            return BasicGeometry.PointInPolygon(point, Points);
        }

        public override bool Hit(Extents extents)
        {
            if (base.Hit(extents)) return true;

            var t = extents.ToPoints().FirstOrDefault(x => BasicGeometry.PointInPolygon(x, Points));
            if (t != null) return true;

            return false;
        }

        #endregion

        #region clone

        object ICloneable.Clone()
        {
            return new PolygonFeature(this);
        }

        public new PolygonFeature Clone()
        {
            return new PolygonFeature(this);
        }

        #endregion
    }
}
