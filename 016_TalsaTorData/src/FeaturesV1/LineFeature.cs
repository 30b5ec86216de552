using System;
using System.ComponentModel;
using System.Diagnostics;
using TalsaTor.Geographic;
using TalsaTor.Geometry;

namespace TalsaTor.Data.FeaturesV1
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Line = {Name} ({ID})")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class LineFeature : SimpleFeature, ICloneable
    {
        #region ● initialization

        public LineFeature() : base()
        {
        }

        public LineFeature(string name) : base(name)
        {
        }

        public LineFeature(LineFeature lineFeature) : base(lineFeature)
        {
        }

        #endregion initialization

        #region ● properties

        [Category("Information"),
         Description("The length of the feature, or the circumference of a polygon")]
        public TalsaTor.Geographic.Distance Length =>
            BasicGeometry.GCLength(Coordinates.ToPoints());

        #endregion properties

        #region ● ICloneable members

        object ICloneable.Clone()
        {
            return new LineFeature(this);
        }

        public new LineFeature Clone()
        {
            return new LineFeature(this);
        }

        #endregion ICloneable members
    }
    
}
