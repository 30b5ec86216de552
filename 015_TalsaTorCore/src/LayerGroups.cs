namespace TalsaTor.Core
{
    /// <summary>The names of the groups a layer can belong to.</summary>
    public static class LayerGroups
    {
        /// <summary>The group for base map layers.</summary>
        public static string BASE_MAPS = "Base Maps";

        /// <summary>The group for overlay layers.</summary>
        public static string OVERLAYS = "Overlays";

        /// <summary>The group for feature layers.</summary>
        public static string FEATURES = "Features";

        /// <summary>The group for tracking layers.</summary>
        public static string TRACKING = "Tracking";
    }
}
