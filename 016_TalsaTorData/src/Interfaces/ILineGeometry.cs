    /*
     * Describes line geometry as a vertex collection that can also be extended with many points in
     * one AddRange call.
     */
    using System.Collections.Generic;
    using TalsaTor.Data.GeometryModel;

    namespace TalsaTor.Data.Interfaces;

    public interface ILineGeometry
    {
        PointCollection Vertices { get; }

        void AddRange(IEnumerable<Point> points);
    }
