/*
 * Subclasses supply only the scalar Project and Unproject; the point and array overloads here
 * route every call through that pair, so overriding it is enough.
 */
namespace TalsaTor.Geographic.Projections
{
    using System.Diagnostics;
    using System.Linq;
    using Interfaces;

    /// <summary>
    /// Converts one set of co-ordinates onto another
    /// </summary>
    [DebuggerDisplay("{Name} ({SRS})")]
    public abstract class ProjectionBase :IProjection
    {
        public abstract IPointD Project(double x, double y, double z = 0);
        /// <summary>
        /// This declaration has no default for z, so callers going through a ProjectionBase
        /// reference must pass it even though the overrides declare one.
        /// </summary>
        public abstract IPointD Unproject(double x, double y, double z);
        public string Name { get; protected set; }
        public string Datum { get; protected set; }
        public bool IsProjected { get; protected set; }
        public bool IsGeographic { get; protected set; }
        public bool IsLocal { get; protected set; }
        public string SRS { get; protected set; }

        public virtual IPointD Project(IPointD coordinate)
		{
            // Bounds are exclusive: a point at longitude ±180 or latitude ±90 yields
            // Coordinate.Empty and never reaches the scalar projection.
            return coordinate.Y >= 90.0 || coordinate.Y <= -90.0 || coordinate.X >= 180.0 || coordinate.X <= -180.0
                ? Coordinate.Empty
                : Project(coordinate.X, coordinate.Y, coordinate.Z);
		}

		/// <summary>
		/// Out-of-range points become Coordinate.Empty in place, so the output keeps the input's
		/// length and order.
		/// </summary>
		public virtual IPointD[] Project(IPointD[] points) => points.Select(x => Project(x)).ToArray();

        /// <summary>
        /// Unlike Project, no range check is applied here.
        /// </summary>
        public virtual IPointD Unproject(IPointD coordinate) => Unproject(coordinate.X, coordinate.Y, coordinate.Z);

		public virtual IPointD[] Unproject(IPointD[] points) => points.Select(x => Unproject(x)).ToArray();

        public virtual void Dispose()
		{
		}
	}
}
