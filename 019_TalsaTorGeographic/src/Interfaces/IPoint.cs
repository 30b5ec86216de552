namespace TalsaTor.Geographic.Interfaces
{
    /// <summary>
    /// A two dimensional point with coordinates of type T.
    /// </summary>
    public interface IPoint<T>
    {
        T X { get; }
        T Y { get; }
    }

    /// <summary>
    /// A point in double precision, with an elevation.
    /// </summary>
    public interface IPointD : IPoint<double>
    {
        double Z { get; }
        bool IsEmpty { get; }
    }

    /// <summary>
    /// A point in single precision, usually a screen position.
    /// </summary>
    public interface IPointF : IPoint<float>
    {
        bool IsEmpty { get; }
    }
}
