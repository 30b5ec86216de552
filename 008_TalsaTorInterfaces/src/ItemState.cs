namespace TalsaTor.Interfaces
{
    /// <summary>
    /// Values are single states that are not combined.
    /// </summary>
    public enum ItemState
    {
        None=0,
        Selected = 1,
        Drawing = 2,
        Editing = 3,
        /// <summary>
        /// Other names for None.
        /// </summary>
        Default = None,
        Normal = None
    }
}
