namespace TalsaTor.GPS
{
    /// <summary>Which items a GPS import takes.</summary>
    public enum ItemFilterType
    {
        All,
        Selected
    }

    /// <summary>Which kinds of item a GPS import takes.</summary>
    public enum TypeFilterType
    {
        All,
        Waypoints,
        Routes,
        Tracks
    }

    /// <summary>Where a GPS import puts the items.</summary>
    public enum DestinationFilterType
    {
        NewLayer,
        ExistingLayer
    }

    /// <summary>How far back a GPS import reaches.</summary>
    public enum TimePeriodType
    {
        All,
        Since
    }
}
