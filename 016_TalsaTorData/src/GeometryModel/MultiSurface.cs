using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace TalsaTor.Data.GeometryModel
{
    /// <summary>A series of Polygons</summary>
    [Serializable()]
    [XmlInclude(typeof(MultiPolygon))]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
    public class MultiSurface : Geometries, IEquatable<MultiSurface>
    {
        #region Constructors

        /// <summary>new MultiSurface</summary>
        public MultiSurface() : base() { }

        /// <summary>new MultiSurface</summary>
        /// <param name="multiSurface">Multisurface to copy</param>
        public MultiSurface(MultiSurface multiSurface)
            : base(multiSurface) { }

        /// <summary>new MultiSurface</summary>
        /// <param name="surfaces">series of polygons</param>
        public MultiSurface(IEnumerable<Surface> surfaces)
            : base(surfaces) { }

        #endregion Constructors

        /// <summary>determines if the point is on the surface</summary>
        /// <param name="point">the point to check if it's on the surface</param>
        /// <returns><see langword="true"/>, if the point lies on the surface</returns>
        public virtual bool PointOnSurface(Point point) => false;
        /// <summary>the area that the polygons encompass</summary>
        public virtual double Area { get; }
        /// <summary>the perimeter of the polygons</summary>
        public virtual double Perimeter { get; }

        /// <summary>returns true if the other and this are the same</summary>
        /// <param name="other">is this the same as the other</param>
        /// <returns>true, if other and this are both the same</returns>
        public bool Equals(MultiSurface other) => base.Equals(other);

        /// <summary>creates a copy of this instance of MultiSurface</summary>
        /// <returns>clone</returns>
        public override Geometry Clone() => new MultiSurface(this);
    }
}
