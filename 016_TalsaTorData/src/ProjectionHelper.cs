/*
 * Extension methods that pass each point of a sequence through an IProjection and return the
 * projected points lazily, for two point types.
 */
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data
{
    public static class ProjectionHelper
    {
        /// <summary>
        /// project a collection of points into a different system
        /// </summary>
        /// <param name="projection"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static IEnumerable<Geographic.PointDType> Project(this IProjection projection, IEnumerable<Point> points)
        {
            // Z is ignored here: each point is projected at height 0 and the result is cast to
            // PointDType.
            return points.Select(x => (Geographic.PointDType)projection.Project(x.X, x.Y, 0d));
        }

        public static IEnumerable<Point> Project(this IProjection projection, TalsaTor.Data.GeometryModel.PointCollection pointCollection)
        {
            // Here each point's own Z is passed on and each result is turned back into a Point.
            return pointCollection.Select(x => projection.Project(x.X, x.Y, x.Z).ToPoint());
        }
    }
}
