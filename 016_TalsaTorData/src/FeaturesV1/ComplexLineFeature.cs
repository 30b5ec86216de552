using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeaturesV1
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("ComplexLine = {Name} ({ID})")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class ComplexLineFeature : AggregateFeature, ICloneable, IMetaData, IHistory, IIDBase
    {
        #region ● initialization

        public ComplexLineFeature(): base()
        {
        }

        public ComplexLineFeature(string name): base(name)
        {
        }

        public ComplexLineFeature(ComplexLineFeature lineFeature) : base(lineFeature)
        {
        }

        #endregion initialization

        #region ● properties

        [Category("Information"), Description("Total length of this feature")]
        public Distance Length =>
            BasicGeometry.GCLength(PointFeatures.Select(x => x.Location).ToList());

        [Category("Information"), Description("Start time for this track")]
        public DateTime? StartTime =>
            Features.FirstOrDefault()?.Created;

        [Category("Information"), Description("Start time for this track")]
        public DateTime? EndTime =>
            Features.LastOrDefault()?.Created;

        [Category("Information"), Description("Duration of the track")]
        public TimeSpan? Duration => EndTime - StartTime;

        [Category("Information"), Description("Average Speed in m/s")]
        public Speed AverageSpeed => new Speed((double) Length / Duration.GetValueOrDefault().TotalSeconds);

        [Category("Structure"), Description("Points in this feature")]
        public IReadOnlyList<PointFeature> PointFeatures => Features.OfType<PointFeature>().ToList();

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public override IReadOnlyList<IPointD> Points => 
            PointFeatures.Select(x => x.Point).ToList();

        #endregion properties

        #region ● methods

        public void Add(PointFeature point) => Features.Add(point);

        public void Insert(int index, PointFeature point) => Features.Insert(index, point);

        public ComplexLineFeature AddFeature(PointFeature point)
        {
            Add(point);
            return this;
        }

        public override bool Hit(Extents extents)
        {
            var points = Points;

            if (points.Count == 0) return false;

            if (!extents.IntersectsWith(Extents)) return false;

            if (points.Count == 1) return true;

            for (var i = 0; i < points.Count - 1; i++)
                if (BasicGeometry.LineIntersectsExtents(extents, points[i], points[i + 1])) return true; 

            return false;
        }

        public override bool Hit(IPointD point, double threshold)
        {
            var extents = new Extents(point, threshold);

            if (!extents.IntersectsWith(Extents)) return false;

            if (Points.Count == 1) return true;

            for (var i = 0; i < Points.Count - 1; i++)
                if (BasicGeometry.LineIntersectsExtents(extents, Points[i], Points[i + 1])) return true;

            return false;
        }

        #endregion methods

        #region ● ICloneable member

        object ICloneable.Clone()
        {
            return new ComplexLineFeature(this);
        }

        public new ComplexLineFeature Clone()
        {
            return new ComplexLineFeature(this);
        }

        #endregion ICloneable member
    }
}
