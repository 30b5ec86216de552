    /*
     * Lets a named item expose its line style through read-only getters.
     */
    using TalsaTor.Data.StyleModel;

    namespace TalsaTor.Data.Interfaces;

    public interface IHasStroke
    {
        string Name { get; }
        LineStyle LineStyle { get; }
    }
