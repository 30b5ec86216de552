using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Great-circle helpers used by the print documents.
    /// </summary>
    internal static class GeometryExtensions
    {
        /// <summary>
        /// The point reached after the given metres on the great circle with the given bearing
        /// (degrees clockwise from north).
        /// </summary>
        internal static IPointD GCProject(this IPointD from, double metres, double bearing) => BasicGeometry.GCProject(from, metres, bearing);
    }
}
