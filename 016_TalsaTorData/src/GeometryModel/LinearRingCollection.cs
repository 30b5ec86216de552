using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using PrideLix.Utility;


namespace TalsaTor.Data.GeometryModel
{
    /// <summary>A collection of LinearRing objects</summary>
    [Serializable()]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
    public class LinearRingCollection : List<LinearRing>, IEquatable<LinearRingCollection>
    {
        #region Constructors

        /// <summary>new LinearRingCollection</summary>
        public LinearRingCollection() : base() { }

        /// <summary>new LinearRingColleciton reserving a set number of elements</summary>
        /// <param name="count">number of elements to pre-allocate space for</param>
        public LinearRingCollection(int count) : base(count) { }

        /// <summary>new LinearRingCollection containing multiple other LinearRing</summary>
        /// <param name="collection">the linearrings to create the geometry from</param>
        public LinearRingCollection(IEnumerable<LinearRing> collection) : base(collection) { }

        #endregion Constructors

        /// <summary>tests equality between the two object</summary>
        /// <param name="other">the node to test equality against</param>
        /// <returns>true if the two objects are the same</returns>
        public bool Equals(LinearRingCollection other)
        {
            // check quick ones first
            if (other == null) return false;
            // Same instance is equal without walking the rings; the null check above keeps a null
            // argument from ever being equal.
            if (ReferenceEquals(this, other)) return true;
            // Different counts can never match, so stop here; this also makes the index loop below
            // safe on other.
            if (Count != other.Count) return false;

            // check each ring for equality
            for (int i = 0; i < Count; i++)
                if (this[i].Equals(other[i]) == false)
                    return false;

            // Order matters: rings are compared position by position with LinearRing.Equals, so
            // the same rings in another order are not equal. Two empty collections are equal.
            return true;
        }
    }
}
