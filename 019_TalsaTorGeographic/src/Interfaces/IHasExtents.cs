namespace TalsaTor.Geographic.Interfaces
{
    /// <summary>
    /// An object with a bounding box, as kept in a spatial index.
    /// </summary>
    public interface IHasExtents
    {
        Extents Extents { get; }
    }

    /// <summary>
    /// An object that knows the spatial reference system (SRS) of its coordinates.
    /// </summary>
    public interface ISpatialRef
    {
        string SRS { get; }
    }
}
