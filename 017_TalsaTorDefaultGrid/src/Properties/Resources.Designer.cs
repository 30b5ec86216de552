namespace TalsaTor.DefaultGrid.Properties {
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

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("TalsaTor.DefaultGrid.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static Icon layer_grid => (Icon)ResourceManager.GetObject("layer_grid", Culture);
        internal static Icon grid => (Icon)ResourceManager.GetObject("grid", Culture);
        internal static Icon compass_rose => (Icon)ResourceManager.GetObject("compass_rose", Culture);
        internal static Icon hrule => (Icon)ResourceManager.GetObject("hrule", Culture);
        internal static Bitmap layer_edit => (Bitmap)ResourceManager.GetObject("layer_edit", Culture);
    }
}
