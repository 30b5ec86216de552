using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Data.FeaturesV1
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using TalsaTor.Geographic;
    using TalsaTor.Geographic.Interfaces;
    using System.Collections.Generic;

    /// <summary>
    ///     Defines a Feature that represents a MultiLine
    /// </summary>
    /// <remarks>
    ///     Line features are used to map things such as roads, railways, conduits.
    /// </remarks>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable = true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("MultiLine = {Name} ({ID})")]
    public class MultilineFeature : AggregateFeature, ICloneable, IHasExtents
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultilineFeature"/> class.
        /// </summary>
        public MultilineFeature()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultilineFeature"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public MultilineFeature(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultilineFeature"/> class.
        /// </summary>
        /// <param name="lines">The lines.</param>
        public MultilineFeature(MultilineFeature lines)
            : base(lines)
        {
        }

        /// <summary>
        /// The length of the multi-line represented by this feature.
        /// </summary>
        /// <value>The length.</value>
        [Category("Information")]
        public Distance Length => (Distance)LineFeatures.Sum(x => (float)x.Length);

        /// <summary>
        /// Adds the specified line feature.
        /// </summary>
        /// <param name="lineFeature">The line feature.</param>
        public void Add(LineFeature lineFeature) => Features.Add(lineFeature);

        /// <summary>
        /// Adds a line feature.
        /// </summary>
        /// <param name="lineFeature">The line.</param>
        /// <returns>This feature.</returns>
        public MultilineFeature AddFeature(LineFeature lineFeature)
        {
            // Stores the line in the shared Features collection through Add, so LineFeatures and
            // Length include it at once.
            Add(lineFeature);
            // Returning this lets calls chain, for example feature.AddFeature(a).AddFeature(b).
            return this;
        }

        /// <summary>
        /// Gets the line features.
        /// </summary>
        /// <value>The line features.</value>
        [Category("Structure")]
        public IEnumerable<LineFeature> LineFeatures => Features.OfType<LineFeature>();

        /// <summary>
        /// The explicit interface copy and the public Clone both go through the copy constructor,
        /// so both copies come out the same; only the public one keeps the MultilineFeature type
        /// without a cast.
        /// </summary>
        object ICloneable.Clone() => new MultilineFeature(this);

        /// <summary>
        /// Clones this feature.
        /// </summary>
        /// <returns></returns>
        public MultilineFeature Clone() => new MultilineFeature(this);
    }
}
