using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace TalsaTor.Data.FeaturesV1
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines a feature that represents a set of <see cref="PointFeature"/> instances.
    /// </summary>
    /// <remarks>
    /// MultipointFeature instances are many <see cref="PointFeature"/> instances gathered together.
    /// In the XML schema, they are the same.
    /// </remarks>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("MultiPoint = {Name} ({ID})")]
    public class MultipointFeature : AggregateFeature, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultipointFeature"/> class.
        /// </summary>
        public MultipointFeature()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipointFeature"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public MultipointFeature(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipointFeature"/> class.
        /// </summary>
        /// <param name="multipointFeature">The multipoint feature.</param>
        public MultipointFeature(MultipointFeature multipointFeature)
            : base(multipointFeature)
        {
        }

        /// <summary>
        /// Adds the specified point feature.
        /// </summary>
        /// <param name="pointFeature">The point feature.</param>
        public void Add(PointFeature pointFeature) => Features.Add(pointFeature);

        /// <summary>
        /// Gets the point features.
        /// </summary>
        /// <value>The point features.</value>
        [Category("Structure")]
        public IEnumerable<PointFeature> PointFeatures => Features.OfType<PointFeature>();

        /// <summary>
        /// Both clone paths use the copy constructor, so what a copy shares with its source is set
        /// by the base copy constructor alone. Only the public Clone returns MultipointFeature
        /// without a cast.
        /// </summary>
        object ICloneable.Clone() => new MultipointFeature(this);

        /// <summary>
        /// Clones this feature.
        /// </summary>
        /// <returns></returns>
        public MultipointFeature Clone() => new MultipointFeature(this);
    }
}
