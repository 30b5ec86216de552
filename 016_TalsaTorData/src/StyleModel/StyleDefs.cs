    /*
     * Holds the default label font name as a mutable static field.
     */
    namespace TalsaTor.Data.StyleModel;

    public static class StyleDefs
    {
        public static class Default
        {
            public static string Font = "Default.DefaultLabel";
        }
    }
