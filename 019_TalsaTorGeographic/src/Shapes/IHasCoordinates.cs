using System.Collections.Generic;

namespace TalsaTor.Geographic.Shapes
{
    /// <summary>
    /// A shape described by a list of coordinates.
    /// </summary>
    public interface IHasCoordinates
    {
        IEnumerable<Coordinate> Coordinates { get; }
    }
}
