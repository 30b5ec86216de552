namespace TalsaTor.Core
{
    /// <summary>
    /// Default layer indexes by kind; a map orders its layers by index, lowest first, between the
    /// base map (10) and the features (50).
    /// </summary>
    public enum LayerType
    {
        Database = 20
    }
}
