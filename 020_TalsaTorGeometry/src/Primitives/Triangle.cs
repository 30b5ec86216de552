/*
 * Represents a triangle as three indexes into a point list that each method takes from the caller.
 * The surface normal is computed once and cached, and Slope and Aspect both derive from it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geometry.Primitives
{
    [Serializable]
    public class Triangle : IHasExtents
    {
        public Triangle(int point1, int point2, int point3)
        {
            P1 = point1;
            P2 = point2;
            P3 = point3;
            Extents = new Extents();
        }

        internal int P1;
        internal int P2;
        internal int P3;

        private Vector3d m_normal;

        [XmlIgnore] public Extents Extents { get; set; }

        public int[] Indexes => new[] {P1, P2, P3};

        public List<IPointD> GetPoints(List<IPointD> points) => new List<IPointD> {points[P1], points[P2], points[P3]};

        public bool Intersect(IPointD point, List<IPointD> points) => BasicGeometry.PointInTriangle(point, GetPoints(points));

        public double MaxZ(List<IPointD> points) => Math.Max(Math.Max(points[P1].Z,points[P2].Z),points[P3].Z);

        public double MinZ(List<IPointD> points) => Math.Min(Math.Min(points[P1].Z,points[P2].Z),points[P3].Z);

        /// <summary>
        /// Cross product of P1−P2 and P3−P2, so its sign follows the winding order. Later calls
        /// return the cached value even with a different point list.
        /// </summary>
        public Vector3d Normal(List<IPointD> points)
        {
            if (m_normal == null)
            {
                var p1Minusp2 = new Vector3d(new PointDType(points[P1])-new PointDType(points[P2]));
                var p3Minusp2 = new Vector3d(new PointDType(points[P3])-new PointDType(points[P2]));
                m_normal = Vector3d.CrossProduct(p1Minusp2, p3Minusp2);
            }
            return m_normal;
        }

        /// <summary>
        /// Returns -1 for a flat triangle; otherwise turns the normal's horizontal direction into
        /// degrees, e.g. normal X=1, Y=1 gives atan 45 and 90−45=45.
        /// </summary>
        internal double Aspect(List<IPointD> points)
        {
            var norm = Normal(points);
            var atan = Math.Atan(norm.Y / norm.X);
            if (Slope(points) == 0) return -1;
            var deg = atan * 57.296;
            if(norm.X==0) return norm.Y < 0 ? 180 : 360;
            if (norm.X > 0) return 90 - deg;
            return 270 - deg;
        }

        /// <summary>
        /// Ratio of the normal's horizontal length to its Z; e.g. normal (3,4,5) gives 5/5=1.
        /// </summary>
        internal double Slope(List<IPointD> points)
        {
            var norm = Normal(points);
            return Math.Sqrt(norm.X * norm.X + norm.Y * norm.Y) / norm.Z;
        }
    }
}
