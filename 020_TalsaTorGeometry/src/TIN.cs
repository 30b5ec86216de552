using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry.Primitives;
using TalsaTor.Geometry.Triangulator;

namespace TalsaTor.Geometry
{
    /// <summary>
    /// Class to represent a Triangulated Irregular Network
    /// </summary>
    public class TIN
    {
        /// <summary>
        /// Built once from the triangles after triangulation; every point query goes through it, so
        /// it must hold every triangle before Intersect is called.
        /// </summary>
        private ISpatialIndex<Triangle> m_spatialIndex;

        /// <summary>
        /// Create a new instance of the <see cref="TIN"/> class.
        /// </summary>
        /// <param name="points"></param>
        public TIN(List<IPointD> points)
        {
            // The list is kept by reference, and triangles refer to points by index into it, so it
            // must not be reordered or shrunk after construction.
            Points = points;
            Initializer();
        }

        /// <summary>
        /// Create a new instance of the <see cref="TIN"/> class.
        /// </summary>
        /// <param name="points"></param>
        public TIN(List<PointFType> points)
        {
            // Each single-precision point is widened to a new double-precision point in the same
            // order, so indices stay aligned with the input list.
            Points = points.Select(x => new PointDType(x.X, x.Y, x.Z)).Cast<IPointD>().ToList();
            Initializer();
        }

        /// <summary>
        /// Returns the spatial extent of this instance of the <see cref="TIN"/>
        /// </summary>
        public Extents Extents => m_spatialIndex.Extents;

        /// <summary>
        /// Geometry associated with this instance of the <see cref="TIN"/>
        /// </summary>
        public List<IPointD> Points { get; }

        /// <summary>
        /// Triangles associated with this instance of the <see cref="TIN"/>
        /// </summary>
        public List<Triangle> Triangles { get; set; }

        /// <summary>
        /// Order matters: triangle extents must be set before insertion, because the index places
        /// each triangle by its extents.
        /// </summary>
        private void Initializer()
        {
            // Triangles hold indices into Points rather than copies of coordinates.
            Triangles = Delauney.Triangulate(Points);

            //Update the extents of each triangle by getting the points from the triangle. 
            Triangles.ForEach(x => x.Extents = Geographic.Extents.FromPoints(x.GetPoints(Points)));

            //Create a new spatial index from the points.
            m_spatialIndex = SpatialIndexFactory<Triangle>.Create(Geographic.Extents.FromPoints(Points), "QuadTree");

            //Insert each triangle in the spatial index.
            Triangles.ForEach(x => m_spatialIndex.Insert(x));
        }

        /// <summary>
        /// Intersects this instance of <see cref="TIN"/> with the <paramref name="point"/>.
        /// </summary>
        /// <param name="point">An instance of <see cref="IPointD"/> against which to intersect.</param>
        /// <returns>A triangle that touches the associated <paramref name="point"/></returns>
        public Triangle Intersect(IPointD point)
        {
           // The index query only narrows candidates by bounding box, so each one is tested
           // exactly; where a point lies on a shared edge, whichever matching triangle comes first
           // is returned.
           return m_spatialIndex.Query(point)
                                .Where(x => x.Intersect(point, Points))
                                .FirstOrDefault();
        }

        /// <summary>
        /// Returns the elevation at the provided <c>Coordinate</c>
        /// </summary>
        /// <param name="coordinate"></param>
        /// <returns></returns>
        public double GetElevation(Coordinate coordinate)
        {
            // A location outside every triangle gives NaN here, while slope and aspect give 0 in
            // the same case.
            var triangle = Intersect(coordinate);
            if (triangle == null) return double.NaN;

            // The vertical segment runs from the highest to the lowest vertex of the triangle, so
            // it spans the whole facet and crosses it at the location's X,Y.
            var maxZ = triangle.MaxZ(Points);
            var minZ = triangle.MinZ(Points);

            var intersect = BasicGeometry.RayIntersectTriangle(new PointDType(Points[triangle.P1]), new PointDType(Points[triangle.P2]), new PointDType(Points[triangle.P3]), new PointDType(coordinate.X, coordinate.Y, maxZ), new PointDType(coordinate.X, coordinate.Y, minZ));

            // When the segment misses the facet, the result is 0 rather than NaN.
            return intersect.IsEmpty ? 0 : intersect.Z;
        }

        /// <summary>
        /// Returns the slope at the provided <see cref="IPointD"/>
        /// </summary>
        /// <param name="coordinate"></param>
        /// <returns></returns>
        public double GetSlope(IPointD coordinate)
        {
            // Outside the surface this returns 0, which cannot be told apart from flat ground.
            var triangle = Intersect(coordinate);
            return triangle == null ? 0 : triangle.Slope(Points);
        }

        /// <summary>
        /// Returns the aspect at the provided <see cref="IPointD"/>
        /// </summary>
        /// <param name="coordinate"></param>
        /// <returns></returns>
        public double GetAspect(IPointD coordinate)
        {
            // Outside the surface this returns 0, which is also a possible aspect value.
            var triangle = Intersect(coordinate);
            return triangle == null ? 0 : triangle.Aspect(Points);
        }
    }
}
