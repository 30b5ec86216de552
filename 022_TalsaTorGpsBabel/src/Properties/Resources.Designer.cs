namespace TalsaTor.GpsBabel.Properties {
    using System.Drawing;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("TalsaTor.GpsBabel.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        public static Icon gps_handheld => (Icon)ResourceManager.GetObject("gps_handheld", Culture);
        public static Icon MapSource => (Icon)ResourceManager.GetObject("MapSource", Culture);
        public static Icon Magellan => (Icon)ResourceManager.GetObject("Magellan", Culture);
        public static Icon memory_map => (Icon)ResourceManager.GetObject("memory_map", Culture);
        public static Icon national_geographic => (Icon)ResourceManager.GetObject("national_geographic", Culture);
        public static Icon ozi_explorer => (Icon)ResourceManager.GetObject("ozi_explorer", Culture);
    }
}
