    /*
     * Lets a named item expose its point style through read-only getters.
     */
    using TalsaTor.Data.StyleModel;

    namespace TalsaTor.Data.Interfaces;

    public interface IHasPoint
    {
        string Name { get; }
        PointStyle PointStyle { get; }
    }
