/*
 * Extension methods that apply an IProjection to extents, single points and sequences of points,
 * converting between a projection's SRS and "4326" degrees.
 */
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic.Projections
{
    public static class ProjectionHelper
    {
        /// <summary>
        /// The point in degrees: unprojected when it carries an SRS other than 4326 and a projection
        /// is given, else the point itself.
        /// </summary>
        public static IPointD ToDegrees(this IProjection projection, IPointD point) =>
            projection == null || !(point is ISpatialRef r) || string.IsNullOrEmpty(r.SRS) || r.SRS == "4326" ? point : projection.Unproject(point.X, point.Y, point.Z);

        public static Extents Project(this IProjection projection, Extents extents)
        {
            // Only the TopLeft and BottomRight corners are projected, and the result is labelled
            // with the projection's SRS; extents already in that SRS are cloned, not projected.
            return extents.SRS == projection.SRS
                ? (Extents)extents.Clone()
                : new Extents(
                    projection.Project(extents.TopLeft),
                    projection.Project(extents.BottomRight), projection.SRS);
        }

        /// <summary>
        /// Project the extents into the 'WGS84' (SRS '4326') coordinate space.
        /// </summary>
        /// <param name="projection"></param>
        /// <param name="extents"></param>
        /// <returns></returns>
        public static Extents Unproject(this IProjection projection, Extents extents)
        {
            // Extents labelled "4326" are cloned; any other SRS is unprojected with this
            // projection whether or not it matches projection.SRS.
            return extents.SRS == "4326"
                ? (Extents)extents.Clone()
                : new Extents(
                    projection.Unproject(extents.TopLeft),
                    projection.Unproject(extents.BottomRight), "4326");
        }

        /// <summary>
        /// The cast throws InvalidCastException when the projection returns an IPointD that is not
        /// a PointDType.
        /// </summary>
        public static PointDType Project(this IProjection projection, PointDType point) => (PointDType)projection.Project((IPointD)point);
        public static PointDType Project(this IProjection projection, Coordinate coordinate) => (PointDType)projection.Project((IPointD)coordinate);
        /// <summary>
        /// Select is lazy: points are projected only when the sequence is enumerated, and again on
        /// each enumeration.
        /// </summary>
        public static IEnumerable<PointDType> Project(this IProjection projection, IEnumerable< PointDType> coordinates) => coordinates.Select(x => (PointDType)projection.Project(x));
        public static IEnumerable<PointDType> Unproject(this IProjection projection, IEnumerable<PointDType> coordinates) => coordinates.Select(x => (PointDType)projection.Unproject(x));
        /// <summary>
        /// Calls the scalar Project directly, so the range check in ProjectionBase.Project(IPointD)
        /// does not apply; Cast&lt;Coordinate&gt; throws during enumeration for results of another
        /// type.
        /// </summary>
        public static IEnumerable<Coordinate> Project(this IProjection projection, IEnumerable<Coordinate> coordinates) => coordinates.Select(x => projection.Project(x.X, x.Y, x.Z)).Cast<Coordinate>();


    }
}
