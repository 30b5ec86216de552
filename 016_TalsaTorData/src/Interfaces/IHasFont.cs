    /*
     * Lets an item expose its font through a read-only property.
     */
    namespace TalsaTor.Data.Interfaces;

    public interface IHasFont
    {
        FontType Font { get; }
    }
