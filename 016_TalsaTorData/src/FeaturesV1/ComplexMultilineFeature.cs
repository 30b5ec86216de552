using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeaturesV1
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("ComplexMultiline = {Name} ({ID})")]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    public class ComplexMultilineFeature : AggregateFeature, ICloneable, IMetaData, IHistory, IIDBase
    {
        #region ● initialization

        public ComplexMultilineFeature() : base()
        {
        }

        public ComplexMultilineFeature(string name) : base(name)
        {
        }

        public ComplexMultilineFeature(ComplexMultilineFeature lineFeature) : base(lineFeature)
        {
        }

        #endregion initialization

        #region ● Methods

        public void Add(ComplexLineFeature feature) => Features.Add(feature);

        public ComplexMultilineFeature AddFeature(ComplexLineFeature feature)
        {
            Add(feature);
            return this;
        }

        #endregion Methods

        #region ● properties

        [Category("Structure")]
        public IEnumerable<ComplexLineFeature> Lines => Features.OfType<ComplexLineFeature>();

        [Category("Information")]
        public Distance Length => Lines.Sum(x => (float)x.Length);

        #endregion properties

        #region ● ICloneable member

        object ICloneable.Clone()
        {
            return new ComplexMultilineFeature(this);
        }

        public new ComplexMultilineFeature Clone()
        {
            return new ComplexMultilineFeature(this);
        }

        #endregion ICloneable member
    }
}
