    /*
     * Lets a named item expose its fill style through read-only getters.
     */
    using TalsaTor.Data.StyleModel;

    namespace TalsaTor.Data.Interfaces;

    public interface IHasFill
    {
        string Name { get; }
        FillStyle FillStyle { get; }
    }
