namespace TalsaTor.Vector.Properties {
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
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("TalsaTor.Vector.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static Icon ESRI => (Icon)ResourceManager.GetObject("ESRI", Culture);
        internal static Icon layer_vector => (Icon)ResourceManager.GetObject("layer_vector", Culture);
        internal static Icon transform_perspective => (Icon)ResourceManager.GetObject("transform_perspective", Culture);

        /// <summary>
        ///   The OGR vector formats (FormatInfo XML): driver name, description, extensions, read/write.
        /// </summary>
        internal static string FormatInfo => ResourceManager.GetString("FormatInfo", Culture);
    }
}
